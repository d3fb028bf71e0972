// A stand-in for the Unity engine, not the engine: the members the scripts call, plus Engine,
// which plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public string tag = "Untagged";
        public Transform transform = new Transform ();
        internal List<Component> components = new List<Component> ();

        /// <summary>
        /// The name is dropped, and the object joins Engine.level at once; Unity keeps the name.
        /// </summary>
        public GameObject (string name) => Engine.level.Add (this);

        public T AddComponent<T> () where T : Component, new ()
        {
            T component = new T { gameObject = this };
            components.Add (component);
            return component;
        }

        public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

        /// <summary>
        /// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.level.Where (o => o.tag == tag).ToArray ();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;

        /// <summary>
        /// The object leaves Engine.level at once, while Unity destroys it only after the current
        /// Update loop.
        /// </summary>
        public static void Destroy (GameObject obj) => Engine.level.Remove (obj);
    }

    public class Collider : Component { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true until Stop, with no clip or playback, while in Unity it turns false
        /// when the clip ends.
        /// </summary>
        public void Play () => isPlaying = true;
        public void Stop () => isPlaying = false;
    }

#pragma warning disable CS0660, CS0661
    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = Mathf.Sqrt (dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float f = maxDistanceDelta / distance;
            return new Vector3 (current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }

        public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
        public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe (float time, float value) => (this.time, this.value) = (time, value);
    }

    // Straight lines between keys, held flat before the first and after the last.
    public class AnimationCurve
    {
        Keyframe[] keys;

        public AnimationCurve (params Keyframe[] keys) => this.keys = keys;

        public float Evaluate (float time)
        {
            int i = 1;
            while (i < keys.Length - 1 && time > keys[i].time)
            {
                i++;
            }
            Keyframe a = keys[i - 1], b = keys[i];
            return a.value + (b.value - a.value) * Mathf.Max (0, Mathf.Min (1, (time - a.time) / (b.time - a.time)));
        }
    }

    public static class Mathf
    {
        public static float Sqrt (float f) => (float)Math.Sqrt (f);
        public static float Max (float a, float b) => Math.Max (a, b);
        public static float Min (float a, float b) => Math.Min (a, b);
        public static float Pow (float f, float p) => (float)Math.Pow (f, p);
        public static float Abs (float f) => Math.Abs (f);
    }

    public static class Time { public static float deltaTime; }

    public static class Input
    {
        public static Dictionary<string, float> axis = new Dictionary<string, float> ();

        public static float GetAxis (string axisName) => axis.TryGetValue (axisName, out float value) ? value : 0;
    }

    // The stand-in's own: plays the engine's part for the objects alive in the level.
    public static class Engine
    {
        public static List<GameObject> level = new List<GameObject> ();

        public static void Start () => Array.ForEach (Scripts (), s => Send (s, "Start"));

        // One frame: Update on every enabled script.
        public static void Frame (float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Array.ForEach (Scripts (), s => { if (s.enabled) Send (s, "Update"); });
        }

        // OnTriggerEnter or OnTriggerExit, with other's collider, to trigger's scripts.
        public static void Trigger (string message, GameObject trigger, GameObject other) =>
            trigger.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Send (s, message, other.GetComponent<Collider> ()));

        static MonoBehaviour[] Scripts () => level.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToArray ();

        static void Send (MonoBehaviour script, string message, params object[] args) =>
            script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Slider : Component { public float value; }

    public class Image : Component { public Color color; }
}

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        Dictionary<string, float> values = new Dictionary<string, float> ();

        public bool SetFloat (string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat (string name, out float value) => values.TryGetValue (name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static Scene GetActiveScene () => new Scene ();

        /// <summary>
        /// The index is ignored and the level is only emptied, with no scene loaded, unlike Unity.
        /// </summary>
        public static void LoadScene (int sceneBuildIndex) => Engine.level.Clear ();
    }
}
