// Stands in for the Unity engine (not the engine): objects, components, transforms and behaviours,
// written from the game scripts' calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original) => Engine.Copy(original);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroying.Add((GameObject)obj);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Live().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Deactivating sends no OnDisable here, while Unity calls OnDisable on the behaviours it
        /// turns off; on activation only already started scripts get OnEnable and their enabled
        /// flag is not checked, while Unity calls OnEnable only on enabled behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value)
                foreach (var b in Engine.Tree(this).SelectMany(o => o.components).OfType<MonoBehaviour>())
                    if (b.started && b.gameObject.activeInHierarchy) b.Send("OnEnable");
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// No Awake or OnEnable runs here, while Unity calls them at once when a script is added to
        /// an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A message that no script has is dropped silently; Unity's SendMessage by default logs an
        /// error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (destroyed) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Send(methodName, value);
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>The host's physics step, for the components that have one.</summary>
        internal virtual void Step(float deltaTime) { }
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => new Coroutine(this, routine).Step();

        /// <summary>Calls the engine message or method of that name, private or public, if this script has it.</summary>
        internal void Send(string message, object argument = null)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    /// <summary>Positions and rotations are world ones; a child moves and turns with its parent.</summary>
    public class Transform : Component
    {
        Vector3 at;
        Quaternion turn = Quaternion.identity;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Quaternion rotation
        {
            get => turn;
            set
            {
                Quaternion turned = value * new Quaternion(-turn.x, -turn.y, -turn.z, turn.w);
                turn = value;
                foreach (var child in children)
                {
                    child.position = at + turned * (child.position - at);
                    child.rotation = turned * child.rotation;
                }
            }
        }

        public Vector3 position
        {
            get => at;
            set
            {
                Vector3 moved = value - at;
                at = value;
                foreach (var child in children) child.position += moved;
            }
        }

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 to = worldPosition - position;
            if (to.magnitude > 0) rotation = Quaternion.LookRotation(to);
        }
    }
}
