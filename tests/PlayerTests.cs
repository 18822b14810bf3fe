/*
 * Checks the player scripts: walking, falling, footsteps, ambience, item sway and the enemy's
 * facing. The Walker helper builds a PlayerMovement with a CharacterController, a ground-check
 * point and a ground collider on layer 8. Each fact sets input keys or axes, steps time with RunTo
 * and reads positions, angles or volumes. The two movement scripts each answer only to their own
 * static pause flag.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    static PlayerMovement Walker(Vector3 groundCheck)
    {
        var walker = Engine.Create<PlayerMovement>();
        walker.controller = walker.gameObject.AddComponent<CharacterController>();
        walker.groundCheck.position = groundCheck;
        // 1 << 8 is 256, the mask for layer 8, matching the ground's layer.
        walker.groundMask = 1 << 8;
        var ground = new GameObject("ground") { layer = 8 };
        ground.AddComponent<Collider>().size = new Vector3(100, 1, 100);
        // The ground sits at y = -10, where the walker's ground-check point is placed in the
        // facts.
        ground.transform.position = new Vector3(0, -10, 0);
        return walker;
    }

    [Fact]
    public void WalkingFollowsTheBodyAndTheGroundStopsTheFall()
    {
        var walker = Walker(new Vector3(0, -10, 0));
        // Facing yaw 90 makes forward point along +x, so W at speed 4 for one second moves about 4
        // units in x.
        walker.transform.rotation = Quaternion.Euler(0, 90, 0);
        Input.SetKey(KeyCode.W, true);
        RunTo(1);
        Input.SetKey(KeyCode.W, false);
        Assert.InRange(walker.transform.position.x, 3.9f, 4.4f);
        Assert.Equal(0, walker.transform.position.z, 2);
        Assert.InRange(walker.transform.position.y, -2.5f, -1.5f);
        Assert.Equal(4, walker.speed);

        var start = walker.transform.position;
        Input.SetKey(KeyCode.D, true);
        RunTo(2);
        // With the body at yaw 90, D moves toward -z, about 4 units in a second.
        Assert.InRange(start.z - walker.transform.position.z, 3.9f, 4.1f);

        // Raising the ground check to y = 50 puts it away from the ground, so the walker falls 5
        // to 8 units during the next second.
        walker.groundCheck.position = new Vector3(0, 50, 0);
        start = walker.transform.position;
        Input.SetKey(KeyCode.D, false);
        RunTo(3);
        Assert.InRange(start.y - walker.transform.position.y, 5f, 8f);
    }

    [Fact]
    public void EachMovementScriptStopsOnlyForItsOwnPauseFlag()
    {
        var walker = Walker(new Vector3(0, -10, 0));
        var runner = Engine.Create<PlayerMovement1>();
        runner.controller = runner.gameObject.AddComponent<CharacterController>();
        PlayerMovement.pauseMovement = true;
        Input.SetKey(KeyCode.W, true);
        RunTo(1);
        // PlayerMovement's flag drops the walker's speed to 0, while the runner keeps speed 9 and
        // covers about 9 units in a second.
        Assert.Equal(0, walker.speed);
        Assert.InRange(walker.transform.position.z, 0, 0.3f);
        Assert.Equal(9, runner.speed);
        Assert.InRange(runner.transform.position.z, 8.9f, 9.4f);

        PlayerMovement1.pauseMovement = true;
        var stopped = runner.transform.position.z;
        RunTo(2);
        Assert.Equal(0, runner.speed);
        // Setting PlayerMovement1's flag then stops the runner too.
        Assert.InRange(runner.transform.position.z, stopped, stopped + 0.2f);
    }

    [Fact]
    public void FootstepsFollowTheFloorAndTheKeys()
    {
        var steps = Engine.Create<footstepSounds>();
        var house = Trigger(Engine.Create<footSoundChange>());
        var player = Player();
        Input.SetKey(KeyCode.W, true);
        RunTo(1);
        // Walking outside brings grass footsteps to about 0.33 volume; inside the house trigger
        // the indoor set reaches about 0.21 while grass falls to 0.
        Assert.InRange(steps.grassFootsteps.volume, 0.32f, 0.34f);
        Assert.Equal(0, steps.insideFootsteps.volume);
        MoveTo(player, house);
        RunTo(1);
        Assert.InRange(steps.insideFootsteps.volume, 0.2f, 0.22f);
        Assert.Equal(0, steps.grassFootsteps.volume);
        Input.SetKey(KeyCode.W, false);
        // Releasing W fades the indoor steps to 0 within half a second.
        RunTo(1.5);
        Assert.Equal(0, steps.insideFootsteps.volume);
    }

    [Fact]
    public void FootstepsFadeWhileFrozenEvenWithAKeyHeld()
    {
        var steps = Engine.Create<footstepSounds>();
        Engine.Create<footSoundChange>();
        Input.SetKey(KeyCode.D, true);
        RunTo(1);
        // Freezing movement silences the steps within half a second even with D still held.
        PlayerMovement.pauseMovement = true;
        RunTo(1.5);
        Assert.Equal(0, steps.grassFootsteps.volume);
    }

    [Fact]
    public void AmbienceFadesInsideWithReverbAndComesBackOutside()
    {
        var amb = Trigger(Engine.Create<ambChange>());
        var player = Player();
        Hide(amb.reverb);
        RunTo(0.1);
        // Outside, nature ambience settles near 0.5; two seconds inside it is near 0.045 with
        // reverb on, and two seconds after leaving it is back near 0.5.
        Assert.InRange(amb.natureAmb.volume, 0.5f, 0.51f);
        MoveTo(player, amb);
        RunTo(2);
        Assert.True(amb.inside && amb.reverb.active);
        Assert.InRange(amb.natureAmb.volume, 0.04f, 0.05f);
        Leave(player);
        Assert.False(amb.inside || amb.reverb.active);
        RunTo(4);
        Assert.InRange(amb.natureAmb.volume, 0.49f, 0.51f);
    }

    [Fact]
    public void HeldItemSwaysWithTheMouseAndEasesBack()
    {
        var sway = Engine.Create<itemSway>();
        // Private fields that the scene sets.
        typeof(itemSway).GetField("smooth", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sway, 5f);
        // With Mouse X at 5 and a multiplier of 2 the item yaws to 350 degrees, that is -10.
        typeof(itemSway).GetField("swayMultiplier", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sway, 2f);
        Input.SetAxis("Mouse X", 5);
        RunTo(1);
        Assert.Equal(350, sway.transform.eulerAngles.y, 0.5);
        Input.SetAxis("Mouse X", 0);
        RunTo(3);
        // A quaternion w above 0.9999 means the rotation has eased back to almost none.
        Assert.True(Math.Abs(sway.transform.rotation.w) > 0.9999f);
    }

    [Fact]
    public void EnemyFacesTheTargetOnTheHorizontalPlane()
    {
        var enemy = Engine.Create<LookAtPlayer>();
        // The target at (5, 3, 5) gives a forward of (0.707, 0, 0.707): the height is dropped and
        // 0.707 is 1/√2 for the 45-degree direction.
        enemy.target.position = new Vector3(5, 3, 5);
        RunTo(0);
        var forward = enemy.enemylocation.forward;
        Assert.Equal(0, forward.y, 3);
        Assert.Equal(0.707f, forward.x, 2);
        Assert.Equal(0.707f, forward.z, 2);
    }
}
