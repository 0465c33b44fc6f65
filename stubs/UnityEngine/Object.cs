// A stand-in for Unity's engine, not the engine: Object, Component, MonoBehaviour, GameObject and Transform,
// with only what the game's scripts call and what the host needs to run them. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static bool building;
        private static readonly HashSet<string> logged = new HashSet<string>();

        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Takes only a GameObject, and it goes at the end of the frame with no OnDisable or
        /// OnDestroy sent; Unity's Destroy also removes single components and sends those messages.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            // Only the object's own components are copied, member by member, so their fields keep
            // the original's references and no children are copied; Unity copies the whole
            // hierarchy.
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Wake(copy);
            return copy;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal static void Wake(GameObject gameObject)
        {
            if (building || !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Enable(behaviour);
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
            Send(behaviour, "OnEnable");
        }

        // Calls a script's message by name; what it throws is written once to standard error, as Unity's console.
        internal static void Send(Component target, string message, params object[] args)
        {
            try
            {
                target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                string text = $"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({target.GetType().Name}.{message})";
                // Each distinct error text is written only once per process, where Unity's console
                // logs every throw.
                if (logged.Add(text))
                {
                    Console.Error.WriteLine(text);
                }
            }
        }

        internal static void DestroyNow(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            gameObject.transform.parent = null;
            scene.Remove(gameObject);
            gameObject.inScene = false;
            gameObject.destroyed = gameObject.transform.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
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

        public T[] GetComponents<T>()
        {
            return gameObject.components.OfType<T>().ToArray();
        }
    }

    /// <summary>
    /// There is no enabled flag here: every script on an active object runs, unlike Unity's
    /// Behaviour.enabled.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool started;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        /// <summary>
        /// The Transform is not in this list, so GetComponent&lt;Transform&gt; gives null here,
        /// unlike Unity.
        /// </summary>
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool inScene;

        public GameObject(string name) : this(name, true)
        {
        }

        private GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                scene.Add(this);
            }
        }

        // Host: a prefab, kept out of the scene; Instantiate puts copies of it in.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive)
            {
                Wake(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && !building && activeInHierarchy)
            {
                Enable(behaviour);
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        private Vector3 world;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // The world position; children move with their parent.
        public Vector3 position
        {
            get => world;
            set
            {
                foreach (Transform child in children)
                {
                    child.position = child.position + new Vector3(value.x - world.x, value.y - world.y, value.z - world.z);
                }
                world = value;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }
}
