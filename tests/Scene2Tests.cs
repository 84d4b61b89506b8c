/*
 * Plays scene 2, cutting and then buttering the bread, through swipe, tap, drag and wait commands,
 * and checks printed lines, sprite names, alpha values and local positions. SixCuts replays every
 * cut of the loaf; tests run it whole, or skip part of it, to reach the later buttering step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene2Tests : Play
{
    /// <summary>
    /// Repeat yields the same two-command array six times, and SelectMany flattens it into twelve
    /// commands.
    /// </summary>
    static readonly string[] SixCuts = Enumerable.Repeat(new[] { "swipe down", "wait 0.6" }, 6).SelectMany(c => c).ToArray();

    static void At(Vector3 local, string path) =>
        Assert.True(Obj(path).transform.localPosition == local, $"{path} at {Obj(path).transform.localPosition}");

    static float Alpha(string path) => Obj(path).GetComponent<SpriteRenderer>().color.a;

    [Fact]
    public void SixSwipesDownCutTheLoafAndBringInTheButteringButton()
    {
        Start(2);
        var start = Run("wait 0.3");
        Assert.Contains("[sound] timeToCut", start);
        Assert.True(Alpha("HandHintKnife") > 0.9f);

        // Two swipes with no wait between them make one cut, so the loaf advances only to loaf1.
        var first = Run("swipe down", "swipe down", "wait 0.6");
        Assert.Contains("Cutt the Bread", first);
        Assert.Equal("loaf1", Obj("Bread").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Obj("Slice1").activeSelf);
        Assert.False(Obj("SliceHint1").activeSelf);

        // Skip(2) drops the first swipe-and-wait pair, leaving five cuts that take the loaf from
        // loaf1 to loaf6.
        var rest = Run(SixCuts.Skip(2).ToArray());
        Assert.Contains("Slices Compted", rest);
        Assert.Contains("[sound] yeah", rest);
        Assert.Equal("loaf6", Obj("Bread").GetComponent<SpriteRenderer>().sprite.name);
        Assert.DoesNotContain(Enumerable.Range(1, 6), i => Obj("SliceHint" + i).activeSelf);
        Assert.True(Obj("Heart1").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Obj("SwipeDownParent").activeSelf);
        Run("wait 0.5");
        At(new Vector3(6, -3.5f), "BtnButtering");
        At(new Vector3(50, 50, 50), "KnifeParent");
        // Once the loaf is fully cut, a seventh swipe prints no Cutt line.
        Assert.DoesNotContain("Cutt", Run("swipe down", "wait 0.6"));
    }

    [Fact]
    public void SwipesInOtherDirectionsCutNothing()
    {
        Start(2);
        // Up, left and right leave loaf0 and the first hint, so only downward swipes cut.
        var output = Run("wait 0.3", "swipe up", "wait 0.6", "swipe left", "wait 0.6", "swipe right", "wait 0.6");
        Assert.DoesNotContain("Cutt", output);
        Assert.Equal("loaf0", Obj("Bread").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Obj("SliceHint1").activeSelf);
    }

    [Fact]
    public void TheButterKnifeButtersBothSlicesInTurnThenNextLoadsSceneThree()
    {
        Start(2);
        Run(SixCuts);
        // After 2.6 s the button has left to y -8, and the tray, butter knife and Bread1 are at
        // their working spots.
        var click = Run("tap BtnButtering", "wait 2.6");
        Assert.Contains("[sound] click", click);
        At(new Vector3(6, -8), "BtnButtering");
        At(new Vector3(10, 4.09f), "TrayParent");
        At(new Vector3(1.81f, 5.95f), "ButterKnifeParent");
        At(new Vector3(-0.97f, 3.44f), "Bread1");
        Assert.True(Alpha("HandHintBread") > 0.9f);

        var first = Run("drag ButterKnifeParent Bread1 2.5");
        Assert.Contains("[sound] scratch", first);
        Assert.Contains("First Compted", first);
        Assert.True(Alpha("Bread1/Butter") > 0.8f);
        Assert.Equal(0f, Alpha("Bread2/Butter"));
        // Buttering Bread1 moves it to (-2, 5.5) and puts Bread2 where Bread1 was, at (-0.97,
        // 3.44). Bread2's butter stays at alpha 0 until it gets its own drag.
        At(new Vector3(-2, 5.5f), "Bread1");
        At(new Vector3(-0.97f, 3.44f), "Bread2");

        var second = Run("wait 1.2", "drag ButterKnifeParent Bread2 2.5", "wait 0.5");
        Assert.Contains("[sound] yeah", second);
        Assert.True(Alpha("Bread2/Butter") > 0.8f);
        // Buttering the second slice brings BtnNext to (6, -3.5), the spot BtnButtering used, and
        // tapping it loads scene 3.
        At(new Vector3(6, -3.5f), "BtnNext");
        Assert.Contains("[scene] 3 loaded", Run("tap BtnNext"));
    }
}
