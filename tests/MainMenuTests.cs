/*
 * Gives every test class a shared clean start, then checks the main menu's buttons, its save
 * handling and the helpers that name levels and delete the save. The base class writes and reads
 * the save through SaveDataHandler and finds components by object name. Save changes only the
 * file, so tests follow it with Restart before the menu is used again.
 */
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, from a fresh save.
public abstract class GameTest
{
    protected GameTest()
    {
        // Deleting first makes Host.Start begin with no save, which the first-start test expects
        // to be written as an empty list; time scale is reset because a pause or a level end in an
        // earlier test can leave it at 0.
        SaveDataHandler.DeleteSaveDataFile();
        Time.timeScale = 1f;
        Host.Start();
    }

    protected static void Save(params string[] levelsCleared) =>
        SaveDataHandler.WriteSaveData(new SaveDataHandler.SaveData { levelsCleared = new List<string>(levelsCleared) });

    protected static List<string> Saved() => SaveDataHandler.ReadSaveData().levelsCleared;

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Restart()
    {
        SceneManager.LoadScene("Main Menu");
        Engine.Frame();
    }
}

public class MainMenuTests : GameTest
{
    [Fact]
    public void FirstStartWritesASaveWithNoLevelCleared()
    {
        Assert.Equal("{\"levelsCleared\":[]}", File.ReadAllText(SaveDataHandler.saveDataPath));
    }

    [Fact]
    public void LevelsMenuShowsALevelOpenOnceThePrecedingOneIsCleared()
    {
        Host.Run("click LevelsButton");
        // A locked level button is drawn at alpha 128 of 255, an open one at 255.
        Assert.Equal(128, Find<TextMeshProUGUI>("Level2Button").color.a * 255f, 0.5f);

        Save("level1");
        Restart();
        Host.Run("click LevelsButton");
        Assert.Equal(255, Find<TextMeshProUGUI>("Level2Button").color.a * 255f, 0.5f);
        Assert.Equal(128, Find<TextMeshProUGUI>("Level3Button").color.a * 255f, 0.5f);
    }

    [Fact]
    public void PlayLevelLoadsOnlyAnOpenLevel()
    {
        Host.Run("click LevelsButton", "click Level2Button", "wait 1");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);

        Host.Run("click LevelsButton", "click Level1Button", "wait 1");
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);

        Save("level1");
        Restart();
        Host.Run("click LevelsButton", "click Level2Button", "wait 1");
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DeletesRemoveOneLevelOrAllLevelSaves()
    {
        Save("level1", "level2");
        // Deleting level 3, which is not saved, leaves the list unchanged.
        Host.Run("click DeleteLevel1Button", "click DeleteLevel3Button");
        Assert.Equal(new[] { "level2" }, Saved());

        Host.Run("click DeleteAllButton");
        Assert.Empty(Saved());
    }

    [Fact]
    public void WindowedFlipsFullScreen()
    {
        bool before = Screen.fullScreen;
        Host.Run("click WindowedButton");
        Assert.Equal(!before, Screen.fullScreen);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Host.Run("click QuitButton");
        Assert.True(quit);
    }

    [Fact]
    public void EscapePressesTheBackButtonOfTheLevelsMenu()
    {
        Host.Run("click LevelsButton", "press Escape", "wait 1");
        Assert.Null(GameObject.Find("LevelsMenu"));
        Assert.NotNull(GameObject.Find("LevelsButton"));
    }
}

public class HelperTests
{
    [Fact]
    public void SceneNameHandlerNamesLevels()
    {
        // The level name is lower case without the space, and the preceding level is the number
        // less one.
        Assert.Equal("level2", "Level 2".GetLevelName());
        Assert.Equal(2, "Level 2".GetLevelNumber());
        Assert.Equal("Level 1", "Level 2".GetPrecedingLevelName());
    }

    [Fact]
    public void DeleteSaveDataFileRemovesTheSave()
    {
        SaveDataHandler.WriteSaveData(new SaveDataHandler.SaveData());
        SaveDataHandler.DeleteSaveDataFile();
        Assert.False(File.Exists(SaveDataHandler.saveDataPath));
    }
}
