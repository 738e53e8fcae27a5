/*
 * Stand-in for the Unity engine: input, time, maths, random numbers, colours, the log and the
 * application. The host sets the input state in place of a mouse and a keyboard.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, W }

    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>Held buttons, set by the host: 0 left, 1 right.</summary>
        public static readonly bool[] mouseButtons = new bool[2];

        /// <summary>The wheel's turn this frame, set by the host.</summary>
        public static float scrollWheel;

        /// <summary>Held keys, set by the host.</summary>
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
        public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scrollWheel : 0; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int Abs(int value) { return Math.Abs(value); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color blue { get { return new Color(0, 0, 1, 1); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.quitRequested = true; }
    }
}
