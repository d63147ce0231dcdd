// Stand-in for the Unity engine: a plain replacement with the members that the game's scripts
// call, so that they run without Unity. This file holds the object model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        /// <summary>
        /// Plain reference equality, unlike Unity, whose Equals also treats a destroyed object as
        /// equal to null; here only == and != do.
        /// </summary>
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.destroyQueue.Add(obj);

        /// <summary>
        /// Accepts only a GameObject, where Unity's DestroyImmediate takes any Object, components
        /// and assets included.
        /// </summary>
        public static void DestroyImmediate(GameObject obj) => Engine.Kill(obj);

        /// <summary>Copies the object with its components and children.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            var copy = Copy(original);
            copy.transform.SetParent(parent, false);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { self = false };
            copy.components.Clear();
            // A shallow MemberwiseClone, so fields that point at objects inside the original
            // hierarchy still point there in the copy; Unity's Instantiate redirects such
            // references to the matching copies.
            foreach (var c in original.components) copy.components.Add(c.CloneFor(copy));
            foreach (var child in original.transform.children)
            {
                var childCopy = Copy(child);
                childCopy.self = child.self;
                childCopy.name = child.name;
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            // Every object here gets a RectTransform, where Unity gives a new GameObject a plain
            // Transform.
            this.components.Add(new RectTransform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform => (Transform)this.components[0];
        public GameObject gameObject => this;
        public bool activeSelf => this.self;
        public bool active => this.activeInHierarchy;
        public bool activeInHierarchy => !this.destroyed && this.self && (this.transform.parent is null || this.transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (this.self == value) return;
            bool was = this.activeInHierarchy;
            this.self = value;
            if (was != this.activeInHierarchy) Engine.Activate(this, !was);
        }

        public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)this.AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!this.components.Any(r.type.IsInstanceOfType)) this.AddComponent(r.type);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            // Unity's serializer leaves arrays, strings and events empty rather than null.
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType == typeof(UnityEvent)) f.SetValue(c, new UnityEvent());
            }
            this.components.Add(c);
            if (c is MonoBehaviour m && this.activeInHierarchy) Engine.Wake(m);
            return c;
        }

        /// <summary>Calls the named method on every script of the object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var m in this.components.OfType<MonoBehaviour>().ToArray()) Engine.Call(m, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => this.gameObject.transform;
        public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }

        public T GetComponent<T>() => this.gameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject copy)
        {
            var c = (Component)this.MemberwiseClone();
            c.gameObject = copy;
            return c;
        }

        /// <summary>What the text view of the screen shows of this component.</summary>
        internal virtual string Describe() => null;
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => this.on;
            set
            {
                if (this.on == value) return;
                this.on = value;
                if (this is MonoBehaviour m && this.gameObject.activeInHierarchy) Engine.Call(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CloneFor(GameObject copy)
        {
            var c = (MonoBehaviour)base.CloneFor(copy);
            c.awoken = c.started = false;
            return c;
        }

        /// <summary>Runs the routine up to its first yield, then on later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<GameObject> children = new List<GameObject>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent => this.parentTransform;
        public int childCount => this.children.Count;
        public Transform GetChild(int index) => this.children[index].transform;

        /// <summary>The position on the canvas: rotation and scale are left out.</summary>
        public Vector3 position
        {
            get => this.parentTransform is null ? this.localPosition : this.parentTransform.position + this.localPosition;
            set => this.localPosition = this.parentTransform is null ? value : value - this.parentTransform.position;
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            var go = this.gameObject;
            Vector3 pos = this.position;
            bool was = go.activeInHierarchy;
            if (this.parentTransform is null) Engine.roots.Remove(go); else this.parentTransform.children.Remove(go);
            this.parentTransform = parent;
            if (parent is null) Engine.roots.Add(go); else parent.children.Add(go);
            if (worldPositionStays) this.position = pos;
            if (was != go.activeInHierarchy) Engine.Activate(go, !was);
        }

        internal override Component CloneFor(GameObject copy)
        {
            var t = (Transform)base.CloneFor(copy);
            t.parentTransform = null;
            t.children = new List<GameObject>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Assumes a centred pivot and takes the size from sizeDelta alone; in Unity the rect also
        /// depends on the pivot and, for stretched anchors, on the parent's size.
        /// </summary>
        public Rect rect => new Rect(-this.sizeDelta.x / 2, -this.sizeDelta.y / 2, this.sizeDelta.x, this.sizeDelta.y);
    }
}
