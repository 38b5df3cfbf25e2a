// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// Unity's fake null for destroyed objects, activation with its messages (see Engine.cs), the
// component shortcuts of Unity 4, and a real transform hierarchy (local position and rotation
// under a parent, world position and rotation, FindChild by path, Translate and Rotate in local space).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string _name = "";

        /// <summary>
        /// A destroyed object still gives and takes its name here, while Unity throws a
        /// MissingReferenceException when the name of a destroyed object is read or set.
        /// </summary>
        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name;

        internal Object Copy()
        {
            var o = (Object)MemberwiseClone();
            o.id = ++nextId;
            o.destroyed = false;
            return o;
        }

        public static Object Instantiate(Object original) => Engine.Instantiate(original, null, Quaternion.identity);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
        public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined in its
        /// tag manager is set.
        /// </summary>
        public string tag = "Untagged";
        internal bool self = true, template, keep;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Engine.assetDepth > 0)
        {
            if (!template) Engine.roots.Add(this);
        }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => !destroyed && self && (transform.up == null || transform.up.gameObject.activeInHierarchy);
        /// <summary>Unity 4: reads whether the object is active in the hierarchy, sets it active.</summary>
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Engine.Refresh(this);
        }

        public void SetActiveRecursively(bool state)
        {
            SetSelf(this, state);
            Engine.Refresh(this);
        }

        static void SetSelf(GameObject g, bool state)
        {
            g.self = state;
            foreach (var t in g.transform.kids) SetSelf(t.gameObject, state);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.Sync(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        /// <summary>Unity 4's shortcut to the GameObject's active flag.</summary>
        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public AudioSource audio => gameObject.audio;
        public GUIText guiText => gameObject.guiText;
        public GUITexture guiTexture => gameObject.guiTexture;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Animation animation => gameObject.animation;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;
        public Camera camera => gameObject.camera;
        public Collider collider => gameObject.collider;

        /// <summary>A copy for a clone of its GameObject (Instantiate); fields are copied as they are.</summary>
        internal virtual Component CopyTo(GameObject g)
        {
            // MemberwiseClone copies every field, private and non-serialized ones included, and
            // leaves reference fields such as lists shared with the original; Unity's Instantiate
            // copies only serialized fields and points references to objects inside the cloned
            // hierarchy at their clones.
            var c = (Component)Copy();
            c.gameObject = g;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb) Engine.Sync(mb);
            }
        }
    }

    /// <summary>Declares no messages: the engine finds them by name, as Unity does.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));

        internal override Component CopyTo(GameObject g)
        {
            var c = (MonoBehaviour)base.CopyTo(g);
            c.awoken = c.onEnabled = c.started = false;
            c.routines = new List<Coroutine>();
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform up;
        internal readonly List<Transform> kids = new List<Transform>();
        Quaternion localRot = Quaternion.identity;
        public Vector3 localPosition;

        public Quaternion localRotation { get => localRot; set => localRot = Quaternion.Normalized(value); }

        /// <summary>
        /// No scale is modeled, so a parent's scale never affects the world position; in Unity it
        /// multiplies the local position.
        /// </summary>
        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up == null ? localRot : up.rotation * localRot;
            set => localRot = up == null ? Quaternion.Normalized(value) : Quaternion.Inverse(up.rotation) * Quaternion.Normalized(value);
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
                Engine.Refresh(gameObject);
            }
        }

        internal void Attach(Transform p)
        {
            if (up != null) up.kids.Remove(this); else Engine.roots.Remove(gameObject);
            up = p;
            if (p != null) p.kids.Add(this); else if (!gameObject.template) Engine.roots.Add(gameObject);
        }

        public Transform FindChild(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.kids.FirstOrDefault(k => !k.destroyed && k.name == part)) == null) return null;
            return t;
        }
        public Transform Find(string path) => FindChild(path);

        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        public void Translate(Vector3 v) => Translate(v.x, v.y, v.z);
        public void Rotate(float x, float y, float z) => localRotation = localRot * Quaternion.Euler(x, y, z);

        public int childCount => kids.Count;
        public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
    }
}
