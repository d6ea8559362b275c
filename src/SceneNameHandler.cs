/*
 * String extensions that read a level's name and number from scene names.
 */
using System;
using ExtensionMethods;

public static class SceneNameHandler
{
    public static string GetLevelName(this string sceneName)
    {
        return sceneName.Split('-')[0].ToNoCase();
    }

    public static int GetLevelNumber(this string sceneName)
    {
        // e.g. "Level 3" gives 3; a name with no space, or a non-number after it, throws.
        return int.Parse(sceneName.Split(' ')[1]);
    }

    public static string GetPrecedingLevelName(this string sceneName)
    {
        return $"Level {sceneName.GetLevelNumber() - 1}";
    }
}
