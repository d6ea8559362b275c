/*
 * Main-menu controller that loads save data on Awake and greys out locked level labels. It loads a
 * level scene only when the previous level is cleared, and rewrites the save file when progress is
 * deleted. Escape presses are routed to a back button if one exists.
 */
using System.IO;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using ExtensionMethods;

public class MainMenu : MonoBehaviour
{
    private SaveDataHandler.SaveData saveData;
    private Color32 available;
    private Color32 unavailable;
    public TextMeshProUGUI level1Text;
    public TextMeshProUGUI level2Text;
    public TextMeshProUGUI level3Text;
    

    public void Awake()
    {
        // A missing file is first written from a fresh SaveData, so the read below always has a
        // file to load.
        if (!File.Exists(SaveDataHandler.saveDataPath))
        {
            Debug.LogWarning("File not found, creating new save data");
            saveData = new SaveDataHandler.SaveData();
            SaveDataHandler.WriteSaveData(saveData);
        }
        saveData = SaveDataHandler.ReadSaveData();

        available = new Color32(255, 255, 255, 255);
        // Half alpha marks a locked level label.
        unavailable = new Color32(255, 255, 255, 128);
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Looked up by name on each press; nothing happens if no BackButton object exists.
            GameObject backButton = GameObject.Find("BackButton");
            if (backButton != null)
            {
                backButton.GetComponent<Button>().onClick.Invoke();
            }
        }
    }

    public void UpdateLevelButtons()
    {
        // Level 1's label is never changed; label N is available once "level{N-1}" is in
        // levelsCleared.
        if (saveData.levelsCleared.Contains("level1"))
            level2Text.color = available;
        else
            level2Text.color = unavailable;

        if (saveData.levelsCleared.Contains("level2"))
            level3Text.color = available;
        else
            level3Text.color = unavailable;
    }    

    public void PlayLevel(int levelNumber)
    {
        // Level 1 always loads. For example, levelNumber 3 loads "Level 3" only if "level2" is
        // cleared.
        if (levelNumber.Equals(1))
        {
            SceneManager.LoadScene("Level 1");
        }
        else if (levelNumber > 1 && saveData.levelsCleared.Contains($"level{levelNumber - 1}"))
        {
            SceneManager.LoadScene($"Level {levelNumber}");
        }
        else
        {
            Debug.LogWarning($"Level {levelNumber - 1} has not been cleared");
        }
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void DeleteAllLevelSaves()
    {
        // Re-read from disk so the write keeps the file's current contents apart from the cleared
        // list.
        saveData = SaveDataHandler.ReadSaveData();
        saveData.levelsCleared.Clear();
        SaveDataHandler.WriteSaveData(saveData);
    }

    public void DeleteSpecificLevelSaves(int levelNumber)
    {
        saveData = SaveDataHandler.ReadSaveData();
        saveData.levelsCleared.TryRemove($"level{levelNumber}");
        SaveDataHandler.WriteSaveData(saveData);
    }

    public void ToggleWindowed()
    {
        Debug.Log(Screen.fullScreen);
        Screen.fullScreen = !Screen.fullScreen;

    }
}
