// Stand-in for the Unity engine: UI components, events, the event system and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected List<Delegate> calls = new List<Delegate>();

        // A listener on an object inside a copied tree is moved to that object's copy.
        internal UnityEventBase CopyFor(Dictionary<object, object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.Select(d => d.Target != null && map.TryGetValue(d.Target, out object to)
                ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d).ToList();
            return copy;
        }

        protected void Call(params object[] args)
        {
            foreach (Delegate d in calls.ToList())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) { Engine.Report(e.InnerException, d.Target, d.Method.Name); }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => Call();
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) => Call(arg0);

        /// <summary>Sets a control's value and tells the listeners, when it changes.</summary>
        internal void Set(ref T0 current, T0 value)
        {
            if (EqualityComparer<T0>.Default.Equals(current, value)) return;
            current = value;
            Invoke(value);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>The object last clicked.</summary>
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending, active;

        /// <summary>The host registers the code that builds each scene's objects.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;
        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>Swaps the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            if (scenes.ContainsKey(sceneName)) pending = sceneName;
            else Console.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
        }
    }
}

namespace UnityEngine.Audio
{
    // HistoryManager names this namespace and calls nothing in it.
    class AudioMixer { }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour { }

    public class Text : Graphic { public string text = ""; }

    public class Image : Graphic { public Sprite sprite; }

    public class Button : UIBehaviour { public UnityEvent onClick = new UnityEvent(); }

    public class InputField : UIBehaviour { public string text = ""; }

    public class Toggle : UIBehaviour
    {
        bool on;
        /// <summary>The group whose other toggles go off when this one goes on.</summary>
        public ToggleGroup group;

        /// <summary>In a group, going on turns the others off, and the last one on stays on.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                var others = group == null ? Enumerable.Empty<Toggle>() : group.ActiveToggles().Where(t => t != this).ToList();
                on = value || group != null && !others.Any();
                if (on) foreach (Toggle t in others) t.on = false;
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        /// <summary>Its child toggles that are on.</summary>
        public IEnumerable<Toggle> ActiveToggles() => GetComponentsInChildren<Toggle>().Where(t => t.isOn);
    }

    public class Slider : UIBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value { get => current; set => onValueChanged.Set(ref current, value); }
    }

    public class Dropdown : UIBehaviour
    {
        public class OptionData { public string text; }

        int current;
        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value { get => current; set => onValueChanged.Set(ref current, value); }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>The vertices of a UI mesh.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        public int currentVertCount => vertices.Count;
        public void AddVert(UIVertex v) => vertices.Add(v);
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
