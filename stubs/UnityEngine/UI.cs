// Stand-in for the game engine's UI and text components: only what the scripts and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f);
        public RectTransform rectTransform => GetComponent<RectTransform>();
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Slider : MonoBehaviour
    {
        public float value = 1f;
    }
}

namespace TMPro
{
    /// <summary>
    /// Derives from Text here; the real TextMeshProUGUI derives from TMP_Text instead.
    /// </summary>
    public class TextMeshProUGUI : UnityEngine.UI.Text
    {
    }
}
