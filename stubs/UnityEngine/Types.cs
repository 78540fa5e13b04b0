// Stands in for the Unity engine: value types, input, time, bodies, audio, animation, scenes and tilemaps, as the scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Equality here compares fields exactly, while Unity's == on vectors allows a tiny tolerance.
    /// </summary>
    public record struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
    }

    public record struct Vector3Int(int x, int y, int z);

    public struct Quaternion
    {
    }

    public class SerializeField : Attribute
    {
    }

    public static class Mathf
    {
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T> => value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;

        /// <summary>
        /// Has no maxSpeed limit and no overshoot guard, both of which Unity's SmoothDamp has.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
        {
            float omega = 2 / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
            float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target, temp = (velocity + omega * change) * Time.deltaTime;
            velocity = (velocity - omega * temp) * decay;
            return target + (change + temp) * decay;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 and writable here; in Unity deltaTime is read-only and follows real frame
        /// time.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public enum KeyCode
    {
        Space, E, A, D, LeftArrow, RightArrow
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), before = new();
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        /// <summary>
        /// Ignores the button name: every button is Space here. GetAxis below also ignores its name
        /// and returns -1, 0 or 1, with none of Unity's keyboard smoothing.
        /// </summary>
        public static bool GetButtonDown(string jump) => GetKeyDown(KeyCode.Space);
        public static bool GetButtonUp(string jump) => before.Contains(KeyCode.Space) && !held.Contains(KeyCode.Space);
        public static float GetAxis(string horizontal) => Held(KeyCode.RightArrow, KeyCode.D) - Held(KeyCode.LeftArrow, KeyCode.A);
        static int Held(KeyCode key, KeyCode other) => held.Contains(key) || held.Contains(other) ? 1 : 0;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }
    }

    public enum ForceMode2D
    {
        Force, Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;
        public float drag, gravityScale = 1;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => (mode == ForceMode2D.Impulse ? ref velocity : ref this.force) += force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct ContactPoint2D
    {
        public Vector2 point, normal;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public string state;
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void Play(string name) => state = name;
        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>
        /// The trigger stays true, since nothing here consumes it as Unity's transitions do.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        public int buildIndex;
        internal List<GameObject> objects = new List<GameObject>();
    }

    public static class SceneManager
    {
        public static string[] scenes = { "" };
        static Scene active = new Scene { name = scenes[0] };

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => LoadScene(Array.IndexOf(scenes, name));

        public static void LoadScene(int buildIndex)
        {
            // Switches scenes immediately, whereas Unity completes a LoadScene in the next frame.
            active.objects.ForEach(Object.Destroy);
            active = new Scene { name = scenes[buildIndex], buildIndex = buildIndex };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase
    {
    }

    public class Tilemap : Component
    {
        internal Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();

        public void SetTile(Vector3Int cell, TileBase tile)
        {
            tiles.Remove(cell);
            if (tile != null)
            {
                tiles[cell] = tile;
            }
        }

        public bool HasTile(Vector3Int cell) => tiles.ContainsKey(cell);
        public Vector3Int WorldToCell(Vector3 position) => new Vector3Int((int)Math.Floor(position.x - transform.position.x), (int)Math.Floor(position.y - transform.position.y), 0);
    }
}
