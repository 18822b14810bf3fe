/*
 * Plays the closing scenes: the forest chase, the hospital, the final walk, the car ride and the
 * return to the menu. The facts build scenes with Engine.Create, place triggers with Trigger, then
 * drive the player or camera through them. Readings taken just before and after a moment fix each
 * timed step, and LoadsAt checks which scene comes next and when. The forest uses
 * PlayerMovement1's pause flag where the other scenes use PlayerMovement's.
 */
using UnityEngine;
using Xunit;

public class EndingTests : SceneTest
{
    [Fact]
    public void ForestChaseEndsInTheJumpscare()
    {
        var forest = Engine.Create<presets09>();
        var bounds = Trigger(Engine.Create<outOfBounds>());
        var scare = Trigger(Engine.Create<jumpscare>(), 10);
        Hide(bounds.EJ, scare.jumpscareTrig, scare.blackscreen, scare.pauseBlocker);
        var player = Player();
        bounds.player = player.transform;
        // The running sound is started by hand so the jumpscare can be seen to stop it.
        scare.running.Play();
        MoveTo(player, bounds);
        // Entering the bounds shakes the player camera and freezes the runner for about 0.25
        // seconds.
        Assert.Equal(new[] { "shake" }, forest.playerCam.triggers);
        Assert.True(PlayerMovement1.pauseMovement);
        RunTo(0.25);
        Assert.False(PlayerMovement1.pauseMovement);

        // Leaving the bounds shows EJ; once hidden, EJ stays hidden on the next step.
        Leave(player);
        Assert.True(bounds.EJ.active);
        Hide(bounds.EJ);
        Step();
        Assert.False(bounds.EJ.active);
        Assert.Equal(100, bounds.ai.destination.x);
        // After the player moves to (50, 0, 50) the AI's destination z reads 50, so the
        // destination follows the player's position.
        player.transform.position = new Vector3(50, 0, 50);
        Step();
        Assert.Equal(50, bounds.ai.destination.z);

        MoveTo(player, scare);
        Assert.True(scare.jumpscareTrig.active && scare.pauseBlocker.active && PlayerMovement1.pauseMovement);
        Assert.False(scare.running.isPlaying);
        // The jumpscare holds until about 3 seconds, when the black screen replaces it, and scene
        // "10" loads at 7.
        RunTo(2.95);
        Assert.False(scare.blackscreen.active);
        RunTo(3.05);
        Assert.True(scare.blackscreen.active && !scare.jumpscareTrig.active);
        LoadsAt(7, "10");
    }

    [Fact]
    public void HospitalGivesControlBackAndTellsTheNews()
    {
        var hospital = Engine.Create<presets10>();
        Hide(hospital.blackscreenFadeIn);
        // The hospital frees the player at about 0.2 seconds and starts the doctor's line, with d6
        // audio, by 2.25.
        RunTo(0.15);
        Assert.True(PlayerMovement.pauseMovement);
        RunTo(0.25);
        Assert.False(PlayerMovement.pauseMovement);
        RunTo(2.25);
        Assert.Equal("Doctor: Good morning, Mitch.", hospital.dialogue.text);
        Assert.True(hospital.d6.isPlaying);
        RunTo(21.75);
        Assert.Equal("Doctor: I'm terribly sorry for your loss.", hospital.dialogue.text);
        // The fade starts by 27.75 seconds, about two seconds before scene "11" loads at 29.7.
        RunTo(27.75);
        Assert.True(hospital.blackscreenFadeIn.active);
        LoadsAt(29.7, "11");
    }

