/*
 * Drives the third day's scenes through the shared SceneTest harness, one fact per chain of
 * triggers. Each fact creates the scene's scripts with Engine.Create, places them with Trigger,
 * moves the player or camera into them and presses E. RunTo then advances time, and paired
 * readings just before and after a moment pin when each cutscene step happens. Each chain ends
 * with LoadsAt, which checks the scene name and delay of the next load. Static flags such as
 * coffeeDrop.canLook are the gates that let one trigger unlock the next.
 */
using UnityEngine;
using Xunit;

public class DayThreeTests : SceneTest
{
    [Fact]
    public void CoffeeDropTurnsThePlayerThenTheMirrorLoadsTheDoctor()
    {
        // The number passed to Trigger spaces the triggers apart, so the camera can reach one
        // without touching another.
        var drop = Trigger(Engine.Create<coffeeDrop>());
        var look = Trigger(Engine.Create<mirror>(), 10);
        var player = Player();
        var camera = Camera();
        // The drop turns a player and makes a follower face the target, so both are wired here
        // before the player walks in.
        drop.player = player;
        drop.target.position = new Vector3(5, 2, 0);
        Hide(drop.coffee);
        MoveTo(player, drop);
        Assert.Equal(new[] { "shock" }, drop.edwinCoffee.triggers);
        Assert.True(PlayerMovement.pauseMovement && drop.blackbars.active);
        // Entering the drop swings the player's yaw to 90 degrees on the same step as the shock
        // trigger and the black bars.
        Assert.Equal(90, player.transform.eulerAngles.y, 1);
        // The readings at 0.35 and 0.45 bracket the coffee reappearing at about 0.4 seconds.
        RunTo(0.35);
        Assert.False(drop.coffee.active);
        RunTo(0.45);
        Assert.True(drop.coffee.active);
        RunTo(1.15);
        Assert.Equal("Mitch: What's going on?", drop.dialogue.text);
        // Movement and the mirror gate are still locked at 8.05 and both open by 8.15, so the
        // handover happens at about 8.1 seconds.
        RunTo(8.05);
        Assert.True(PlayerMovement.pauseMovement && !coffeeDrop.canLook);
        RunTo(8.15);
        Assert.True(coffeeDrop.canLook && drop.crosshair.active);
        Assert.False(PlayerMovement.pauseMovement);
        // With the target at (5, 2, 0) the follower's forward x reads 1, so the height of 2 does
        // not tilt it.
        Assert.Equal(1, drop.follower.forward.x, 3);
        // Moving the target behind to (0, 0, -5) and taking one step turns forward to z = -1,
        // which shows the follower keeps tracking rather than aiming once.
        drop.target.position = new Vector3(0, 0, -5);
        Step();
        Assert.Equal(-1, drop.follower.forward.z, 3);

        MoveTo(camera, look);
        Assert.Equal("Look in the mirror", look.itemText.text);
        Press(KeyCode.E);
        // Pressing E at the mirror loads scene "06" one second later.
        LoadsAt(1, "06");
    }

    [Fact]
    public void DoctorVisitThenSigningLetsThePlayerLeave()
    {
        var visit = Engine.Create<presets06>();
        var request = Trigger(Engine.Create<leavingDoctor1>());
        var paper = Trigger(Engine.Create<sign>(), 10);
        var exit = Trigger(Engine.Create<leavingDoctor2>(), 20);
        Hide(exit.blackscreenFadeIn, exit.pauseBlocker);
        var camera = Camera();
        // The doctor visit keeps the player frozen until about 46.5 seconds, when the blocker,
        // black bars and freeze all clear together.
        RunTo(46.45);
        Assert.True(PlayerMovement.pauseMovement && visit.pauseBlocker.active);
        RunTo(46.55);
        Assert.False(PlayerMovement.pauseMovement || visit.pauseBlocker.active || visit.blackbars.active);
        Assert.True(visit.crosshair.active && visit.doctor2.active);

        MoveTo(camera, request);
        Assert.Equal("Leave", request.itemText.text);
        Press(KeyCode.E);
        // Choosing Leave starts the doctor's d5 audio at once, and the signing gate opens about
        // four seconds later.
        Assert.True(request.d5.isPlaying);
        RunTo(3.95);
        Assert.False(leavingDoctor1.canSign);
        RunTo(4.05);
        Assert.True(leavingDoctor1.canSign);

        MoveTo(camera, paper);
        Assert.Equal("Sign", paper.itemText.text);
        Press(KeyCode.E);
        // Signing swaps the paper's material to signedMat, checked by reference with Assert.Same.
        Assert.Same(paper.signedMat, paper.paper.material);
        RunTo(6.95);
        Assert.True(PlayerMovement.pauseMovement && !sign.canLeave);
        RunTo(7.05);
        Assert.True(sign.canLeave);
        Assert.False(PlayerMovement.pauseMovement);

        MoveTo(camera, exit);
        Assert.Equal("Leave", exit.itemText.text);
        Press(KeyCode.E);
        // The final Leave freezes movement and shows the fade and pause blocker on the same press,
        // which is why both were hidden first.
        Assert.True(PlayerMovement.pauseMovement && exit.blackscreenFadeIn.active && exit.pauseBlocker.active);
        RunTo(1.95);
        Assert.False(exit.door.isPlaying);
        RunTo(2.05);
        Assert.True(exit.door.isPlaying);
        // The door sound starts at about 2 seconds, and scene "07" loads at 4.
        LoadsAt(4, "07");
    }

