// A plain stand-in for the Unity engine, not the engine itself: audio, animator, renderer,
// cursor, screen, application and player preferences, kept as plain state that the host can read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        float volumeValue = 1;

        public bool isPlaying { get; private set; }

        /// <summary>Clamped to 0..1.</summary>
        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = Mathf.Clamp(value, 0, 1); }
        }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    /// <summary>Keeps each trigger set, in order, for the host to read.</summary>
    public class Animator : Component
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Material { }

    public class Renderer : Component
    {
        public Material material;
    }

    public enum CursorLockMode
    {
        None, Locked, Confined
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Screen
    {
        public static bool fullScreen;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static bool HasKey(string key) => floats.ContainsKey(key);

        public static float GetFloat(string key) => floats.TryGetValue(key, out float value) ? value : 0;

        public static void SetFloat(string key, float value) => floats[key] = value;

        public static void DeleteAll() => floats.Clear();
    }
}
