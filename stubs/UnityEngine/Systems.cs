// Stand-in for the Unity engine (not Unity itself): time, input, cursor, log, application, audio,
// animation and textures, with the few members the host uses to press keys and read what happened.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates engine services as static state the host sets and reads back.
    /// </summary>
    public enum KeyCode { None, Escape, Space, C, E }
    public enum CursorLockMode { None, Locked }
    public enum CursorMode { Auto }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds, unlike Unity, where it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
        /// <summary>
        /// Returns the set value as is, unlike Unity, whose GetAxis smooths keyboard input and so
        /// differs from GetAxisRaw.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

        // The host's part: a press lasts one frame, a held key until it is released.
        public static void Press(KeyCode key) => down.Add(key);
        public static void Hold(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }
        public static void Release(KeyCode key) => held.Remove(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame() => down.Clear();

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
        // The host reads the texture last set; null is the default cursor.
        public static Texture2D texture { get; internal set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class Debug
    {
        public static readonly List<string> logs = new List<string>();

        public static void Log(object message) => logs.Add(message?.ToString());
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Animation : Behaviour { }
    public class Animator : Behaviour { }
    public struct AnimatorStateInfo { }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1;
    }

    public class Texture2D : Object
    {
        readonly Color[] pixels;
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

        // Coordinates outside the texture are clamped to its edge.
        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot are ignored here; Unity uses them to cut and place the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }
}
