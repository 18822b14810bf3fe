/*
 * xUnit checks of the day-one scripts, played on the stub engine. Each test builds behaviours with
 * Engine.Create, advances play through the SceneTest helpers, and asserts dialogue text, audio,
 * active objects and static flags such as PlayerMovement.pauseMovement, boxInside.boxCount and
 * boxPickup.holding. Timed events are checked with a pair of RunTo calls that straddle the
 * expected moment, such as 0.45 and 0.55 for a line due at about 0.5 s, so a change is pinned to a
 * window rather than to one 1/60 s frame. BoxChore wires three pickups to one house trigger, and
 * Carry replays one full pickup-and-delivery cycle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DayOneTests : SceneTest
{
    [Fact]
    public void IntroNarratesThenLoadsDayOne()
    {
        var intro = Engine.Create<presetsIntro>();
        // Skip starts hidden here. The later asserts find it active at 0.55 s and inactive by 3.05
        // s, so the intro shows the skip prompt with its first line and removes it with the
        // second.
        Hide(intro.skip);
        RunTo(0.45);
        Assert.Equal("", intro.dialogue.text);
        RunTo(0.55);
        Assert.Equal("Hello, my name is Mitch.", intro.dialogue.text);
        Assert.True(intro.skip.active);
        RunTo(3.05);
        Assert.StartsWith("I'm here to tell you", intro.dialogue.text);
        Assert.False(intro.skip.active);
        RunTo(16.95);
        Assert.False(intro.sound.isPlaying);
        RunTo(17.05);
        Assert.True(intro.sound.isPlaying);
        // Amb is started by hand, so finding it stopped by 20.05 s shows that the intro stops it
        // at about 20 s, whatever started it.
        intro.amb.Play();
        RunTo(19.95);
        Assert.True(intro.amb.isPlaying);
        RunTo(20.05);
        Assert.False(intro.amb.isPlaying);
        LoadsAt(23, "01");
    }

    [Fact]
    public void SpaceSkipsTheIntro()
    {
        Engine.Create<presetsIntro>();
        RunTo(8);
        // At 8 s the narration is still running, and one Space press is enough to make "01" the
        // active scene.
        Press(KeyCode.Space);
        Assert.Equal("01", Scene);
    }

    [Fact]
    public void DayOneOpensFrozenAndHandsControlBack()
    {
        var opening = Engine.Create<presets01>();
        RunTo(0);
        Assert.True(PlayerMovement.pauseMovement && opening.blackbars.active && !opening.crosshair.active);
        RunTo(1.45);
        Assert.Equal("", opening.dialogue.text);
        RunTo(1.55);
        Assert.StartsWith("Mitch: Well", opening.dialogue.text);
        Assert.True(opening.m1.isPlaying);
        RunTo(11.05);
        Assert.StartsWith("Edwin: Let's just move", opening.dialogue.text);
        // The walk trigger and the return of control both land between 15.45 and 15.55 s. Before
        // that, nothing has been triggered and movement is still paused.
        RunTo(15.45);
        Assert.Empty(opening.edwinAnim.triggers);
        Assert.True(PlayerMovement.pauseMovement);
        RunTo(15.55);
        Assert.Equal(new[] { "walk" }, opening.edwinAnim.triggers);
        Assert.False(PlayerMovement.pauseMovement || opening.blackbars.active || opening.pauseBlocker.active);
        Assert.True(opening.crosshair.active);
    }

    [Fact]
    public void NarrationPlaysOnlyOnTheFirstEntry()
    {
        var story = Trigger(Engine.Create<tellingStory>());
        var player = Player();
        MoveTo(player, story);
        Assert.StartsWith("<i>After my house was foreclosed", story.dialogue.text);
        Assert.True(story.m2.isPlaying);
        RunTo(5.9);
        Assert.NotEqual("", story.dialogue.text);
        RunTo(6.1);
        Assert.Equal("", story.dialogue.text);

        // M2 is stopped by hand after leaving, so the second entry shows whether the trigger would
        // restart it. Neither the text nor the audio comes back, so the narration plays once only.
        Leave(player);
        story.m2.Stop();
        MoveTo(player, story);
        Assert.Equal("", story.dialogue.text);
        Assert.False(story.m2.isPlaying);
    }

    /// <summary>The three boxes and the house trigger, wired to one carried box as the scene is.</summary>
    static (boxInside house, boxPickup[] boxes) BoxChore()
    {
        var house = Trigger(Engine.Create<boxInside>());
        Hide(house.box1, house.box2, house.box3, house.boxHolding, house.edwin2, house.edwin3,
            house.fencedoor2, house.door2);
        // Boxes 1 to 3 get 10, 20 and 30 as Trigger's second argument, a distinct value for each
        // box.
        var boxes = Enumerable.Range(1, 3).Select(i => Trigger(Engine.Create<boxPickup>(), 10 * i)).ToArray();
        // All three boxes share the house's boxHolding and the first box's animator and texts.
        // That way one carried box shows on every pickup, and boxes[2].edwinAnim below is the same
        // animator as boxes[0]'s.
        foreach (var box in boxes)
        {
            box.boxHolding = house.boxHolding;
            box.edwinAnim = boxes[0].edwinAnim;
            box.itemText = boxes[0].itemText;
            box.infoText = boxes[0].infoText;
        }
        return (house, boxes);
    }

    /// <summary>
    /// The player enters the house and leaves it again, so that the next entry starts a new overlap
    /// and fires enter again.
    /// </summary>
    void Carry(GameObject camera, GameObject player, boxInside house, boxPickup box)
    {
        MoveTo(camera, box);
        Press(KeyCode.E);
        Leave(camera);
        MoveTo(player, house);
        Leave(player);
    }

    [Fact]
    public void BoxesCarriedInsideMoveTheStoryOn()
    {
        var (house, boxes) = BoxChore();
        var camera = Camera();
        var player = Player();
        MoveTo(camera, boxes[0]);
        Assert.Equal("Box", boxes[0].itemText.text);
        Press(KeyCode.E);
        Assert.False(boxes[0].gameObject.active);
        Assert.True(house.boxHolding.active && boxes[0].boxGrab.isPlaying && boxPickup.holding);
        MoveTo(player, house);
        Assert.Equal(1, boxInside.boxCount);
        Assert.False(house.boxHolding.active || boxPickup.holding);
        Assert.True(house.box1.active);
        Leave(player);

        // BoxCount counts deliveries, and each count switches on its own stage of the house. The
        // second stage swaps in the second Edwin and the second fence door.
        Carry(camera, player, house, boxes[1]);
        Assert.Equal(2, boxInside.boxCount);
        Assert.True(house.box2.active && house.edwin2.active && house.fencedoor2.active);
        Assert.False(house.edwin1.active || house.fencedoor1.active);

        // Picking up the third box sets Edwin's stopsHolding trigger and starts a two-line
        // exchange, with the reply shown by 1.55 s.
        MoveTo(camera, boxes[2]);
        Press(KeyCode.E);
        Assert.Equal(new[] { "stopsHolding" }, boxes[2].edwinAnim.triggers);
        Assert.Equal("Edwin: Here.", house.dialogue.text);
        RunTo(1.55);
        Assert.Equal("Mitch: Thanks.", house.dialogue.text);
        Assert.True(house.music.isPlaying);
        Leave(camera);
        MoveTo(player, house);
        // One extra Step is played after this entry before the third stage is checked.
        Step();
        Assert.Equal(3, boxInside.boxCount);
        Assert.True(house.box3.active && house.door2.active && house.edwin3.active);
        Assert.False(house.door1.active || house.edwin2.active);
    }

    [Fact]
    public void OnlyOneBoxAtATimeAndNoBoxCountsNothing()
    {
        var (house, boxes) = BoxChore();
        var camera = Camera();
        var player = Player();
        // Entering empty-handed leaves boxCount at 0.
        MoveTo(player, house);
        Assert.Equal(0, boxInside.boxCount);
        Leave(player);

        MoveTo(camera, boxes[0]);
        Press(KeyCode.E);
        // While the first box is held, E on a second box leaves it in place and shows a refusal
        // that clears between 1.95 and 2.05 s.
        MoveTo(camera, boxes[1]);
        Press(KeyCode.E);
        Assert.True(boxes[1].gameObject.active);
        Assert.Equal("I won't take more than one at a time.", boxes[1].infoText.text);
        RunTo(1.95);
        Assert.NotEqual("", boxes[1].infoText.text);
        RunTo(2.05);
        Assert.Equal("", boxes[1].infoText.text);
    }

    [Fact]
    public void SmokeTalkUnlocksTheBedWhichLoadsTheNight()
    {
        var talk = Trigger(Engine.Create<smokeInteraction>());
        var bed = Trigger(Engine.Create<sleep>(), 10);
        Hide(bed.blackscreenFadeIn, bed.pauseBlocker);
        var camera = Camera();
        MoveTo(camera, talk);
        Assert.Equal("Talk with Edwin", talk.itemText.text);
        Press(KeyCode.E);
        Assert.True(PlayerMovement.pauseMovement && talk.blackbars.active);
        Assert.Equal("Mitch: You started smoking, huh?", talk.dialogue.text);
        // CanSleep turns true between 20.45 and 20.55 s, together with the return of movement and
        // the crosshair and the removal of the black bars.
        RunTo(20.45);
        Assert.Equal("Mitch: Night.", talk.dialogue.text);
        Assert.False(smokeInteraction.canSleep);
        RunTo(20.55);
        Assert.True(smokeInteraction.canSleep && talk.crosshair.active);
        Assert.False(PlayerMovement.pauseMovement || talk.blackbars.active);

        // The bed shows "Sleep" once canSleep is set. Pressing E freezes the player, shows the
        // fade and the pause blocker, hides the crosshair, and then leads to scene "02".
        MoveTo(camera, bed);
        Assert.Equal("Sleep", bed.itemText.text);
        Press(KeyCode.E);
        Assert.True(PlayerMovement.pauseMovement && bed.blackscreenFadeIn.active && bed.pauseBlocker.active);
        Assert.False(bed.crosshair.active);
        LoadsAt(2, "02");
    }
}
