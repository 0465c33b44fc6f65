// A stand-in for Unity's engine, not the engine: the value types, Random, Time, Input and the attributes
// that the game's scripts use.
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

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public static Vector3 left => new Vector3(-1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // Both ends can come.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * generator.Next() / (float)(int.MaxValue - 1);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// The host sets this to timeScale / 60 each frame, not to the measured frame time as Unity
        /// does.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only six keys exist here, unlike Unity's full set.
        /// </summary>
        Space, W, UpArrow, Escape, R, Mouse0
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>
        /// KeyCode.Mouse0 + 1 is not a defined key here, so no button other than 0 ever reads as
        /// held; Unity maps them to its further mouse keys.
        /// </summary>
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        // Host: a key or mouse button goes down or up; it counts as down or up for the next frame.
        public static void Press(KeyCode key)
        {
            if (held.Add(key))
            {
                down.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key))
            {
                up.Add(key);
            }
        }

        internal static void EndFrame(bool releaseAll)
        {
            down.Clear();
            up.Clear();
            if (releaseAll)
            {
                held.Clear();
            }
        }
    }

    public class SerializeField : Attribute
    {
    }
}

namespace Unity.VisualScripting
{
    public class DoNotSerialize : Attribute
    {
    }
}
