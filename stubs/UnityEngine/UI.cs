// Stand-in for the Unity engine: the UI widgets, the event system, scenes and the 2D package's
// namespace. Buttons and sliders carry the listeners a scene wires; the host presses and slides them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(l => l());
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();
            public void AddListener(Action<float> call) => listeners.Add(call);
            public void Invoke(float value) => listeners.ForEach(l => l(value));
        }

        float _value;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public SliderEvent onValueChanged { get; } = new SliderEvent();

        /// <summary>A new value, kept within the slider's range, calls the listeners.</summary>
        public float value
        {
            get => _value;
            set
            {
                var next = Math.Clamp(value, minValue, maxValue);
                if (next == _value) return;
                _value = next;
                onValueChanged.Invoke(next);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>Set by the host when this frame's touch is on a UI element.</summary>
        public static bool pointerOverUI;

        public static EventSystem current { get; set; }

        void Awake() => current = this;

        /// <summary>Whether the touch with that fingerId is on a UI element.</summary>
        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active;
        static int? pending;

        /// <summary>The host registers a builder for each scene of the build order.</summary>
        public static void AddScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name) => LoadScene(scenes.First(s => s.Value.name == name).Key);

        /// <summary>Loaded at the end of the frame, or at once when no frame is running.</summary>
        public static void LoadScene(int buildIndex)
        {
            pending = buildIndex;
            if (!Engine.inFrame) LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            var index = pending.Value;
            pending = null;
            foreach (var obj in GameObject.all.Where(g => g.transform.parent == null && !g.persistent).ToList()) Engine.DestroyNow(obj);
            active = new Scene { buildIndex = index, name = scenes[index].name };
            Engine.loading = true;
            try { scenes[index].build(); }
            finally { Engine.loading = false; }
            Engine.WakeAll();
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object { }
}
