// A stand-in of the Unity engine that lets these scripts run off the engine: objects, components,
// messages and coroutines, with only the members the scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones a GameObject with its children and a member-wise copy of each component; the clone
        // joins the active scene with the original's tag, active state and position.
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = false };
            clone.transform.position = original.transform.position;
            foreach (Component component in original.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                clone.components.Add(copy);
            }
            foreach (Transform child in original.transform.children)
                Instantiate(child.gameObject).transform.SetParent(clone.transform);
            clone.SetActive(original.activeSelf);
            return clone;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.Active<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene and those kept by DontDestroyOnLoad.
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;

        // The components of type T on the active objects.
        internal static List<T> Active<T>()
        {
            return all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Enable(value);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour) behaviour.Enable(true);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Vector3 localPosition;
        private Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        // The parent's position plus the local offset; there is no rotation or scale.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set
            {
                Vector3 origin = parent == null ? Vector3.zero : parent.position;
                localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Keeps the world position, as Unity's SetParent does.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = world;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Step()) Coroutine.running.Add(coroutine);
            return coroutine;
        }

        // Awake comes once, the first time the object is active, before OnEnable.
        internal void Enable(bool value)
        {
            if (value && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send(value ? "OnEnable" : "OnDisable");
        }

        // Messages are called by name, public or private, as Unity calls them.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int framesLeft;

        // Runs the routine to its next yield; false once it has ended.
        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            framesLeft = (routine.Current as WaitForSeconds)?.frames ?? 1;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly int frames;

        public WaitForSeconds(float seconds)
        {
            frames = (int)System.MathF.Ceiling(seconds / Time.deltaTime);
        }
    }
}
