using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, as they do in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part as a scene would: each test starts from a fresh scene, with what
/// earlier tests set put back. Times are counted in frames of 1/60 s from a mark: the first frame
/// of the scene, the frame a key went down, or the step a body was moved in.
/// </summary>
public abstract class SceneTest
{
    const float Frame = 1f / 60;
    static readonly Vector3 Away = new Vector3(100, 0, 0);
    int frames, mark = 1;

    protected SceneTest()
    {
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
        {
            Input.SetKey(key, false);
        }
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", 0);
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Screen.fullScreen = false;
        Pause.isPaused = false;
        PlayerMovement.pauseMovement = false;
        PlayerMovement1.pauseMovement = false;
        SceneManager.LoadScene("test");
        Engine.Run(Frame);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected void Step()
    {
        Engine.Run(Frame);
        frames++;
    }

    /// <summary>Plays frames until the given time from the mark.</summary>
    protected void RunTo(double seconds)
    {
        while (frames - mark < Math.Round(seconds * 60))
        {
            Step();
        }
    }

    /// <summary>The scene loads at the given time from the mark, and not before.</summary>
    protected void LoadsAt(double seconds, string scene)
    {
        RunTo(seconds - 0.05);
        Assert.Equal("test", Scene);
        RunTo(seconds + 0.05);
        Assert.Equal(scene, Scene);
    }

    protected void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Step();
        mark = frames;
        Input.SetKey(key, false);
        Step();
    }

    /// <summary>Moves the body into the collider's box and plays until a fixed step has seen it.</summary>
    protected void MoveTo(GameObject body, Component place)
    {
        body.transform.position = place.transform.position;
        Step();
        Step();
        mark = frames;
    }

    protected void Leave(GameObject body)
    {
        body.transform.position = Away;
        Step();
        Step();
    }

    protected static GameObject Player() => Body("Player").AddComponent<CharacterController>().gameObject;

    protected static GameObject Camera() => Body("MainCamera").AddComponent<Collider>().gameObject;

    static GameObject Body(string tag)
    {
        var body = new GameObject(tag) { tag = tag };
        body.transform.position = Away;
        return body;
    }

    /// <summary>Gives the behaviour's object a trigger box at x along the x axis.</summary>
    protected static T Trigger<T>(T behaviour, float x = 0) where T : MonoBehaviour
    {
        behaviour.gameObject.AddComponent<Collider>().isTrigger = true;
        behaviour.transform.position = new Vector3(x, 0, 0);
        return behaviour;
    }

    /// <summary>Hides objects that a scene would start hidden.</summary>
    protected static void Hide(params GameObject[] objects)
    {
        foreach (var gameObject in objects)
        {
            gameObject.SetActive(false);
        }
    }
}
