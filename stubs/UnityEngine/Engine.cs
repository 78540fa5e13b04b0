// Stands in for the Unity engine: objects, the host's frame loop, messages, coroutines and a simple 2D physics step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object o)
        {
            // Flags the object at once, whereas Unity defers destruction to the end of the frame;
            // here the object leaves the scene list only when Frame ends.
            o.destroyed = true;
            (o as GameObject)?.components.ForEach(c => c.destroyed = true);
        }

        /// <summary>
        /// Only GameObjects are copied, as shallow clones of their components. Each clone keeps the
        /// original's awake and started flags, so no Awake runs inside Instantiate as in Unity, and
        /// a clone is woken at the next Frame only if the original never was.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var g = original as GameObject;
            var copy = new GameObject(g.name) { tag = g.tag };
            copy.components = g.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            copy.transform = (Transform)copy.components[0];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.GetActiveScene().objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only sets the flag, with no OnEnable or OnDisable as Unity would call.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string value) => tag == value;
        public static GameObject FindGameObjectWithTag(string value) => SceneManager.GetActiveScene().objects.FirstOrDefault(g => Engine.Alive(g.transform) && g.tag == value);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public void StartCoroutine(string method) => StartCoroutine((IEnumerator)Engine.Call(this, method));
        public void Invoke(string method, float time) => StartCoroutine(Later(method, time));

        IEnumerator Later(string method, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, method);
        }
    }

    public static class Engine
    {
        static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();
        static float lag;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, Members).SetValue(target, value);

        public static void Prefab(GameObject original) => SceneManager.GetActiveScene().objects.Remove(original);

        public static void Frame(params KeyCode[] keys)
        {
            Input.held = new HashSet<KeyCode>(keys);
            Time.time += Time.deltaTime;
            var objects = SceneManager.GetActiveScene().objects.ToArray();
            Each(objects, b => !b.awake, b => { b.awake = true; Call(b, "Awake"); });
            Action start = () => Each(objects, b => b.enabled && !b.started, b => { b.started = true; Call(b, "Start"); });
            start();
            for (lag += Time.deltaTime; lag > 0.0199f; lag -= 0.02f)
            {
                Each(objects, b => b.enabled, b => Call(b, "FixedUpdate"));
                Step(objects.Where(g => Alive(g.transform)).ToArray());
            }
            start();
            Each(objects, b => b.enabled, b => Call(b, "Update"));
            foreach (var r in routines.Where(r => !Alive(r.owner) || r.until <= Time.time + 0.001f).ToArray())
            {
                routines.Remove(r);
                if (Alive(r.owner))
                {
                    Run(r.owner, r.routine);
                }
            }
            Input.before = Input.held;
            SceneManager.GetActiveScene().objects.RemoveAll(g => g.destroyed);
        }

        internal static bool Alive(Component c) => !c.destroyed && c.gameObject.activeSelf;

        internal static object Call(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethod(method, Members);
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static void Each(GameObject[] objects, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
            {
                if (Alive(b) && when(b))
                {
                    act(b);
                }
            }
        }

        static void Send(GameObject g, string message, object arg) => Each(new[] { g }, b => true, b => Call(b, message, arg));

        static IEnumerable<(Vector2 min, Vector2 max)> Boxes(BoxCollider2D c)
        {
            Vector2 at = c.transform.position;
            var map = c.GetComponent<Tilemap>();
            if (map != null)
            {
                // A BoxCollider2D on a Tilemap collides here as one unit box per tile; in Unity a
                // box collider ignores the tiles.
                return map.tiles.Keys.Select(k => (at + new Vector2(k.x, k.y), at + new Vector2(k.x + 1, k.y + 1))).ToArray();
            }
            var half = new Vector2(c.size.x * Math.Abs(c.transform.localScale.x), c.size.y * Math.Abs(c.transform.localScale.y)) * 0.5f;
            return new[] { (at + half * -1, at + half) };
        }

        static void Step(GameObject[] objects)
        {
            foreach (var body in objects.SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => !b.destroyed))
            {
                body.velocity += (body.force + new Vector2(0, -9.81f * body.gravityScale)) * 0.02f;
                body.force = default;
                body.velocity *= 1 / (1 + body.drag * 0.02f);
                body.transform.position += (Vector3)(body.velocity * 0.02f);
            }
            var colliders = objects.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled && !c.destroyed).ToArray();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = colliders[i].GetComponent<Rigidbody2D>() != null ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]);
                    var body = a.GetComponent<Rigidbody2D>();
                    if (body == null || a.gameObject == b.gameObject)
                    {
                        continue;
                    }
                    bool trigger = a.isTrigger || b.isTrigger;
                    var contacts = new List<ContactPoint2D>();
                    foreach (var q in Boxes(b))
                    {
                        var p = Boxes(a).First();
                        float ox = Math.Min(p.max.x, q.max.x) - Math.Max(p.min.x, q.min.x);
                        float oy = Math.Min(p.max.y, q.max.y) - Math.Max(p.min.y, q.min.y);
                        if (ox <= 0 || oy <= 0)
                        {
                            continue;
                        }
                        var n = ox < oy ? new Vector2(p.min.x + p.max.x < q.min.x + q.max.x ? -1 : 1, 0) : new Vector2(0, p.min.y + p.max.y < q.min.y + q.max.y ? -1 : 1);
                        float depth = Math.Min(ox, oy);
                        var point = new Vector2(Math.Max(p.min.x, q.min.x) + ox / 2, Math.Max(p.min.y, q.min.y) + oy / 2) + n * (depth / 2);
                        contacts.Add(new ContactPoint2D { point = point, normal = n });
                        if (!trigger)
                        {
                            // Only the body found first in the pair is pushed out, along the axis
                            // of least overlap, and its velocity into the contact is zeroed. If
                            // both have bodies, the other one is never moved, unlike in Unity.
                            a.transform.position += (Vector3)(n * depth);
                            body.velocity.x = n.x * body.velocity.x < 0 ? 0 : body.velocity.x;
                            body.velocity.y = n.y * body.velocity.y < 0 ? 0 : body.velocity.y;
                        }
                    }
                    if (contacts.Count > 0 && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Touch(a, b, "Enter2D", contacts.ToArray());
                    }
                }
            }
            foreach (var (a, b) in touching.Except(now))
            {
                Touch(a, b, "Exit2D", new ContactPoint2D[0]);
            }
            touching = now;
        }

        static void Touch(BoxCollider2D a, BoxCollider2D b, string phase, ContactPoint2D[] contacts)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a.gameObject, "OnTrigger" + phase, b);
                Send(b.gameObject, "OnTrigger" + phase, a);
                return;
            }
            Send(a.gameObject, "OnCollision" + phase, new Collision2D { gameObject = b.gameObject, contacts = contacts });
            var back = contacts.Select(c => new ContactPoint2D { point = c.point, normal = c.normal * -1 }).ToArray();
            Send(b.gameObject, "OnCollision" + phase, new Collision2D { gameObject = a.gameObject, contacts = back });
        }
    }
}
