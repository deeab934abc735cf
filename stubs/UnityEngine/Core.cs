// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and behaviours,
// written plainly so that the scripts in src/ compile and run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        // Clones a GameObject with its components and children into parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject can be passed here; a component argument throws
            // InvalidCastException, unlike Unity, which clones the component's object and returns
            // the copied component.
            GameObject copy = ((GameObject)(Object)original).Clone(parent);
            if (copy.activeInHierarchy)
            {
                copy.Activate(true);
            }
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal Scene scene;
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            scene = SceneManager.building ?? SceneManager.GetActiveScene();
            all.Add(this);
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type));
            // No Awake is sent here, unlike Unity, which calls Awake and then OnEnable when a
            // component is added to an active object.
            if (component is MonoBehaviour behaviour && activeInHierarchy && SceneManager.building == null)
            {
                Host.Call(behaviour, "OnEnable");
            }
            return component;
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && SceneManager.building == null)
            {
                Activate(value);
            }
        }

        // Sends OnEnable or OnDisable to the enabled behaviours of this object and its active children.
        internal void Activate(bool on)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                Host.Call(behaviour, on ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                child.gameObject.Activate(on);
            }
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // A message with no receiver is skipped silently here, while Unity logs an error
                // by default.
                Host.Call(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// Only whole names match here; Unity's Find also accepts a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.scene = parent ? parent.gameObject.scene : scene;
            copy.components.Clear();
            foreach (Component component in components)
            {
                copy.Attach(component.Copy());
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.parent = parent;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }

        internal void Destroy()
        {
            if (activeInHierarchy)
            {
                Activate(false);
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Destroy();
            }
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public bool CompareTag(string tag) => gameObject.tag == tag;

        /// <summary>
        /// References in the copy still point at the original's objects, unlike Unity's
        /// Instantiate, which redirects references within the cloned hierarchy to the clones.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            // The local position is kept here, so the world position moves with the new parent;
            // Unity's parent setter keeps the world position instead.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

        internal override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool changed = isEnabled != value;
                isEnabled = value;
                if (changed && gameObject.activeInHierarchy && SceneManager.building == null)
                {
                    Host.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Host.StopCoroutines(this);

        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waiting;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil
    {
        internal Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }
}
