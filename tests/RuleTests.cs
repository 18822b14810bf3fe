/*
 * Checks that gated interactions refuse to act until their unlocking condition is met. The first
 * fact clears every static gate and the rake counter, then visits each trigger, expecting an empty
 * prompt and no effect from E. The second fact checks that the camera pickup ignores E held before
 * its flag opens, and that releasing E restarts the hold.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void GatesRefuseBeforeTheirFlag()
    {
        smokeInteraction.canSleep = leavingDoctor1.canSign = coffeeDrop.canLook = keyInteraction.canGrab = false;
        sign.canLeave = foodInteraction.canEat = closeWindow.canSleep = keyGrab.canSleep = false;
        rakedCounter.rakedCount = 0;
        var bed = Trigger(Engine.Create<sleep>());
        var paper = Trigger(Engine.Create<sign>(), 10);
        var look = Trigger(Engine.Create<mirror>(), 20);
        var key = Trigger(Engine.Create<keyGrab>(), 30);
        var car = Trigger(Engine.Create<intoCar>(), 40);
        var pile = Trigger(Engine.Create<raking>(), 50);
        var exit = Trigger(Engine.Create<leavingDoctor2>(), 60);
        var food = Trigger(Engine.Create<eat>(), 70);
        var bed2 = Trigger(Engine.Create<sleep2>(), 80);
        var bed3 = Trigger(Engine.Create<sleep3>(), 90);
        // The pile's rake is hidden, so the pile is visited with no rake in hand.
        Hide(car.deadEdwin, pile.rake);
        var camera = Camera();
        var prompts = new (MonoBehaviour gate, TMP_Text prompt)[]
        {
            (bed, bed.itemText), (paper, paper.itemText), (look, look.itemText), (key, key.itemText), (car, car.itemText),
            (exit, exit.itemText), (food, food.itemText), (bed2, bed2.itemText), (bed3, bed3.itemText),
        };
        foreach (var (gate, prompt) in prompts)
        {
            MoveTo(camera, gate);
            Assert.Equal("", prompt.text);
            Press(KeyCode.E);
        }
        Assert.False(bed.triggered || paper.triggered || look.triggered || car.triggered || exit.triggered);
        Assert.False(food.triggered || bed2.triggered || bed3.triggered);
        // The key is still at its placed x of 30, not moved away as a grab moves it.
        Assert.Equal(30, key.transform.position.x);
        Assert.Equal("test", Scene);

        MoveTo(camera, pile);
        Press(KeyCode.E);
        Assert.True(pile.gameObject.active);
        // Without the rake shown, pressing E on a pile leaves it and the counter untouched.
        Assert.Equal(0, rakedCounter.rakedCount);
    }

    [Fact]
    public void CameraPickupNeedsTheFlagAndAnUnbrokenHold()
    {
        presets08.canGrab = false;
        var pickup = Trigger(Engine.Create<cameraGrab>());
        Hide(pickup.cameraObj, pickup.EjfaceHitbox);
        var camera = Camera();
        MoveTo(camera, pickup);
        Assert.Equal("", pickup.itemText.text);
        Input.SetKey(KeyCode.E, true);
        RunTo(3);
        // Holding E for 3 seconds while the flag is closed leaves the hold progress at 0.
        Assert.Equal(0, pickup.csValue);

        presets08.canGrab = true;
        RunTo(4.5);
        Input.SetKey(KeyCode.E, false);
        Step();
        // Releasing E after a 1.5-second hold resets the progress to 0 and hides the circle.
        Assert.Equal(0, pickup.csValue);
        Assert.False(pickup.circle.active);
        Assert.Equal("Camera", pickup.itemText.text);
        Input.SetKey(KeyCode.E, true);
        // A fresh 2-second hold still falls short of the 2.5 seconds the night test needed, so
        // nothing is picked up.
        RunTo(6.5);
        Assert.True(pickup.gameObject.active);
        Assert.False(pickup.cameraObj.active || pickup.EjfaceHitbox.active);
    }
}
