// Stand-in for the game engine's time, input, logging, application, saving, physics and animation types:
// only what the scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        // A key or button pressed now is down during the next frame only.
        public static void Press(string name) => pressed.Add(name);

        internal static void Latch()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        public static string persistentDataPath { get; } =
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SnowballPlatformer")).FullName;

        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Screen
    {
        public static bool fullScreen = true;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(FillLists(obj), obj.GetType(), options);

        public static T FromJson<T>(string json) => (T)FillLists(JsonSerializer.Deserialize<T>(json, options));

        // A list that is null is written and read back as an empty list.
        static object FillLists(object obj)
        {
            foreach (var field in obj.GetType().GetFields())
                if (field.GetValue(obj) == null && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(obj, Activator.CreateInstance(field.FieldType));
            return obj;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionY = 2, FreezeRotation = 4 }

    // Moves by its velocity each fixed step; no gravity acts.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
    }

    // A box of size times the object's scale, around its position.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Renderer : Component
    {
        public bool isVisible { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    // No animation runs: the clip length is what the scene gives it, and triggers are recorded.
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public float clipLength;
        public List<string> triggers = new List<string>();

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = clipLength };
        public void SetTrigger(string name) => triggers.Add(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The scene loads at the start of the next frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
