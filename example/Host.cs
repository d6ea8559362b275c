// Plays the engine's part: loads "Main Menu", then runs frames and passes keys and clicks read from
// standard input, one command a line, and prints what the screen would show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        Engine.sceneBuilder = Scenes.Build;
        SceneManager.LoadScene("Main Menu");
        Engine.Frame();
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.FirstOrDefault() ?? "";
            if (command == "press" && words.Length == 2)
                Input.Press(words[1]);
            else if (command == "click" && words.Length == 2 && GameObject.Find(words[1])?.GetComponent<Button>() is Button button)
                button.onClick.Invoke();
            else if (command == "goto" && words.Length == 3 && GameObject.Find("Player") is GameObject player)
                player.transform.position = new Vector3(Number(words[1]), Number(words[2]), 0f);
            else if (command == "wait" && words.Length == 2)
                for (int i = 0; i < Number(words[1]) && !quit; i++)
                    Engine.Frame();
            else if (command == "show")
                Console.Write(Show());
            else if (command != "")
                Console.WriteLine($"cannot do \"{line.Trim()}\": press KEY, click NAME, goto X Y, wait N or show");
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject g in Engine.Objects())
        {
            var scripts = g.GetComponents<Behaviour>().Where(b => !(b is Collider2D)).Select(b => b.GetType().Name + (b.enabled ? "" : " (off)"));
            if (!scripts.Any())
                continue;
            screen.Append($"{g.name} {g.transform.position} [{string.Join(", ", scripts)}]");
            if (g.GetComponent<Text>() is Text text)
                screen.Append($" \"{text.text}\" alpha {Math.Round(text.color.a * 255f)}");
            if (g.GetComponent<Slider>() is Slider slider)
                screen.Append($" value {slider.value:0.##} fill {slider.transform.Find("Fill").GetComponent<Image>().color}");
            screen.AppendLine();
        }
        screen.AppendLine($"timeScale {Time.timeScale}, fullScreen {Screen.fullScreen}");
        if (GameObject.Find("Player")?.GetComponent<Functions>() is Functions player)
            screen.AppendLine($"player: health {player.health}, kills {player.kills}, dead {player.gameStatus.playerIsDead}, " +
                $"crippled {player.gameStatus.playerIsCrippled}, boss fight {player.gameStatus.isBossFight}");
        screen.AppendLine("save: " + (File.Exists(SaveDataHandler.saveDataPath) ? File.ReadAllText(SaveDataHandler.saveDataPath) : "none"));
        return screen.ToString();
    }
}
