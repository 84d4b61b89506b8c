// Scene 1, mixing: jobs 8–11, leaving through the loading screen, and a second round after Home.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Scene1Tests : Play
{
    /// <summary>
    /// Taps the theme between a 1 s and a 4 s wait and returns everything printed over that span.
    /// </summary>
    string Choose(string theme) => Run("wait 1", "tap " + theme, "wait 4");
    /// <summary>
    /// Drags the Cheese child of Grater{theme} onto the grater itself, passing 9 as the drag
    /// command's third argument, then waits 0.6 s.
    /// </summary>
    string Grate(string theme) => Run($"drag Grater{theme}/Cheese Grater{theme} 9", "wait 0.6");
    /// <summary>
    /// Gives to - from + 1 drag-and-wait pairs. Pour(1, 3) drags Bottle1 to Bowl1, Bottle2 to Bowl2
    /// and Bottle3 to Bowl3, with a 1.1 s wait after each. to = from - 1 gives no commands, and a
    /// smaller to makes Enumerable.Range throw.
    /// </summary>
    string Pour(int from, int to) =>
        Run(Enumerable.Range(from, to - from + 1).SelectMany(i => new[] { $"drag Bottle{i} Bowl{i}", "wait 1.1" }).ToArray());

    /// <summary>
    /// Counts only lines equal to line, allowing a trailing carriage return, so the text inside a
    /// longer line is not counted. Regex.Escape keeps characters such as dots literal.
    /// </summary>
    static int Count(string output, string line) => Regex.Matches(output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

    [Fact]
    public void ChoosingAThemeSendsTheOthersUpAndBringsInItsBowlsAndGrater()
    {
        Start(1);
        var output = Choose("Rainbow");
        Assert.Contains("[sound] rainbow", output);
        foreach (var theme in new[] { "Unicorn", "Rainbow", "Mermaid", "Black" })
            Assert.Equal(20f, Obj("SelectionPanel/" + theme).transform.localPosition.y, 2);
        Assert.True(Obj("SelectionPanel/Rainbow").transform.localScale == new Vector3(2, 2, 2));
        Assert.True(Obj("RainbowBowls").activeSelf);
        Assert.False(Obj("MermiadBowls").activeSelf);
        Assert.True(Obj("GraterRainbow").transform.localPosition == new Vector3(-0.95f, 7.59f, 0));
        Assert.Equal(GameManager.Catagory.Rainbow, GameManager.Instance.catagory);
        Assert.DoesNotContain("[error]", output);
    }

    [Theory]
    [InlineData("Rainbow", "RainbowBowls", 4)]
    [InlineData("Mermaid", "MermiadBowls", 2)]
    public void RubbingTheCheeseFillsEveryBowlUnderTheGraterThenShowsTheBottles(string theme, string bowls, int count)
    {
        Start(1);
        Choose(theme);
        Assert.False(Obj(theme + "Bottles").activeSelf);
        var grater = Obj("Grater" + theme).transform.position;
        // Invariant formatting writes the coordinates with a dot as the decimal separator under
        // any culture. This drag starts 0.5 to the right of the grater instead of on its Cheese
        // child, and 0.1 s later the particles must not be playing.
        Run(FormattableString.Invariant($"drag {grater.x + 0.5f},{grater.y} 0,-9"), "wait 0.1");
        Assert.False(Obj($"Grater{theme}/CheeseParticles").GetComponent<ParticleSystem>().isPlaying);
        var output = Grate(theme);
        // Rainbow has four bowls and Mermaid two. Each bowl gives one nice sound and a Material
        // scaled past 0.8 in x.
        Assert.Equal(count, Regex.Matches(output, @"\[sound\] nice").Count);
        for (int i = 1; i <= count; i++)
            Assert.True(Obj($"{bowls}/Bowl{i}/Material").transform.localScale.x > 0.8f);
        Assert.Contains("All Cheese Material Completd", output);
        Assert.True(Obj($"Grater{theme}").transform.localPosition == new Vector3(50, 50, 50));
        Assert.True(Obj(theme + "Bottles").activeSelf);
        Assert.DoesNotContain("[error]", output);
    }

    [Theory]
    [InlineData("Rainbow", 4)]
    [InlineData("Mermaid", 2)]
    public void PouringTheLastBottleOnTheBowlsBringsInTheSpoon(string theme, int count)
    {
        Start(1);
        Choose(theme);
        Grate(theme);
        var spoon = Obj($"Spoon{theme}Parent").transform;
        // Every bottle but the last prints InArea once, counted as whole lines, with no
        // completion. For Mermaid, count 2 means Pour(1, 1) and then Pour(2, 2). Only the last
        // bottle brings yeah, Bottle Completd and the spoon at (-1.76, 6.38, 0).
        var output = Pour(1, count - 1);
        Assert.Equal(count - 1, Count(output, "InArea"));
        Assert.DoesNotContain("Bottle Completd", output);
        output = Pour(count, count);
        Assert.Contains("[sound] yeah", output);
        Assert.Contains("Bottle Completd", output);
        Assert.True(spoon.localPosition == new Vector3(-1.76f, 6.38f, 0));
        Assert.DoesNotContain("[error]", output);
    }

    [Fact]
    public void StirringEachBowlWithTheSpoonMixesItAndBringsInNext()
    {
        Start(1);
        Choose("Rainbow");
        Grate("Rainbow");
        Pour(1, 4);
        // The spoon stirs bowl 4 before bowl 3, so completion is checked for an order other than 1
        // to 4.
        var output = Run("drag SpoonRainbowParent Bowl1 4", "drag SpoonRainbowParent Bowl2 4",
            "drag SpoonRainbowParent Bowl4 4", "drag SpoonRainbowParent Bowl3 4", "wait 0.6");
        Assert.Equal(4, Regex.Matches(output, @"\[sound\] nice").Count);
        for (int i = 1; i <= 4; i++)
        {
            // A mixed bowl shows AfterMaterial above 0.95 alpha and Material below 0.1.
            Assert.True(Obj($"RainbowBowls/Bowl{i}/AfterMaterial").GetComponent<SpriteRenderer>().color.a > 0.95f);
            Assert.True(Obj($"RainbowBowls/Bowl{i}/Material").GetComponent<SpriteRenderer>().color.a < 0.1f);
        }
        Assert.Contains("All After Material Completd", output);
        var spoon = Obj("SpoonRainbowParent");
        // After the last bowl, the spoon is no longer draggable and sits at local (50, 50, 50).
        Assert.False(spoon.GetComponent<SimpleDrag>().IsDragWork);
        Assert.True(spoon.transform.localPosition == new Vector3(50, 50, 50));
        Assert.True(Obj("BtnNext").transform.localPosition == new Vector3(7.5f, -4, 0));
        Assert.DoesNotContain("[error]", output);
    }

    [Fact]
    public void NextLeavesThroughTheLoadingScreenAndInterstitialToSceneTwo()
    {
        Start(1);
        // Bringing BtnNext in directly skips choosing, grating, pouring and stirring.
        Obj("BtnNext").GetComponent<BtnInOutManager>().BtnInn(); // as the last stirred bowl does
        var output = Run("wait 1", "tap BtnNext", "wait 0.6");
        Assert.Contains("[sound] click", output);
        Assert.Contains("[ad] interstitial", output);
        // 0.6 s after the tap, the loading canvas is opaque and the interstitial has shown, but
        // scene 2 is not loaded yet. It loads within a further 1.2 s.
        Assert.Equal(1f, GameObject.Find("LoadingCanvas(Clone)").GetComponent<UnityEngine.UI.Image>().color.a, 2);
        Assert.DoesNotContain("[scene] 2", output);
        output = Run("wait 1.2");
        Assert.Contains("[scene] 2 loaded", output);
        Assert.DoesNotContain("[error]", output);
    }

    [Fact]
    public void ASecondRoundAfterHomeBringsTheSpoonAgain()
    {
        Start(1);
        Choose("Rainbow");
        Grate("Rainbow");
        Assert.Contains("Bottle Completd", Pour(1, 4));
        // Home reaches scene 0 within 2 s, and Play there reloads scene 1. The second round must
        // again reach Bottle Completd and put the spoon where the first round did.
        Assert.Contains("[scene] 0 loaded", Run("tap BtnHome", "wait 2"));
        Assert.Contains("[scene] 1 loaded", Run("wait 0.5", "tap BtnPlay"));
        Choose("Rainbow");
        Grate("Rainbow");
        var output = Pour(1, 4);
        Assert.Contains("Bottle Completd", output);
        Assert.True(Obj("SpoonRainbowParent").transform.localPosition == new Vector3(-1.76f, 6.38f, 0));
        Assert.DoesNotContain("[error]", output);
    }
}
