// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Transform and MonoBehaviour: the
// object model that the engine stand-in (Host) builds scenes from and sends messages to.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object obj) => !IsNull(obj);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;

        static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

        /// <summary>
        /// Destroying a component here destroys its whole GameObject, whereas Unity removes only
        /// that component.
        /// </summary>
        public static void Destroy(Object obj) => Host.doomed.Add(Owner(obj));

        /// <summary>
        /// As with Destroy, a component takes its whole GameObject with it, here at once.
        /// </summary>
        public static void DestroyImmediate(Object obj) => Host.DestroyNow(Owner(obj));

        public static void DontDestroyOnLoad(Object target) => Owner(target).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.parent = parent;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    // Components are shallow copies and children are not copied, so fields that
                    // refer to the original's objects still point at them. Unity clones the whole
                    // hierarchy and points such references at the copies.
                    copy.Attach((Component)component.MemberwiseClone());
                }
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes; Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public Component AddComponent(System.Type componentType) => Attach((Component)System.Activator.CreateInstance(componentType));

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.Added(behaviour);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public sealed class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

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

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(Turn(eulerAngles.x + xAngle), Turn(eulerAngles.y + yAngle), Turn(eulerAngles.z + zAngle));
        }

        static float Turn(float angle) => (angle % 360f + 360f) % 360f;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine) => Host.coroutines.Remove(routine);

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(running => running.routine == routine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double wait;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute
    {
    }

    /// <summary>
    /// The attribute does nothing here; Unity adds the required component when the class is added.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type)
        {
        }
    }
}
