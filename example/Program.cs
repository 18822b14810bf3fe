// The start. No scene files exist, so this plays the engine's part for one short run, as the
// scenes would: the main menu's Play button, then the narrated intro up to scene "01". It prints
// each scene change and each new line of dialogue with its time.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

const float frame = 1f / 60;

var menu = Engine.Create<MainMenu>();
menu.musicVol = 1;
Engine.Run(frame);
menu.StartGame();
Console.WriteLine("menu: Play pressed");
PlayUntil("intro", 1, null);

var intro = Engine.Create<presetsIntro>();
PlayUntil("01", 0, intro.dialogue);

// Plays frames until the scene loads; the first frame played is at firstFrame / 60 seconds.
static void PlayUntil(string scene, int firstFrame, TMP_Text dialogue)
{
    string shown = "";
    for (int i = firstFrame; i < 60 * 60; i++)
    {
        Engine.Run(frame);
        if (dialogue != null && dialogue.text != shown)
        {
            shown = dialogue.text;
            if (shown != "")
            {
                Console.WriteLine($"{i / 60.0,6:F2} s  {shown}");
            }
        }
        if (SceneManager.GetActiveScene().name == scene)
        {
            Console.WriteLine($"{i / 60.0,6:F2} s  scene \"{scene}\" loaded");
            return;
        }
    }
}
