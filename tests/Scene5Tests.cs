/*
 * Exercises the scene 5 tools one at a time (tray, dual tool, eggs, spoon, velna, peeler and
 * pipebag) and the supporting parts: oven, progress bar, lights, buttons, kept objects and utility
 * helpers. Tests either replay scripted steps through Run or drive the pointer frame by frame with
 * Hold. Many tests skip earlier stages by sending "InitiateObject" to a tool, which is the message
 * the dual-tool test shows being passed from one stage to the next. At compares world positions
 * with Unity's Vector3 ==, which allows a small tolerance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene5Tests : Play
{
    // Sets the pointer at a world point (left button held or not) for one frame.
    static void Hold(float x, float y, bool left = true)
    {
        // Converts a world point at z 0 to screen space through the main camera, then advances
        // exactly one frame so each call is one sample of pointer input.
        Host.SetPointer(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)), left);
        Host.Frame();
    }

    static T Get<T>(string path) where T : Component => Obj(path).GetComponent<T>();
    /// <summary>
    /// The failure message includes the actual position, to show how far off the object is.
    /// </summary>
    static void At(string path, float x, float y, float z = 0) =>
        Assert.True(new Vector3(x, y, z) == Obj(path).transform.position, path + " at " + Obj(path).transform.position);

    [Fact]
    public void DroppingTheTrayInItsAreaScalesItIntoPlaceAndStartsTheDualTool()
    {
        Start(5);
        // Dropping the tray logs "InArea", sets its scale to 0.8 and enables the dual tool, so
        // this drop opens the next stage.
        Assert.Contains("InArea", Run("drag Tray TrayArea", "wait 0.6"));
        At("Tray", -6.5f, 4.2f);
        Assert.Equal(new Vector3(0.8f, 0.8f, 1), Obj("Tray").transform.localScale);
        Assert.True(Get<DragDual>("Dual").IsDragWork);
    }

    [Fact]
    public void TheDualToolTellsTheEggsAtEachOfItsTwoDrops()
    {
        Start(5);
        // The dual tool has two drop areas. After the first, the eggs are still locked; the second
        // logs InitiateObject and unlocks them.
        Run("drag Tray TrayArea", "wait 0.6", "drag Dual DualArea1", "wait 0.6");
        At("Dual", -6.5f, 2.4f);
        Assert.False(Get<DragForEggs>("Eggs").isDragWork);
        Assert.Contains("InitiateObject", Run("drag Dual DualArea2", "wait 0.6"));
        At("Dual", -8.5f, 2.4f);
        Assert.True(Get<DragForEggs>("Eggs").isDragWork);
    }

    [Fact]
    public void EggsDroppedInTheBowlCrackFillTheBowlLeaveAndBringTheSpoon()
    {
        Start(5);
        // Unlocks the eggs directly, skipping the tray and dual steps.
        Obj("Eggs").SendMessage("InitiateObject");
        Run("drag Eggs EggBowl", "wait 1.1");
        Assert.True(Obj("EggBowl/Egg1").activeSelf);
        // After 3.1 s in total, the cracking has finished: the batter is at full scale, the eggs
        // are parked off stage and the spoon is in place and draggable.
        Run("wait 2");
        Assert.False(Obj("EggBowl/Egg3").activeSelf);
        Assert.Equal(Vector3.one, Obj("EggBowl/Batter").transform.localScale);
        At("Eggs", 50, 50, 50);
        At("Spoon", -8.5f, -2);
        Assert.True(Get<DragForSpoon>("Spoon").IsDragWork);
    }

    [Fact]
    public void StirringWithTheSpoonRunsTheDoughUntilItsClipEndsThenTheVelnaStarts()
    {
        Start(5);
        Obj("Spoon").SendMessage("InitiateObject");
        Run("wait 0.6");
        var animator = Get<Animator>("SpoonBowl/Dough");
        var jelly = Get<_2dxFX_Jelly>("SpoonBowl/Dough");
        // Three frames with movement start the stir, so the animator runs at speed 1 and the jelly
        // effect is on.
        Hold(-8.5f, -2); Hold(-6.5f, -2); Hold(-6.4f, -2);
        Assert.True(animator.speed == 1 && jelly.enabled);
        // One still frame pauses both.
        Hold(-6.4f, -2);
        Assert.True(animator.speed == 0 && !jelly.enabled);
        // Moving at y -4 does not restart them, so where the pointer moves matters as well as
        // whether it moves.
        Hold(-8.5f, -4); Hold(-8.4f, -4);
        Assert.True(animator.speed == 0 && !jelly.enabled);
        // A longer drag over the bowl runs the clip to its end. The dough sprite becomes
        // doughStirred, the spoon is locked and parked, and the velna is unlocked.
        Run("drag Spoon SpoonBowl 2.2", "wait 0.6");
        Assert.Equal("doughStirred", Get<SpriteRenderer>("SpoonBowl/Dough").sprite.name);
        Assert.False(Get<DragForSpoon>("Spoon").IsDragWork);
        At("Spoon", 50, 50, 50);
        Assert.True(Get<DragForVelna>("Velna").isDragWork);
    }

    [Fact]
    public void TheVelnaRunsItsMaterialOnlyWhileThePointerMoves()
    {
        Start(5);
        Obj("Velna").SendMessage("InitiateObject");
        var animator = Get<Animator>("VelnaBowl/VelnaMix");
        // Moving frames set the mix animator to speed 1, and two still frames drop it to 0.
        Hold(-3.5f, -4.3f); Hold(-2.5f, -4.3f); Hold(-1.8f, -4.3f);
        Assert.Equal(1, animator.speed);
        Hold(-1.8f, -4.3f); Hold(-1.8f, -4.3f);
        Assert.Equal(0, animator.speed);
        // After the release, the velna stays where it was dropped.
        Hold(-1.8f, -4.3f, false);
        Run("wait 0.6");
        At("Velna", -1.8f, -4.3f);
    }

    [Fact]
    public void ThePipebagOverTheBowlPlaysItsSoundAndTweenWhichStopOutsideAndOnRelease()
    {
        Start(5);
        Obj("Pipebag").SendMessage("InitiateObject");
        Run("wait 0.6");
        var cream = Obj("Pipebag/Cream").transform;
        var sound = SoundManager.instance.efxSource;
        Hold(2.5f, 3.2f); Hold(3.5f, 3.2f);
        // Alternating between x 4 and 3.9 keeps the pointer moving over the bowl for ten frames,
        // so the cream tween and the squeeze sound both run.
        for (int i = 0; i < 10; i++) Hold(i % 2 == 0 ? 4 : 3.9f, 3.2f);
        Assert.NotEqual(Vector3.one, cream.localScale);
        Assert.Equal("squeeze", sound.clip.name);
        Assert.True(sound.isPlaying);
        // Moving out to x 6 freezes the cream scale and stops the sound; coming back at x 4
        // restarts the sound.
        Hold(6, 3.2f); Hold(6.1f, 3.2f);
        var paused = cream.localScale;
        Hold(6.2f, 3.2f);
        Assert.True(paused == cream.localScale && !sound.isPlaying);
        Hold(4, 3.2f); Hold(3.9f, 3.2f);
        Assert.True(sound.isPlaying);
        // On release, the cream scale stays fixed and the sound stops within 0.2 s.
        Hold(3.9f, 3.2f, false);
        paused = cream.localScale;
        Run("wait 0.2");
        Assert.True(paused == cream.localScale && !sound.isPlaying);
    }

    [Fact]
    public void PeelingLeavesMasksAndEachPeelerHandsOnAfterItsTotal()
    {
        Start(5);
        // A peel drag before BtnPeel is clicked logs no masking, so the peeler only works once
        // armed.
        Assert.DoesNotContain("Masking", Run("drag Peel -2.6,0.4 0.5"));
        Run("click BtnPeel");
        Assert.Contains("Masking Complted", Run("drag Peel -2.6,0.4 0.5", "wait 0.6"));
        Assert.True(Obj("PeelMasks").transform.childCount >= 20);
        At("PeelBag", -1.5f, 0);
        Assert.False(Get<DragForPipebag>("Pipebag").IsDragWork);
        // The second peeler's total unlocks the pipebag, which moves to (2.5, 3.2).
        Assert.Contains("Masking Complted", Run("drag PeelBag -2.5,0.5 0.2", "wait 0.6"));
        Assert.True(Get<DragForPipebag>("Pipebag").IsDragWork);
        At("Pipebag", 2.5f, 3.2f);
    }

    [Fact]
    public void TheLeftButtonPaintsThePictureVisibleAndTheRightButtonClearsIt()
    {
        Start(5);
        // Counts the pixels in the picture's current texture whose alpha is above 0.
        int Shown() => Get<SpriteRenderer>("Picture").sprite.texture.GetPixels().Count(c => c.a > 0);
        Run("wait 0.1");
        Assert.Equal(0, Shown());
        var first = Get<SpriteRenderer>("Picture").sprite;
        Run("tap Picture");
        // A tap paints 1500 to 2500 pixels and replaces the sprite. Unity's bool test is false for
        // destroyed objects, so the old sprite and its texture must both be destroyed.
        Assert.InRange(Shown(), 1500, 2500);
        Assert.False(first || first.texture);
        Hold(0, 0, false);
        // A pointer frame with the third argument true clears the picture back to zero visible
        // pixels.
        Host.SetPointer(Camera.main.WorldToScreenPoint(Vector3.zero), false, true);
        Host.Frame();
        Assert.Equal(0, Shown());
    }

    [Fact]
    public void TheOvenOpensOnceUntilRearmedAndTheKnobEyesAndFollowerTurnToThePointer()
    {
        Start(5);
        var output = Run("tap Oven", "wait 0.6");
        // The first tap plays the click and logs the null-event line, moves the door and hides the
        // hint. A second tap does nothing until Instantiate rearms the oven.
        Assert.Contains("[sound] click\nOpen Door Event is NULL", output);
        At("OvenDoor", 7.5f, 1.9f, 0.1f);
        Assert.Equal(0, Get<SpriteRenderer>("OvenHint").color.a);
        Assert.DoesNotContain("Open Door", Run("tap Oven", "wait 0.3"));
        Run("tap OvenDoor", "wait 0.6");
        At("OvenDoor", 7.5f, 3.3f, 0.1f);
        Get<OvenManager>("Oven").Instantiate();
        Assert.Contains("Open Door Event is NULL", Run("wait 0.3", "tap Oven"));

        Run("click BtnFollow");
        Hold(7.5f, 2.4f, false);
        // With the follower on, the logged position and the Follower itself reach the pointer
        // within 2 s. The knob and eyes turn toward it within these angle windows.
        Assert.Contains("(7.50, 2.40, -10.00)", Run("wait 2"));
        Assert.True(new Vector3(7.5f, 2.4f, 0) == Obj("Follower").transform.position);
        Assert.InRange(Obj("OvenKnob").transform.eulerAngles.z, 301, 311);
        Assert.InRange(Obj("Eyes").transform.eulerAngles.z, 245, 255);
    }

    [Fact]
    public void TheProgressBarFillsLightsItsStarsCallsBackAndResets()
    {
        Start(5);
        Run("tap Oven", "wait 0.1");
        var bar = Get<SpriteRenderer>("ProgressBar/Bar");
        float Star(int i) => Get<SpriteRenderer>($"ProgressBar/Star ({i})").color.a;
        Assert.Equal(0, bar.size.x);
        // After 2 s only the first star is lit. After 5.2 s the bar is 4 wide, all stars are lit,
        // "Completed" is logged and the oven collider is enabled again.
        Run("click BtnBake", "wait 2");
        Assert.True(Star(1) == 1 && Star(2) < 1);
        Assert.Contains("Completed", Run("wait 3.2"));
        Assert.True(bar.size.x == 4 && Star(2) == 1 && Star(3) == 1);
        Assert.True(Get<BoxCollider2D>("Oven").enabled);
        Run("click BtnResetBar");
        Assert.Equal(0, bar.size.x);
        // Resetting empties the bar and sets the stars back to alpha 100/255.
        Assert.Equal(100f / 255f, Star(3), 3);
    }

    [Fact]
    public void TheBlueLightFlickersForFiveSecondsAndTheRedLightOnItsTimer()
    {
        Start(5);
        var blue = Get<Light>("BlueLight");
        var red = Get<Light>("RedLight");
        HashSet<float> seenBlue = new HashSet<float>(), seenRed = new HashSet<float>();
        // Over 60 frames, each light shows 6 to 12 distinct intensities, so each changes every few
        // frames rather than every frame.
        for (int i = 0; i < 60; i++) { Host.Frame(); seenBlue.Add(blue.intensity); seenRed.Add(red.intensity); }
        Assert.InRange(seenBlue.Count, 6, 12);
        Assert.InRange(seenRed.Count, 6, 12);
        Run("wait 4.5");
        // By about five seconds the flicker component is gone. Blue intensity then stays fixed
        // while the red light keeps changing.
        Assert.Null(Get<BlueLightFlicker>("BlueLight"));
        float last = blue.intensity, lastRed = red.intensity;
        Run("wait 1");
        Assert.Equal(last, blue.intensity);
        Assert.NotEqual(lastRed, red.intensity);
    }

    [Fact]
    public void AKeptObjectOutlivesASceneLoad()
    {
        Start(5);
        Run("tap Keeper", "wait 0.3");
        // Dragging Both loads scene 0; Keeper, tapped beforehand, survives the load and Both does
        // not.
        Assert.Contains("[scene] 0 loaded", Run("drag Both Both 0.3", "wait 0.1"));
        Assert.NotNull(GameObject.Find("Keeper"));
        Assert.Null(GameObject.Find("Both"));
    }

    [Fact]
    public void AButtonSendsItsDownActionOnPressItsUpActionOnReleaseAndDropsQuickTaps()
    {
        Start(5);
        // One tap fires both the down action (opening a url) and the up action (loading scene 0).
        var output = Run("tap Both", "wait 0.1");
        Assert.Contains("[url]", output);
        Assert.Contains("[scene] 0 loaded", output);
        // Two taps in one Run produce only one url line, and a tap after a 0.3 s wait opens it
        // again.
        output = Run("wait 0.3", "tap BtnRate", "tap BtnRate");
        Assert.Single(output.Split('\n'), l => l.StartsWith("[url]"));
        Assert.Contains("[url]", Run("wait 0.3", "tap BtnRate"));
    }

    [Fact]
    public void UtilitiesScaleAndPlaceAndTheSharedManagerIsFoundOrMade()
    {
        // Scene 0 ends up with a manager named ExampleManager, while in scene 5 the shared manager
        // is the scene's own Manager.
        Start(0);
        Assert.Equal("ExampleManager", ExampleManager.sharedManager.gameObject.name);
        Start(5);
        Assert.Same(Get<ExampleManager>("Manager"), ExampleManager.sharedManager);
        // Each component is divided by the factor: (1, 2, 0) with factor 4 gives (0.25, 0.5, 0).
        Assert.Equal(new Vector3(0.25f, 0.5f, 0), MyUtilities.GetScalingFactor(4, new Vector3(1, 2, 0)));
        var p = MyUtilities.GetRandomPosition(-1, 1, 2, 3);
        Assert.True(p.x >= -1 && p.x <= 1 && p.y >= 2 && p.y <= 3 && p.z == 0);
    }

    [Fact]
    public void MissedDropsSendTheToolsBack()
    {
        Start(5);
        // A missed tray drop returns the tray to its start. Within 20 frames its scale goes above
        // 1.01, which shows a pulse.
        Run("drag Tray -5,0", "wait 0.6");
        At("Tray", -8.5f, 4.2f);
        Assert.Contains(Enumerable.Range(0, 20).Select(_ => { Host.Frame(); return Obj("Tray").transform.localScale.x; }), s => s > 1.01f);
        Obj("Dual").SendMessage("InitiateObject");
        Run("drag Dual -5,0", "wait 0.6");
        At("Dual", -8.5f, 2.4f);
        // After the dual tool reaches its first area, a miss returns it to that area's spot (-6.5,
        // 2.4), not to its start.
        Run("drag Dual DualArea1", "wait 0.6", "drag Dual -5,0", "wait 0.6");
        At("Dual", -6.5f, 2.4f);
        Obj("Eggs").SendMessage("InitiateObject");
        Run("drag Eggs -5,0", "wait 0.6");
        At("Eggs", -8.5f, 0.6f);
        Obj("Velna").SendMessage("InitiateObject");
        Run("drag Velna -3,-2", "wait 0.6");
        At("Velna", -3.5f, -4.3f);
    }
}
