using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A class to manage game data file.
/// </summary>
public class SaveDataHandler
{
    // Name of save file
    private static readonly string saveDataFileName = "SaveData.json";

    // The directory path
    private static readonly string saveDataDirectory = Application.persistentDataPath;

    // The full path
    public static readonly string saveDataPath = Path.Combine(saveDataDirectory, saveDataFileName);

    /// <summary>
    /// Read the save file and return result as struct.
    /// </summary>
    /// <returns>The SaveData struct of the levels cleared.</returns>
    public static SaveData ReadSaveData()
    {
        if (File.Exists(saveDataPath))
        {
            string data = File.ReadAllText(saveDataPath);
            return JsonUtility.FromJson<SaveData>(data);
        }
        else
        {
            Debug.LogWarning("Save file not found in " + saveDataPath);

            return new SaveData();
        }
    }

    /// <summary>
    /// Writes the given level completion progress to a save file
    /// </summary>
    /// <param name="data">The data to record</param>
    public static void WriteSaveData(SaveData data)
    {
        string serializedJson = JsonUtility.ToJson(data);
        File.WriteAllText(saveDataPath, serializedJson);
    }

    /// <summary>
    /// Deletes save data file
    /// </summary>
    public static void DeleteSaveDataFile()
    {
        if (File.Exists(saveDataPath))
        {
            File.Delete(saveDataPath);
        }
    }

    public struct SaveData
    {
        public List<string> levelsCleared;
    }
}
