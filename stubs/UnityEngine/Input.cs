// A plain stand-in for the Unity engine, not the engine itself: keys, axes and time as the host
// (Engine.Run, Input.SetKey, Input.SetAxis) plays them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, E, S, W, Space, Escape
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldLastFrame.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldLastFrame.Contains(key);

        /// <summary>"Horizontal" is D - A and "Vertical" W - S; other axes are as the host set them.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Pressed(KeyCode.D) - Pressed(KeyCode.A);
                case "Vertical":
                    return Pressed(KeyCode.W) - Pressed(KeyCode.S);
                default:
                    return axes.TryGetValue(axisName, out float value) ? value : 0;
            }
        }

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        static float Pressed(KeyCode key) => GetKey(key) ? 1 : 0;

        /// <summary>Called at the end of each frame.</summary>
        internal static void EndFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(held);
        }
    }

    public static class Time
    {
        internal const double frameTime = 1.0 / 60;

        /// <summary>Scaled seconds since the first frame.</summary>
        internal static double time;

        public static float timeScale = 1;

        public static float deltaTime => (float)(frameTime * timeScale);

        public static float fixedDeltaTime => 0.02f;
    }
}
