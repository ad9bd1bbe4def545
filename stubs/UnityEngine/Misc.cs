// Stands in for the Unity engine, which can't be had here: input that the start sets for each frame,
// the screen and GUI, logging, random numbers, the system language and PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseDown, mouseHeld;   // the left button
        public static Vector3 mousePosition;
        public static float scrollWheel;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Any other axis name gives 0 here, while Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int tapCount, fingerId;
    }

    public enum TouchPhase { Began, Moved }

    public enum KeyCode { Escape }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public class Texture2D : Object
    {
        public static readonly Texture2D whiteTexture = new Texture2D();
    }

    public static class GUI
    {
        public static Color color;
        // What was drawn this frame.
        public static readonly List<(Rect position, Color color)> drawn = new List<(Rect, Color)>();
        public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((position, color)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // max is never returned.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum SystemLanguage { English, German }

    public static class Application
    {
        /// <summary>
        /// Only LANG is read, and only German or English can result, whereas Unity reports the
        /// device's language from many more.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("de") ? SystemLanguage.German : SystemLanguage.English;
    }

    // Keeps ints in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
    }
}