    [Fact]
    public void KeyTalkThenTheKeyThenTheThirdBed()
    {
        var talk = Trigger(Engine.Create<keyInteraction>());
        var key = Trigger(Engine.Create<keyGrab>(), 10);
        var bed = Trigger(Engine.Create<sleep3>(), 20);
        var camera = Camera();
        MoveTo(camera, talk);
        Press(KeyCode.E);
        Assert.Equal("Edwin: How did it go?", talk.dialogue.text);
        // The key gate opens at about 16.5 seconds after the talk starts with Edwin's first line.
        RunTo(16.45);
        Assert.False(keyInteraction.canGrab);
        RunTo(16.55);
        Assert.True(keyInteraction.canGrab);

        MoveTo(camera, key);
        Assert.Equal("Key", key.itemText.text);
        Press(KeyCode.E);
        // Grabbing the key moves it to x = 9999 instead of deactivating it, so the position is the
        // evidence of the grab.
        Assert.Equal(9999, key.transform.position.x);
        Assert.True(key.keyGrabs.isPlaying && PlayerMovement.pauseMovement);
        RunTo(9.95);
        Assert.Equal("Mitch: I know, Thanks Edwin.", key.dialogue.text);
        Assert.False(keyGrab.canSleep);
        RunTo(10.05);
        // Sleeping unlocks at about 10 seconds, at the same moment movement is released.
        Assert.True(keyGrab.canSleep);
        Assert.False(PlayerMovement.pauseMovement);

        MoveTo(camera, bed);
        Assert.Equal("Sleep", bed.itemText.text);
        Press(KeyCode.E);
        LoadsAt(2, "08");
    }

    [Fact]
    public void CameraNightGrabTheCameraAndFlash()
    {
        var night = Engine.Create<presets08>();
        var pickup = Trigger(Engine.Create<cameraGrab>());
        var flash = Trigger(Engine.Create<shoot>(), 10);
        Hide(night.EJ, pickup.EjfaceHitbox, pickup.cameraObj, flash.EJ2, flash.blackscreen);
        var camera = Camera();
        // The night preset stays still until about 15 seconds, when the camera shake trigger and
        // horror ambience begin; EJ appears by 16.05.
        RunTo(14.95);
        Assert.Empty(night.camAnim.triggers);
        RunTo(15.05);
        Assert.Equal(new[] { "shake" }, night.camAnim.triggers);
        Assert.True(night.horrorAmb.isPlaying && !night.EJ.active);
        RunTo(16.05);
        Assert.True(night.EJ.active);
        RunTo(20.45);
        Assert.False(presets08.canGrab);
        RunTo(20.55);
        // At about 20.5 seconds the grab gate, crosshair and on-screen instruction arrive
        // together.
        Assert.True(presets08.canGrab && night.crosshair.active);
        Assert.Equal("GET THE CAMERA ON YOUR DESK", night.infoText.text);

        MoveTo(camera, pickup);
        Assert.Equal("Camera", pickup.itemText.text);
        // The camera pickup needs E held rather than pressed: after 2.45 seconds the pickup and
        // its progress circle are still up, and by 2.55 it has completed.
        Input.SetKey(KeyCode.E, true);
        RunTo(2.45);
        Assert.True(pickup.gameObject.active && pickup.circle.active);
        RunTo(2.55);
        Input.SetKey(KeyCode.E, false);
        Assert.True(pickup.EjfaceHitbox.active && pickup.cameraObj.active);
        Assert.False(pickup.gameObject.active);

        MoveTo(camera, flash);
        Assert.Equal("Flash", flash.itemText.text);
        Press(KeyCode.E);
        // Pressing Flash hands view to the cutscene camera and shows the flash, EJ2 and pause
        // blocker on one press.
        Assert.True(flash.cutsceneCam.active && flash.flash.active && flash.EJ2.active && flash.pauseBlocker.active);
        Assert.False(flash.playerCam.active);
        // The door's open trigger fires at about 1.8 seconds and the black screen at about 8.3,
        // before scene "09" loads at 14.3.
        RunTo(1.75);
        Assert.Empty(flash.door.triggers);
        RunTo(1.85);
        Assert.Equal(new[] { "open" }, flash.door.triggers);
        RunTo(8.25);
        Assert.False(flash.blackscreen.active);
        RunTo(8.35);
        Assert.True(flash.blackscreen.active);
        LoadsAt(14.3, "09");
    }
}
