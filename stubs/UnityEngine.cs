// A plain stand-in for the Unity engine, which cannot be had here: it is not Unity. It holds only the members that
// src/ calls, and Engine, the scene and frame step that the example drives. A frame is 0.1 s: Start once for each
// new behaviour, FixedUpdate, bodies moved by velocity, Update, then the coroutines and repeats that come due.
// No rendering, no collision detection (the host reports collisions), no other physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 left => new Vector2(-1, 0);
        /// <summary>
        /// A zero vector gives NaN parts here, unlike Unity, which returns the zero vector.
        /// </summary>
        public Vector2 normalized => this * (1 / MathF.Sqrt(x * x + y * y));
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Quaternion { public static Quaternion identity; }
    public struct Bounds { public Vector2 size; }
    public enum KeyCode { Return, Escape, S, W }
    public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public class Object
    {
        public string name;
        GameObject owner => this as GameObject ?? ((Component)this).gameObject;

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original.owner, copy = (GameObject)source.MemberwiseClone();
            copy.name += "(Clone)";
            copy.components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            Engine.objects.Add(copy);
            return (T)(original is GameObject ? copy : (Object)copy.components[source.components.IndexOf(original as Component)]);
        }

        public static T Instantiate<T>(T original, Vector2 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            copy.owner.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Destroying a component removes its whole GameObject here, unlike Unity, which removes
        /// only that component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Engine.timers.Add(new Engine.Timer
            { owner = obj.owner.transform, due = Engine.now + t, next = () => { Engine.objects.Remove(obj.owner); return null; } });
    }

    public class GameObject : Object
    {
        public string tag;
        internal List<Component> components = new List<Component> { new Transform() };

        public GameObject(string name, params Component[] components)
        {
            this.name = name;
            this.components.AddRange(components);
            this.components.ForEach(c => c.gameObject = this);
        }

        public Transform transform => GetComponent<Transform>();
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Components without the method are skipped silently here, while Unity by default logs an
        /// error when no component receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(c => c.Send(methodName, value));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Messages are found by name, private ones too.
        internal void Send(string methodName, object value = null) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, value == null ? null : new[] { value });
    }

    public class Transform : Component { public Vector2 position; }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Rigidbody : Component { }
    public class Collider2D : Component { public Bounds bounds; }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Every yield must be a WaitForSeconds here; a yield of null, which Unity takes as
            // waiting one frame, fails here when its seconds are read.
            Func<float?> next = () => routine.MoveNext() ? ((WaitForSeconds)routine.Current).seconds : null;
            Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.now + next(), next = next, routine = true });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.now + time, next = () => { Send(methodName); return repeatRate; } });

        public void StopAllCoroutines() => Engine.timers.RemoveAll(t => t.owner == this && t.routine);
    }

    public static class Engine
    {
        internal class Timer { public Component owner; public float? due; public Func<float?> next; public bool routine; }
        internal static List<Timer> timers = new List<Timer>();
        public static List<GameObject> objects = new List<GameObject>();
        public static float now;

        public static void Load(params GameObject[] scene)
        {
            objects = scene.ToList();
            timers.Clear();
            now = 0;
            Input.last = new HashSet<string>();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; b.Send("Start"); }
            Behaviours().ForEach(b => b.Send("FixedUpdate"));
            foreach (var o in objects)
                if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) o.transform.position += body.velocity * 0.1f;
            Behaviours().ForEach(b => b.Send("Update"));
            now = MathF.Round(now * 10 + 1) / 10;
            foreach (var t in timers.ToList())
                while (t.due <= now + 0.001f && objects.Contains(t.owner.gameObject)) t.due += t.next();
            timers.RemoveAll(t => t.due == null || !objects.Contains(t.owner.gameObject));
            Input.last = Input.held;
        }
    }

    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLower());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
        public static bool GetKeyDown(string name) => held.Contains(name) && !last.Contains(name);
        /// <summary>
        /// Any axis name reads 0 when it is not given, unlike Unity, which throws for an axis name
        /// not set up in its input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Random
    {
        /// <summary>
        /// The result never reaches max here, while Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    }

    public static class Application
    {
        public static void Quit() => Console.WriteLine("Quit");
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only prints the name here; Unity loads the scene.
        /// </summary>
        public static void LoadScene(string sceneName) => System.Console.WriteLine("LoadScene " + sceneName);
    }
}