    [Fact]
    public void LastSceneThoughtsObjectAndCamera()
    {
        var last = Engine.Create<presets11>();
        var barrier = Trigger(Engine.Create<kidneyBarrier>());
        var kidney = Trigger(Engine.Create<kidneyGrab>(), 10);
        var grabCamera = Trigger(Engine.Create<cameraGrabEnd>(), 20);
        var body = Trigger(Engine.Create<corpse>(), 30);
        // The kidney script hides its own object as the kidney and is handed the barrier so
        // grabbing can remove it.
        kidney.kidney = kidney.gameObject;
        kidney.barrier = barrier.gameObject;
        Hide(grabCamera.deadEdwin, grabCamera.scareTrigg);
        var player = Player();
        var camera = Camera();
        RunTo(1.95);
        Assert.True(last.blackscreen.active && PlayerMovement.pauseMovement);
        RunTo(2.05);
        Assert.True(last.blackscreenFadeOut.active && !PlayerMovement.pauseMovement);
        RunTo(4.05);
        Assert.Equal("<i>I'll just take my camera and head back.</i>", last.dialogue.text);
        // The opening thought is shown from about 4 to 8 seconds, then cleared to an empty string.
        RunTo(8.05);
        Assert.Equal("", last.dialogue.text);

        MoveTo(player, barrier);
        Assert.Equal("<i>What's that thing on the floor..?</i>", barrier.dialogue.text);
        RunTo(2.55);
        Assert.Equal("", barrier.dialogue.text);

        MoveTo(camera, kidney);
        Assert.Equal("???", kidney.itemText.text);
        Press(KeyCode.E);
        // Like the key, the grabbed kidney is moved to x = 9999, and the barrier goes inactive on
        // the same press.
        Assert.Equal(9999, kidney.transform.position.x);
        Assert.False(barrier.gameObject.active);
        Assert.True(kidney.grab.isPlaying);
        Assert.Equal("<i>What the fuck...</i>", kidney.dialogue.text);
        RunTo(2.05);
        Assert.Equal("", kidney.dialogue.text);

        MoveTo(camera, grabCamera);
        Assert.Equal("Camera", grabCamera.itemText.text);
        Press(KeyCode.E);
        // Taking the camera shows the scare trigger and Edwin's body together with the grab sound.
        Assert.True(grabCamera.scareTrigg.active && grabCamera.deadEdwin.active && grabCamera.grab.isPlaying);

        // The ambience is started by hand so the corpse trigger can be seen to stop it.
        body.amb.Play();
        MoveTo(player, body);
        Assert.True(body.scare.isPlaying && body.music.isPlaying && !body.amb.isPlaying);
        body.scare.Stop();
        // Leaving and re-entering the corpse trigger does not replay the stopped scare, so it
        // fires once.
        Leave(player);
        MoveTo(player, body);
        Assert.False(body.scare.isPlaying);
    }

    [Fact]
    public void GettingInTheCarPlaysTheEndingAndTheCredits()
    {
        var car = Trigger(Engine.Create<intoCar>());
        Hide(car.kidney, car.blackscreenFadeIn);
        var camera = Camera();
        MoveTo(camera, car);
        Assert.Equal("Get in", car.itemText.text);
        Press(KeyCode.E);
        Assert.True(PlayerMovement.pauseMovement && car.blackscreenFadeIn.active && car.cardoor.isPlaying);
        RunTo(3.05);
        Assert.Equal("Father: Are you okay, son?", car.dialogue.text);
        RunTo(5.95);
        Assert.False(car.kidney.active);
        RunTo(6.05);
        Assert.True(car.kidney.active);
        // Credit text appears between 17.45 and 17.55 seconds, reaches the developer line by 20.55
        // and the closing thanks by 53.55.
        RunTo(17.45);
        Assert.Equal("", car.credits.text);
        RunTo(17.55);
        Assert.NotEqual("", car.credits.text);
        RunTo(20.55);
        Assert.StartsWith("DEVELOPED BY", car.credits.text);
        RunTo(53.55);
        Assert.Equal("Thank you for playing!", car.credits.text);
        RunTo(56.45);
        // The music sits at 0.5 until about 56.45 seconds and falls near zero by 57.5, two seconds
        // before the menu loads.
        Assert.Equal(0.5f, car.music.volume);
        RunTo(57.5);
        Assert.InRange(car.music.volume, 0, 0.02f);
        LoadsAt(59.5, "menu");
    }

    [Fact]
    public void BackToTheMenuAfterAFade()
    {
        var end = Engine.Create<toMenu>();
        Hide(end.blackscreenFadeIn);
        // The fade shows at about 3 seconds and the menu loads at 4.
        RunTo(2.95);
        Assert.False(end.blackscreenFadeIn.active);
        RunTo(3.05);
        Assert.True(end.blackscreenFadeIn.active);
        LoadsAt(4, "menu");
    }
}
