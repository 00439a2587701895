// A plain stand-in for the Unity engine, not the engine: time, input, screen, log and level statics.
using System;

namespace UnityEngine
{
    public static class Time
    {
        // Set by Engine.RunFrame; positive before the first frame too.
        public static float deltaTime { get; internal set; } = Engine.DefaultDeltaTime;
        public static float time { get { return (float)Engine.clock; } }
    }

    public enum KeyCode
    {
        None,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Escape, Return, Space, Backspace, Tab
    }

    public static class Input
    {
        // True during the frame after Engine.PressKey(key).
        public static bool GetKeyDown(KeyCode key) { return Engine.frameKeys.Contains(key); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen) { }
        public static Resolution currentResolution { get { return new Resolution { width = 1280, height = 720 }; } }
        public static int sleepTimeout { get; set; }
    }

    public static class Debug
    {
        // Debug.Log writes nothing unless this is set.
        public static bool ToConsole;

        public static void Log(object message)
        {
            if (ToConsole) Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;

        // Both take effect at the end of the current (or next) Engine.RunFrame.
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }

    }
}
