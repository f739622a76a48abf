// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours and
// transforms. Lifetimes and messages are run by Host, the stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);
        /// <summary>
        /// Both Instantiate overloads cast the original to GameObject, so passing a component
        /// throws InvalidCastException here, whereas Unity clones that component's GameObject and
        /// returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => Host.Instantiate((GameObject)original);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Host.Instantiate((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool activeField = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Host.objects.Add(this);
        }

        public bool activeSelf => activeField;
        public bool activeInHierarchy => activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            Host.SyncTree(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            return Attach((Component)Activator.CreateInstance(type));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) Host.Call(b, methodName, value);
        }

        /// <summary>
        /// Matches the exact name only, while Unity also treats a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined just gives an empty array here, unlike Unity, which throws a
        /// UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;

        /// <summary>A copy for Instantiate; components holding their own collections renew them.</summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; Host.Sync(this, false); }
        }

        internal override Component Copy()
        {
            var b = (Behaviour)base.Copy();
            b.awoken = b.live = b.started = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time });
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(p => p.target == this && p.method == methodName);
        /// <summary>
        /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine that can be
        /// yielded on or passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });
        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    /// <summary>Position and rotation in a parent's frame; scale is kept but not carried down the hierarchy.</summary>
    public class Transform : Component
    {
        Transform parentField;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentField;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parentField == null ? this : parentField.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Searches direct children by name only, while Unity's Transform.Find also accepts a
        /// '/'-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.name == name);

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.rotation * localPosition + parentField.position;
            set => localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position);
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRotation : parentField.rotation * localRotation;
            set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 right => rotation * Vector3.right;

        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(x, y, z);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
