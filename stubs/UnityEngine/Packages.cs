// A plain stand-in for the Unity engine, not the engine itself: the UI, navigation, text and
// scene parts that the scripts use.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Keeps the destination it is given; no path is walked.</summary>
    public class NavMeshAgent : Component
    {
        public Vector3 destination;
    }
}

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>Scene files are not kept: the host builds the objects of the next scene itself.</summary>
    public static class SceneManager
    {
        static string activeScene = "";

        /// <summary>Ends every object of the running scene and makes sceneName the active scene.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.EndScene();
            activeScene = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = activeScene };
    }
}
