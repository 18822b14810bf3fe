/*
 * Exercises the menu, settings, pause and look scripts, which share global engine state. The main
 * menu swaps panels through its button methods, and StartGame fades music before loading the
 * intro. Settings and MouseLook read and write PlayerPrefs values. Pause drives Time.timeScale,
 * AudioListener.pause and the cursor, and two facts show how an active pause blocker or a paused
 * game stops other scripts. The look facts feed mouse axes and read the resulting angles.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MainMenuPanelsSwapAndQuitAsksTheApplication()
    {
        var menu = Engine.Create<MainMenu>();
        Hide(menu.back, menu.settings, menu.credits);
        RunTo(0);
        menu.Options();
        // Options hides the five main-menu objects and shows the back button with the settings
        // panel; Back restores the five and hides every side panel.
        Assert.All(new[] { menu.play, menu.opt, menu.creds, menu.exit, menu.logo }, o => Assert.False(o.active));
        Assert.True(menu.back.active && menu.settings.active);
        menu.Back();
        Assert.All(new[] { menu.play, menu.opt, menu.creds, menu.exit, menu.logo }, o => Assert.True(o.active));
        Assert.False(menu.back.active || menu.settings.active || menu.credits.active);
        menu.Credits();
        Assert.True(menu.back.active && menu.credits.active && !menu.play.active && !menu.logo.active);
        menu.Back();
        Assert.False(menu.credits.active);

        bool quit = false;
        Action onQuit = () => quit = true;
        // Quit is observed through Application.quitting; the handler is detached straight after so
        // it cannot fire in a later test.
        Application.quitting += onQuit;
        menu.Quit();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void StartGameFadesTheMusicAndLoadsTheIntroFourSecondsLater()
    {
        var menu = Engine.Create<MainMenu>();
        menu.musicVol = 1;
        Hide(menu.clickblock, menu.blackscreenFadeIn);
        RunTo(0);
        // The cursor is locked first so StartGame can be seen to free and show it.
        Cursor.lockState = CursorLockMode.Locked;
        menu.StartGame();
        Assert.True(menu.clickblock.active && menu.blackscreenFadeIn.active);
        RunTo(0.5);
        // With musicVol at 1, the volume is near 0.5 after half a second and reaches 0 by 3.9,
        // before the intro loads at 4.
        Assert.InRange(menu.music.volume, 0.45f, 0.55f);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        RunTo(3.9);
        Assert.Equal(0, menu.music.volume);
        LoadsAt(4, "intro");
    }

    [Fact]
    public void SettingsSaveVolumeAndFullScreen()
    {
        var settings = Engine.Create<Settings>();
        AudioListener.volume = 0.5f;
        Screen.fullScreen = true;
        RunTo(0);
        // On its first run Settings stores a volume of 1 and applies it over the 0.5 set above,
        // mirrors the current full-screen state into its toggle and sets a 60 fps target.
        Assert.Equal(1, PlayerPrefs.GetFloat("VolumeValue"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(settings.fullscreenTog.isOn);
        Assert.Equal(60, Application.targetFrameRate);

        settings.volumeSlider.value = 0.3f;
        settings.SaveVolume();
        Assert.Equal(0.3f, AudioListener.volume);
        settings.fullscreenTog.isOn = false;
        settings.ApplyGraphics();
        Assert.False(Screen.fullScreen);

        // The listener is reset to 1 so a new Settings instance can only reach 0.3 by loading the
        // saved value.
        AudioListener.volume = 1;
        var later = Engine.Create<Settings>();
        Step();
        Assert.Equal(0.3f, later.volumeSlider.value);
        Assert.Equal(0.3f, AudioListener.volume);
    }

    [Fact]
    public void TestButtonLoadsTheTestScene()
    {
        Engine.Create<TestStart>().Test();
        Assert.Equal("Test", Scene);
    }

    [Fact]
    public void EscapePausesAndResumesAndQuitGoesToTheMenu()
    {
        var pause = Engine.Create<Pause>();
        // The pause blocker is hidden because while it is active Escape is refused, as the last
        // pause fact shows.
        Hide(pause.pauseBlocker);
        RunTo(0);
        Assert.False(pause.pauseMenu.active);
        Press(KeyCode.Escape);
        Assert.True(pause.pauseMenu.active && Pause.isPaused && AudioListener.pause && Cursor.visible);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Press(KeyCode.Escape);
        Assert.False(pause.pauseMenu.active || Pause.isPaused || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);

        // Quitting from a paused game resets the time scale and audio pause before loading the
        // menu.
        Press(KeyCode.Escape);
        pause.Quit();
        Assert.False(Pause.isPaused || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void WhilePausedCutsceneWaitsFreezeAndEIsIgnored()
    {
        var pause = Engine.Create<Pause>();
        var cutscene = Engine.Create<presets03>();
        var talk = Trigger(Engine.Create<smokeInteraction>());
        var camera = Camera();
        Hide(pause.pauseBlocker);
        MoveTo(camera, talk);
        Press(KeyCode.Escape);
        // Paused for 2 seconds, the morning preset has not released the player, although unpaused
        // it does so at about 0.5.
        RunTo(2);
        Assert.True(PlayerMovement.pauseMovement);
        // E is ignored while paused, so the smoke talk is not triggered.
        Press(KeyCode.E);
        Assert.False(talk.triggered);

        Press(KeyCode.Escape);
        // After resuming, 0.6 seconds is enough for the preset to release the player and hide its
        // blocker.
        RunTo(0.6);
        Assert.False(PlayerMovement.pauseMovement);
        Assert.False(cutscene.pauseBlocker.active);
    }

    [Fact]
    public void PauseBlockerRefusesEscape()
    {
        // The blocker is left active here, so Escape neither pauses nor changes the time scale.
        var pause = Engine.Create<Pause>();
        RunTo(0);
        Press(KeyCode.Escape);
        Assert.False(Pause.isPaused || pause.pauseMenu.active);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MouseLookPitchesTheCameraAndYawsTheBodyUnlessFrozen()
    {
        var look = Engine.Create<MouseLook>();
        look.Sensitivity = 100;
        RunTo(0);
        // On its first run the sensitivity slider defaults to 1.5 and the value is saved.
        Assert.Equal(1.5f, look.SensSlider.value);
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("SensValue"));
        look.SensSlider.value = 1;
        look.SaveSens();
        Assert.Equal(1, PlayerPrefs.GetFloat("SensValue"));

        Input.SetAxis("Mouse Y", 10);
        RunTo(1);
        // Mouse Y at 10 for a second with sensitivity 100 would pitch far past the limit; the
        // reading of 285 is a pitch of -75 degrees where it stops.
        Assert.Equal(285, look.transform.eulerAngles.x, 1);
        Input.SetAxis("Mouse Y", 0);
        Input.SetAxis("Mouse X", 0.3f);
        RunTo(1.5);
        // With the slider at 1, Mouse X 0.3 for half a second at sensitivity 100 gives 0.3 × 100 ×
        // 0.5 = 15 degrees of body yaw.
        Assert.Equal(15, look.playerBody.eulerAngles.y, 1);
        PlayerMovement.pauseMovement = true;
        // While movement is frozen the yaw stays at 15.
        RunTo(2);
        Assert.Equal(15, look.playerBody.eulerAngles.y, 1);
    }

    [Fact]
    public void BedLookKeepsItsOwnViewInsideItsArc()
    {
        var look = Engine.Create<bedLook>();
        look.Sensitivity = 100;
        RunTo(0);
        Assert.Equal(1.5f, look.SensSlider.value);
        Input.SetAxis("Mouse Y", -10);
        Input.SetAxis("Mouse X", 10);
        RunTo(1);
        // Large opposite inputs drive the bed view to its bounds: pitch stops at 20 and -40 (read
        // as 320), yaw at 70 and -30 (read as 330), and the body yaw follows the view.
        Assert.Equal(20, look.transform.eulerAngles.x, 1);
        Assert.Equal(70, look.transform.eulerAngles.y, 1);
        Assert.Equal(70, look.playerBody.eulerAngles.y, 1);
        Input.SetAxis("Mouse Y", 10);
        Input.SetAxis("Mouse X", -10);
        RunTo(2);
        Assert.Equal(320, look.transform.eulerAngles.x, 1);
        Assert.Equal(330, look.transform.eulerAngles.y, 1);
        Assert.Equal(330, look.playerBody.eulerAngles.y, 1);
    }
}
