// A stand-in for the engine, not the engine: the values, components and services the scripts call,
// written from those calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static Vector2 operator *(float d, Vector2 a)
        {
            return a * d;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y})");
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {z})");
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Mathf
    {
        /// <summary>
        /// A half goes to the even whole number.
        /// </summary>
        public static float Round(float f)
        {
            return (float)Math.Round(f, MidpointRounding.ToEven);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// Makes the draws that follow repeatable.
        /// </summary>
        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// From minInclusive up to, never including, maxExclusive.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Time
    {
        /// <summary>
        /// The frame's time in Update, the fixed step (the same here) in FixedUpdate.
        /// </summary>
        public static float deltaTime
        {
            get { return Host.FrameTime; }
        }
    }

    public enum KeyCode
    {
        A, D, E, F, Q, R, S, W, X, Z
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Host.up.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        /// <summary>
        /// 0 for a key never saved.
        /// </summary>
        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Animator : Component
    {
        /// <summary>
        /// The last value set for each parameter.
        /// </summary>
        public readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider2D : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float minValue;
        public float maxValue = 1;
        float current;

        /// <summary>
        /// Kept within minValue..maxValue.
        /// </summary>
        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// A component here, so that a scene can hand it to a script's field; each has its own mixer.
    /// </summary>
    public class AudioMixerGroup : Component
    {
        public AudioMixer audioMixer = new AudioMixer();
    }

    public class AudioMixer : Object
    {
        /// <summary>
        /// The value set for each exposed parameter.
        /// </summary>
        public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Every scene asked for, in order; scenes themselves are not written.
        /// </summary>
        public static readonly List<int> requested = new List<int>();
        internal static bool unloading;

        /// <summary>
        /// At the end of the frame the current scene is unloaded: its objects are destroyed.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            requested.Add(sceneBuildIndex);
            unloading = true;
        }
    }
}
