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
        else if (name.StartsWith("Level "))
            Level(name == "Level 3");
    }

    static GameObject Add(string name, GameObject parent, float x, float y, params Type[] types)
    {
        GameObject g = new GameObject(name, types);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0f);
        return g;
    }

    static GameObject Box(GameObject g, float width, float height, bool trigger)
    {
        Collider2D box = g.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    // An effect prefab: its animation lasts clipLength seconds.
    static GameObject Effect(string name, float clipLength, params Type[] types)
    {
        GameObject g = Engine.Prefab(Add(name, null, 0f, 0f, types));
        g.AddComponent<Animator>().clipLength = clipLength;
        return g;
    }

    // A prefab that flies: its script, a body and a trigger box.
    static GameObject Projectile(string name, float size, Type script) =>
        Box(Engine.Prefab(Add(name, null, 0f, 0f, script, typeof(Rigidbody2D))), size, size, true);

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

    static void Level(bool hasBoss)
    {
        GameObject player = Box(Add("Player", null, 0f, 0f, typeof(Functions), typeof(Weapon), typeof(Rigidbody2D)), 1f, 1f, false);
        Add("FirePoint", player, 0.7f, 0f);
        GameObject snowball = Projectile("Snowball", 0.3f, typeof(Snowball));
        snowball.GetComponent<Snowball>().impactEffect = Effect("SnowballImpactEffect", 0.3f, typeof(ImpactEffect));
        player.GetComponent<Weapon>().bulletPrefab = snowball;

        GameObject cam = Add("Main Camera", null, 2f, 1.5f, typeof(CameraMovement));
        cam.tag = "MainCamera";
        GameObject bar = Add("BossHealthBar", Add("HUD", cam, 0f, 0f, typeof(HUDMove)), 0f, 4f, typeof(Slider));
        Add("Fill", bar, 0f, 0f, typeof(Image)).GetComponent<Image>().color = new Color(0f, 1f, 0f);
        bar.SetActive(false);

        GameObject menu = Add("InGameMenu", null, 0f, 0f, typeof(InGameMenuScript));
        MenuButton("ResumeButton", menu, 1f, "Resume", menu.GetComponent<InGameMenuScript>().ResumeGame);
        MenuButton("BackToMainMenuButton", menu, 0f, "Back to main menu", menu.GetComponent<InGameMenuScript>().BackToMainMenu);
        menu.SetActive(false);

        GameObject messageBox = Add("MessageBox", null, 0f, 2f, typeof(MessageBoxManager));
        Add("Panel", messageBox, 0f, 0f, typeof(RectTransform));
        Add("Text", messageBox, 0f, 0f, typeof(RectTransform), typeof(Text)).GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 40f);
        messageBox.SetActive(false);

        Functions functions = player.GetComponent<Functions>();
        functions.bossHealthBar = bar;
        functions.inGameMenu = menu;
        functions.messageBox = messageBox.GetComponent<MessageBoxManager>();

        GameObject enemy = Box(Add("Enemy", null, 8f, 0f, typeof(Enemy), typeof(Animator), typeof(Renderer), typeof(OnlyAnimateWhenVisible)), 1f, 1f, false);
        Add("HP", enemy, 0f, 1f, typeof(RectTransform), typeof(Text));
        enemy.GetComponent<Enemy>().deathEffect = Effect("EnemyDeathEffect", 0.5f, typeof(DeathEffect));
        Box(Add("Checkpoint", null, 15f, 0f, typeof(CheckpointImpactEffectTrigger)), 1f, 3f, true)
            .GetComponent<CheckpointImpactEffectTrigger>().impactEffect = Effect("CheckpointImpactEffect", 0.5f);
        Box(Add("LevelEndMarker", null, 60f, 0f), 1f, 10f, true);
        if (hasBoss)
            Boss();
    }

    // The boss faces left, toward the player, like its spawn point; its shots leave its collider on that side.
    static void Boss()
    {
        Add("BossSpawnPoint", null, 40f, 1f).transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        Add("BlobberssonPanicFightPhasePointA", null, 40f, 1f);
        Add("BlobberssonPanicFightPhasePointB", null, 30f, 1f);
        Box(Add("BossFightTrigger", null, 25f, 0f), 1f, 10f, true);
        Box(Add("Ground", null, 35f, -0.95f), 40f, 1f, false).tag = "Ground";

        GameObject boss = Box(Add("Blobbersson", null, 40f, 1f, typeof(BlobberssonScript), typeof(BossHPHandler), typeof(BlobberssonShootFiresFightPhase),
            typeof(BlobberssonGiantSnowballFightPhase), typeof(BlobberssonPanicFightPhase), typeof(BossFight), typeof(Animator), typeof(Rigidbody2D)), 0.2f, 0.3f, false);
        boss.tag = "Boss";
        boss.transform.localScale = new Vector3(10f, 10f, 1f);
        boss.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        Add("FirePoint", boss, 0f, 0f);
        Add("Canvas", boss, 0f, 0f);
        boss.GetComponent<BossScript>().deathEffect = Effect("BossDeathEffect", 1f, typeof(DeathEffect));

        GameObject fireBullet = Projectile("FireBullet", 0.3f, typeof(FireBulletScript));
        boss.GetComponent<BlobberssonShootFiresFightPhase>().fireBullet = fireBullet;
        GameObject giantSnowball = Projectile("BlobberssonGiantSnowball", 1f, typeof(BlobberssonGiantSnowball));
        giantSnowball.GetComponent<BlobberssonGiantSnowball>().impactEffect = Effect("GiantSnowballImpactEffect", 0.3f, typeof(ImpactEffect));
        boss.GetComponent<BlobberssonGiantSnowballFightPhase>().giantSnowball = giantSnowball;
    }
}
