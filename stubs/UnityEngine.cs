// Stand-in for the Unity engine surface that the scripts call (UnityEngine, UnityEngine.SceneManagement,
// UnityEngine.UI): objects in memory, no frames, no rendering, no sound; the caller sends the engine's messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null check here; in Unity a destroyed object also converts to false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject() => transform = AddComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        // Calls the named method, private ones included, on every component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles does nothing here, whereas Unity's SendMessage
            // logs an error by default.
            foreach (var component in components.ToArray())
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour { }
    public class Rigidbody : Component { public bool isKinematic { get; set; } }
    public class Collider : Component { }
    public class Animation : Behaviour { }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour { public int played; public void PlayOneShot(AudioClip clip) => played++; }
    public class SerializeField : Attribute { }

    public class Transform : Component
    {
        private Vector3 localPosition;
        private Transform parentTransform;
        public Vector3 eulerAngles { get; set; }

        // A child keeps its offset from its parent as the parent moves.
        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + localPosition : localPosition;
            set => localPosition = parentTransform ? value - parentTransform.position : value;
        }

        public Transform parent
        {
            get => parentTransform;
            set { var world = position; parentTransform = value; position = world; }
        }

        // Faces the target: y is the heading, x the pitch (positive looks down), in 0..360.
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(Degrees(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
        }

        private static float Degrees(double radians) => ((float)(radians * 180 / Math.PI) + 360) % 360;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        private N.Quaternion rotation;

        // Turns about z, then x, then y, as the engine does.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { rotation = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.rotation);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        // Between angles in degrees, the short way round.
        public static float LerpAngle(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp(t, 0, 1);
    }

    /// <summary>
    /// Set by the caller here; in Unity deltaTime is read-only and the engine sets it each frame.
    /// </summary>
    public static class Time { public static float deltaTime; }
    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Application
    {
        // The last address asked for; nothing is opened.
        public static string openedURL;
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The last scene asked for; the caller builds it.
        public static string loadedScene;
        /// <summary>
        /// Records the name only, whereas Unity replaces the current scene's objects.
        /// </summary>
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text { get; set; } }
}
