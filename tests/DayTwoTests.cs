/*
 * Covers the second day, from the first night's timer through the coffee talk, raking, breakfast
 * and the second night. Each fact creates the scene scripts, places triggers with Trigger, moves
 * the camera or player into them and steps time with RunTo. Paired readings around a moment fix
 * when each cutscene step happens. Static fields such as rakedCounter.rakedCount and
 * foodInteraction.canEat carry progress between scripts, and LoadsAt closes each chain with the
 * next scene and its delay.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DayTwoTests : SceneTest
{
    [Fact]
    public void FirstNightRunsOnItsTimerToDayTwo()
    {
        var night = Engine.Create<presets02>();
        Hide(night.timeText, night.ej);
        // At time zero the first night starts behind a black screen with the player frozen.
        RunTo(0);
        Assert.True(night.blackscreen.active && PlayerMovement.pauseMovement);
        RunTo(1.95);
        Assert.False(night.timeText.active);
        RunTo(2.05);
        Assert.True(night.timeText.active && night.amb.isPlaying);
        // The time text is shown from about 2 to 5 seconds; at 5 the rustling starts and the text
        // goes away.
        RunTo(5.05);
        Assert.True(night.rustling.isPlaying && !night.timeText.active);
        RunTo(6.95);
        Assert.True(PlayerMovement.pauseMovement);
        // Control returns at about 7 seconds, when EJ appears and the black screen lifts; at about
        // 17 the screen goes black again and the ambience stops, two seconds before scene "03"
        // loads.
        RunTo(7.05);
        Assert.True(night.ej.active && !night.blackscreen.active && !PlayerMovement.pauseMovement);
        RunTo(17.05);
        Assert.True(night.blackscreen.active && !night.amb.isPlaying);
        LoadsAt(19, "03");
    }

    [Fact]
    public void MorningThenTheCoffeeTalkOpensTheDoorOnce()
    {
        var morning = Engine.Create<presets03>();
        var coffee = Trigger(Engine.Create<coffeeInteraction>());
        Hide(coffee.door1);
        var camera = Camera();
        RunTo(0.45);
        Assert.True(PlayerMovement.pauseMovement && !morning.crosshair.active && morning.pauseBlocker.active);
        // The morning preset releases the player at about 0.5 seconds, swapping the pause blocker
        // for the crosshair.
        RunTo(0.55);
        Assert.False(PlayerMovement.pauseMovement || morning.pauseBlocker.active);
        Assert.True(morning.crosshair.active);

        MoveTo(camera, coffee);
        Assert.Equal("Talk with Edwin", coffee.itemText.text);
        Press(KeyCode.E);
        Assert.Equal("Mitch: Good morning.", coffee.dialogue.text);
        RunTo(28.45);
        Assert.True(PlayerMovement.pauseMovement && coffee.door2.active);
        // The coffee talk ends at about 28.5 seconds by hiding door2, showing door1 and lifting
        // the black bars.
        RunTo(28.55);
        Assert.False(PlayerMovement.pauseMovement || coffee.door2.active || coffee.blackbars.active);
        Assert.True(coffee.door1.active);

        // A second E after the talk starts nothing: one second later the prompt and dialogue are
        // still empty and the player is free, so the talk runs once.
        Press(KeyCode.E);
        RunTo(1);
        Assert.Equal("", coffee.itemText.text);
        Assert.Equal("", coffee.dialogue.text);
        Assert.False(PlayerMovement.pauseMovement);
    }

    [Fact]
    public void RakingTheLeavesEndsTheChore()
    {
        var counter = Engine.Create<rakedCounter>();
        var pickup = Trigger(Engine.Create<rakePickup>(), 5);
        var putBack = Trigger(Engine.Create<putRakeBack>(), -5);
        // The put-back trigger is told which rake the player holds, and the counter is given the
        // put-back object so it can show it when the chore ends.
        putBack.rakeHolding = pickup.rake;
        counter.putRakeBackTrigger = putBack.gameObject;
        Hide(pickup.rake, putBack.gameObject, putBack.rake, counter.edwinCooking, counter.breakfast, counter.edwinSitting);
        // Twenty-seven piles sit at x = 15, 20, ... 145, each sharing the picked-up rake and
        // Edwin's coffee object.
        var piles = Enumerable.Range(1, 27).Select(i => Trigger(Engine.Create<raking>(), 10 + 5 * i)).ToArray();
        foreach (var pile in piles)
        {
            pile.rake = pickup.rake;
            pile.edwinDrink = counter.edwinCoffee;
        }
        var print = Engine.Create<footprint>();
        // The footprint watches pile 13, index 12 in the zero-based array.
        print.leaves13 = piles[12].gameObject;
        var camera = Camera();
        var player = Player();

        MoveTo(camera, pickup);
        Assert.Equal("Rake", pickup.itemText.text);
        Press(KeyCode.E);
        Assert.True(pickup.rake.active && !pickup.gameObject.active);
        MoveTo(camera, piles[0]);
        Assert.Equal("Leaves", piles[0].itemText.text);
        // Two presses on the first pile still count one, because the first press removes the pile.
        Press(KeyCode.E);
        Press(KeyCode.E);
        Assert.Equal(1, rakedCounter.rakedCount);
        // Raking the first pile also moves Edwin from coffee to cooking.
        Assert.True(counter.edwinCooking.active && piles[0].rakingLeaves.isPlaying);
        Assert.False(counter.edwinCoffee.active || piles[0].gameObject.active);

        foreach (var pile in piles.Skip(1))
        {
            // The footprint sound starts only once more than 12 piles are raked, which is the
            // moment pile 13 goes.
            Assert.Equal(rakedCounter.rakedCount > 12, print.sound.isPlaying);
            MoveTo(camera, pile);
            Press(KeyCode.E);
        }
        Assert.Equal(27, rakedCounter.rakedCount);
        // Raking all 27 shows the put-back trigger, breakfast and Edwin sitting, and ends the
        // cooking.
        Assert.True(putBack.gameObject.active && counter.breakfast.active && counter.edwinSitting.active);
        Assert.False(counter.edwinCooking.active);
        Assert.True(print.sound.isPlaying);
        // After being stopped, the footprint sound does not restart on the next step, so it plays
        // once.
        print.sound.Stop();
        Step();
        Assert.False(print.sound.isPlaying);

        // Walking into the put-back trigger hides the held rake and shows the rake in its stand.
        MoveTo(player, putBack);
        Assert.False(pickup.rake.active);
        Assert.True(putBack.rake.active);
    }

    [Fact]
    public void BreakfastTalkUnlocksEatingWhichLoadsTheNextNight()
    {
        var talk = Trigger(Engine.Create<foodInteraction>());
        var food = Trigger(Engine.Create<eat>(), 10);
        Hide(food.blackscreenFadeIn, food.pauseBlocker);
        var camera = Camera();
        MoveTo(camera, talk);
        Press(KeyCode.E);
        Assert.Equal("Edwin: Just in time! I cooked some eggs.", talk.dialogue.text);
        // Eating unlocks at about 3 seconds into the breakfast talk, as movement returns.
        RunTo(2.95);
        Assert.True(PlayerMovement.pauseMovement && !foodInteraction.canEat);
        RunTo(3.05);
        Assert.True(foodInteraction.canEat);
        Assert.False(PlayerMovement.pauseMovement);

        MoveTo(camera, food);
        Assert.Equal("Eat breakfast", food.itemText.text);
        Press(KeyCode.E);
        // Eating freezes the player behind a fade and loads scene "04" two seconds later.
        Assert.True(PlayerMovement.pauseMovement && food.blackscreenFadeIn.active && food.pauseBlocker.active);
        LoadsAt(2, "04");
    }

    [Fact]
    public void SecondNightTurnsThePlayerThenTheWindowUnlocksTheBed()
    {
        var night = Engine.Create<presets04>();
        var window = Trigger(Engine.Create<closeWindow>());
        var bed = Trigger(Engine.Create<sleep2>(), 10);
        Hide(night.timeText, night.crosshair);
        var camera = Camera();
        RunTo(2.05);
        Assert.True(night.timeText.active && night.amb.isPlaying);
        // The second night sequences the window opening at 5 seconds and a step sound at 6.
        RunTo(5.05);
        Assert.True(night.openingWindow.isPlaying && !night.step.isPlaying);
        RunTo(6.05);
        Assert.True(night.step.isPlaying);
        RunTo(7.05);
        // By 7 seconds the scene has turned the player to a yaw of about 328.6 degrees while still
        // frozen; control returns at 8.
        Assert.Equal(328.6f, night.player.transform.eulerAngles.y, 1);
        Assert.True(PlayerMovement.pauseMovement);
        RunTo(8.05);
        Assert.False(PlayerMovement.pauseMovement || night.pauseBlocker.active || night.blackscreen.active);
        Assert.True(night.crosshair.active);

        // The ambience is started by hand so that closing the window can be seen to stop it.
        window.amb.Play();
        MoveTo(camera, window);
        Assert.Equal("Close Window", window.itemText.text);
        Press(KeyCode.E);
        Assert.Equal(new[] { "close" }, window.windowAnim.triggers);
        // Closing the window fires the close trigger and unlocks the bed on the same press.
        Assert.True(window.windowClose.isPlaying && closeWindow.canSleep);
        RunTo(0.75);
        Assert.True(window.amb.isPlaying);
        // The ambience stops between 0.75 and 0.85 seconds, and the under-bed sound starts by
        // 1.15.
        RunTo(0.85);
        Assert.False(window.amb.isPlaying || window.underBed.isPlaying);
        RunTo(1.15);
        Assert.True(window.underBed.isPlaying);

        MoveTo(camera, bed);
        Assert.Equal("Sleep", bed.itemText.text);
        Press(KeyCode.E);
        LoadsAt(2, "05");
    }
}
