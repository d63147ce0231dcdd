// Stand-in for the Unity engine: the frame loop, scene loading, touches and 2D triggers, which the
// host (the example or a test) drives in place of Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly HashSet<Graphic> dirty = new HashSet<Graphic>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static string pendingScene;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
        }

        /// <summary>Registers the code that builds a scene, as its scene file would hold it.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        internal static void LoadScene(string name) => pendingScene = name;

        /// <summary>Runs one frame: triggers, Start, Update, coroutines, canvas and destroys.</summary>
        public static void Step(float deltaTime = 1f / 30)
        {
            if (pendingScene != null) Build();
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var action in nextFrame.ToArray())
            {
                nextFrame.Remove(action);
                action();
            }
            Physics();
            var scripts = Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in scripts.Where(m => !m.started && Live(m)))
            {
                m.started = true;
                Call(m, "Start");
            }
            foreach (var m in scripts.Where(m => m.started && Live(m))) Call(m, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Time.time >= r.until && !Advance(r)) routines.Remove(r);
            }
            foreach (var g in dirty.ToArray())
            {
                dirty.Remove(g);
                if (g) g.Rebuild(CanvasUpdate.PreRender);
            }
            foreach (var go in destroyQueue.ToArray()) Kill(go);
            destroyQueue.Clear();
        }

        /// <summary>Runs frames at 30 a second for the given time.</summary>
        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++) Step();
        }

        static void Build()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var go in roots.ToArray()) Kill(go);
            routines.Clear();
            if (scenes.TryGetValue(name, out var build)) build();
            else Debug.LogError("Scene '" + name + "' couldn't be loaded: it has no builder.");
        }

        static bool Live(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy;

        /// <summary>Every active object of the scene, parents before their children.</summary>
        public static IEnumerable<GameObject> Objects() => roots.ToArray().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject go) =>
            go.activeInHierarchy ? go.transform.children.ToArray().SelectMany(Tree).Prepend(go) : Enumerable.Empty<GameObject>();

        /// <summary>The first active object with that name, or null.</summary>
        public static GameObject Find(string name) => Objects().FirstOrDefault(g => g.name == name);

        internal static void Call(MonoBehaviour m, string method, params object[] args)
        {
            for (var type = m.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (info == null) continue;
                // As in Unity, an exception in a script is logged and the frame goes on.
                try { info.Invoke(m, args); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                return;
            }
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            if (m.enabled) Call(m, "OnEnable");
        }

        internal static void Activate(GameObject go, bool on)
        {
            foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on) Wake(m);
                else if (m.enabled) Call(m, "OnDisable");
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.self) Activate(child, on);
            }
        }

        internal static void Kill(GameObject go)
        {
            if (go is null || go.destroyed) return;
            if (go.activeInHierarchy) Activate(go, false);
            MarkDestroyed(go);
            var parent = go.transform.parentTransform;
            if (parent is null) roots.Remove(go); else parent.children.Remove(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var c in go.components)
            {
                if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            if (!r.steps.MoveNext()) return false;
            r.until = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        /// <summary>
        /// Sends OnTriggerEnter2D and OnTriggerExit2D when two box colliders, one of them a trigger
        /// and one with a Rigidbody2D, start or stop overlapping.
        /// </summary>
        static void Physics()
        {
            var colliders = Objects().SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).OrderBy(c => c.id).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // A Rigidbody2D counts only on the collider's own object here, unlike Unity,
                    // where a collider also uses a Rigidbody2D on a parent.
                    if ((a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && Overlap(a, b)) now.Add((a, b));
                }
            }
            foreach (var (a, b) in now.Except(touching)) Trigger(a, b, "OnTriggerEnter2D");
            foreach (var (a, b) in touching.Except(now)) Trigger(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Trigger(BoxCollider2D a, BoxCollider2D b, string message)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.destroyed) continue;
                foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(m, message, other);
            }
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            // The test uses only centres and sizes, ignoring transform scale and rotation, unlike
            // Unity, whose box colliders scale and turn with their transform.
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        /// <summary>A tap: IPointerClickHandler on the components of the object.</summary>
        public static void Click(GameObject go)
        {
            // The handlers on the object itself are called whether enabled or not, with no raycast
            // and no search upward. Unity's event system sends the click to the first active,
            // enabled handler, going up from the hit object.
            var data = new PointerEventData { position = go.transform.position };
            foreach (var h in go.components.OfType<IPointerClickHandler>().ToArray()) h.OnPointerClick(data);
        }

        /// <summary>Drags the object to a point, runs a frame there, and lets it go.</summary>
        public static void Drag(GameObject go, Vector2 point)
        {
            var data = new PointerEventData { position = point };
            foreach (var h in go.components.OfType<IDragHandler>().ToArray()) h.OnDrag(data);
            Step();
            foreach (var h in go.components.OfType<IEndDragHandler>().ToArray()) h.OnEndDrag(data);
        }

        /// <summary>Presses the mouse: OnMouseDown goes to the objects whose collider holds the point.</summary>
        public static void MouseDown(Vector2 point) => Mouse(point, "OnMouseDown");

        public static void MouseUp(Vector2 point) => Mouse(point, "OnMouseUp");

        static void Mouse(Vector2 point, string message)
        {
            Input.mousePosition = point;
            foreach (var c in Objects().SelectMany(g => g.components.OfType<BoxCollider2D>()).ToArray())
            {
                Vector3 p = c.transform.position;
                // Every collider that holds the point gets the message, and the point is compared
                // with world positions directly. In Unity, mouse positions are screen pixels,
                // OnMouseDown goes to the first collider hit, and OnMouseUp goes to the object
                // that got OnMouseDown.
                if (Math.Abs(p.x - point.x) * 2 <= c.size.x && Math.Abs(p.y - point.y) * 2 <= c.size.y) c.gameObject.SendMessage(message);
            }
        }

        /// <summary>The text view of the screen: every active object under its parent.</summary>
        public static string Describe()
        {
            var text = new StringBuilder();
            foreach (var go in roots.ToArray()) Describe(text, go, 0);
            return text.ToString();
        }

        static void Describe(StringBuilder text, GameObject go, int depth)
        {
            if (!go.activeInHierarchy) return;
            text.Append(' ', depth * 2).Append(go.name).Append(' ').Append((Vector2)go.transform.localPosition);
            if (go.transform.localScale.x != 1) text.Append(" x").Append(go.transform.localScale.x.ToString("0.##"));
            foreach (var d in go.components.Select(c => c.Describe()).Where(d => d != null)) text.Append(' ').Append(d);
            text.AppendLine();
            foreach (var child in go.transform.children.ToArray()) Describe(text, child, depth + 1);
        }
    }
}
