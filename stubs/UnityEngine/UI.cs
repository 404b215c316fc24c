// Stand-in for the Unity engine (not Unity's code): the UI components (UnityEngine.UI), their
// events (UnityEngine.Events) and the immediate-mode GUI label that FPS draws.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        float _value;
        /// <summary>Kept within 0..1, as the slider's range is.</summary>
        public float value { get { return _value; } set { _value = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUILayout
    {
        /// <summary>The labels drawn in the last frame's OnGUI, for the host to show.</summary>
        public static readonly List<string> labels = new List<string>();

        public static void Label(string text, GUIStyle style)
        {
            labels.Add(text);
        }
    }
}
