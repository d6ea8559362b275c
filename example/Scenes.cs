// The engine's scene data: how each scene's objects are built, in place of scene files.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string name)
    {
        if (name == "Main Menu")
            MainMenuScene();
    }

    static GameObject Add(string name, GameObject parent, float x, float y, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0f);
        return g;
    }

    static TextMeshProUGUI MenuButton(string name, GameObject parent, float y, string text, Action onClick)
    {
        GameObject g = Add(name, parent, 0f, y, typeof(Button), typeof(TextMeshProUGUI));
        g.GetComponent<Button>().onClick.AddListener(onClick);
        g.GetComponent<TextMeshProUGUI>().text = text;
        return g.GetComponent<TextMeshProUGUI>();
    }

    static void MainMenuScene()
    {
        GameObject menu = Add("Menu", null, 0f, 0f, typeof(MainMenu));
        MainMenu mainMenu = menu.GetComponent<MainMenu>();
        GameObject buttons = Add("MainButtons", menu, 0f, 0f);
        GameObject levels = Add("LevelsMenu", menu, 0f, 0f, typeof(LevelsMenu));
        levels.SetActive(false);

        MenuButton("LevelsButton", buttons, 3f, "Play", () => { buttons.SetActive(false); levels.SetActive(true); });
        MenuButton("WindowedButton", buttons, 2f, "Windowed", mainMenu.ToggleWindowed);
        MenuButton("DeleteAllButton", buttons, 1f, "Delete all saves", mainMenu.DeleteAllLevelSaves);
        for (int n = 1; n <= 3; n++)
        {
            int level = n;
            MenuButton($"DeleteLevel{n}Button", buttons, 1f - n, $"Delete level {n}", () => mainMenu.DeleteSpecificLevelSaves(level));
        }
        MenuButton("QuitButton", buttons, -3f, "Quit", mainMenu.QuitGame);

        mainMenu.level1Text = MenuButton("Level1Button", levels, 3f, "Level 1", () => mainMenu.PlayLevel(1));
        mainMenu.level2Text = MenuButton("Level2Button", levels, 2f, "Level 2", () => mainMenu.PlayLevel(2));
        mainMenu.level3Text = MenuButton("Level3Button", levels, 1f, "Level 3", () => mainMenu.PlayLevel(3));
        MenuButton("BackButton", levels, -3f, "Back", () => { levels.SetActive(false); buttons.SetActive(true); });
    }
}
