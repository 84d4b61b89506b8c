/*
 * Drives scene 4 through scripted input with the Play base class's Start, Run and Obj helpers,
 * then checks object state and the text output that Run returns. Each test loads the scene fresh
 * and replays steps in order: choose a topping, bring in the knife, swipe to cut, drag the halves,
 * tap to bite, and press the camera button. CutPlay and EatPlay hold the shared step scripts, so
 * later tests can reach the eating and ending stages without repeating those steps. Some tests set
 * GameManager.Instance fields before Start so the values are in place when the scene loads.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Scene4Tests : Play
{
    /// <summary>
    /// Picks topping 7, brings in the knife and swipes down, then waits 2.6 s so the cut has
    /// finished before any test that uses this as a prefix carries on.
    /// </summary>
    static readonly string[] CutPlay = { "wait 0.1", "click tp7", "wait 0.6", "tap BtnKnife", "wait 0.6", "swipe down", "wait 2.6" };

    /// <summary>
    /// Taps four distinct points on EatingParent. The eating test shows that the fourth new bite
    /// brings in the ending panel, so this script leaves the scene at the ending stage.
    /// </summary>
    static readonly string[] EatPlay = { "tap BtnEating", "wait 0.6", "tap EatingParent 0.1,0", "tap EatingParent 0.2,0", "tap EatingParent 0.3,0", "tap EatingParent 0.4,0", "wait 0.6" };

    /// <summary>
    /// Finds the topping renderer on one half; for example, Top("Left") looks up
    /// BreadMermaid/BreadLeft/LeftTop.
    /// </summary>
    static SpriteRenderer Top(string side) => Obj($"BreadMermaid/Bread{side}/{side}Top").GetComponent<SpriteRenderer>();

    [Theory]
    [InlineData(GameManager.Catagory.Unicorn)]
    [InlineData(GameManager.Catagory.Mermaid)]
    [InlineData(GameManager.Catagory.Black)]
    [InlineData(GameManager.Catagory.Rainbow)]
    public void OnlyTheChosenThemesLoafShowsAtStart(GameManager.Catagory theme)
    {
        // The theme must be set before Start(4), because the loaf is chosen when the scene loads.
        GameManager.Instance.catagory = theme;
        Start(4);
        Run("wait 0.1");
        // Exactly one loaf stays active, the one whose name equals theme.ToString(); for example,
        // Mermaid leaves only BreadParents/BreadMermaid active.
        foreach (var loaf in new[] { "Unicorn", "Mermaid", "Black", "Rainbow" })
            Assert.Equal(loaf == theme.ToString(), Obj("BreadParents/Bread" + loaf).activeSelf);
    }

    [Fact]
    public void ToppingButtonPutsItsToppingOnBothHalvesAndBringsInTheKnifeButton()
    {
        Start(4);
        Run("wait 0.1", "click tp7", "wait 0.6");
        Assert.Equal("toppingLeft7", Top("Left").sprite.name);
        Assert.Equal("toppingRight7", Top("Right").sprite.name);
        // An x of 7 is where the knife button rests after its 0.6 s slide in, compared to two
        // decimal places.
        Assert.Equal(7f, Obj("BtnKnife").transform.localPosition.x, 2);
    }

    [Fact]
    public void ToppingButtonOutsideOneToTwelveLeavesTheHalvesEmptyButStillBringsInTheKnifeButton()
    {
        Start(4);
        // Renaming the button's sprite to tp13 makes it read as number 13, outside 1 to 12. The
        // test expects no error line, no topping sprites, and the knife button still coming in.
        Obj("tp12").GetComponent<Image>().sprite = Build.Blank("tp13");
        var output = Run("wait 0.1", "click tp12", "wait 0.6");
        Assert.DoesNotContain("[error]", output);
        Assert.Null(Top("Left").sprite);
        Assert.Null(Top("Right").sprite);
        Assert.Equal(7f, Obj("BtnKnife").transform.localPosition.x, 2);
    }

    [Fact]
    public void KnifeSwipeDownCutsOncePartsTheHalvesAndLetsThemDragWithinTheirLimits()
    {
        Start(4);
        Run("wait 0.1", "click tp7", "wait 0.6", "tap BtnKnife", "wait 0.6");
        // Tapping the knife moves both bars down to y -700 and shows the knife, the cut line and a
        // fully opaque hand hint.
        Assert.Equal(-700f, Obj("ColorHorizontalBar").transform.localPosition.y, 1);
        Assert.Equal(-700f, Obj("BGHorizontalBar").transform.localPosition.y, 1);
        Assert.True(Obj("KnifeParent").activeSelf);
        Assert.True(Obj("BreadMermaid/Line").activeSelf);
        Assert.Equal(1f, Obj("HandHintKnife").GetComponent<SpriteRenderer>().color.a, 2);

        // The expected text is spelled as the game logs it.
        Assert.Contains("Cutt the Bread", Run("swipe down", "wait 2.6"));
        // After the cut, the knife is parked at (50, 50, 0) and the cut line is hidden.
        Assert.Equal(new Vector3(50, 50, 0), Obj("KnifeParent").transform.localPosition);
        Assert.False(Obj("BreadMermaid/Line").activeSelf);
        Assert.Equal(-0.72f, Obj("BreadMermaid/BreadLeft").transform.position.x, 2);
        Assert.Equal(1f, Obj("BreadMermaid/BreadRight").transform.position.x, 2);
        Assert.Equal(7f, Obj("BtnEating").transform.localPosition.x, 2);
        Assert.True(Obj("BreadHint").activeSelf);

        // The drags ask for y 3 and -3, but the halves stop at y 0.25 and -0.3. The left half also
        // keeps x -0.72, so each half only moves within its limits.
        Run("drag BreadMermaid/BreadLeft 0,3", "drag BreadMermaid/BreadRight 1,-3");
        Assert.Equal(new Vector3(-0.72f, 0.25f, 0), Obj("BreadMermaid/BreadLeft").transform.position);
        Assert.Equal(new Vector3(1f, -0.3f, 0), Obj("BreadMermaid/BreadRight").transform.position);
        Assert.False(Obj("BreadHint").activeSelf);
        // A second swipe logs nothing, so the bread is cut only once.
        Assert.DoesNotContain("Cutt", Run("swipe down", "wait 0.5"));
    }

    [Fact]
    public void EachTapAtANewPointBitesUntilTheEndingPanelComesIn()
    {
        Start(4);
        Run(CutPlay);
        var output = Run("tap BtnEating", "wait 0.6");
        Assert.Contains("[ad] unity video", output);
        Assert.True(Obj("TapToEat").activeSelf);
        Assert.False(Obj("BreadMermaid/Materials").activeSelf);
        Assert.True(Obj("BreadMermaid/MaterialsEatable").activeSelf);
        Assert.False(Obj("BreadMermaid/BreadLeft").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(SpriteMaskInteraction.VisibleOutsideMask, Top("Left").maskInteraction);

        // The repeated tap at 0.1,0 adds no bite, so four taps give three children, and the ending
        // panel stays at y 12.
        output = Run("tap EatingParent 0.1,0", "tap EatingParent 0.1,0", "tap EatingParent 0.2,0", "tap EatingParent 0.3,0", "wait 0.6");
        Assert.Equal(3, Obj("EatingParent").transform.childCount);
        Assert.DoesNotContain("[sound] yeah", output);
        Assert.Equal(12f, Obj("EndingPanel").transform.localPosition.y, 2);

        // The fourth distinct point completes the masking, plays the sound and brings the panel to
        // y 0.
        output = Run("tap EatingParent 0.4,0", "wait 0.6");
        Assert.Contains("Masking Complted", output);
        Assert.Contains("[sound] yeah", output);
        Assert.Equal(4, Obj("EatingParent").transform.childCount);
        Assert.Equal(0f, Obj("EndingPanel").transform.localPosition.y, 2);
        Assert.False(Obj("TapToEat").activeSelf);
        // A scale other than one shows that both buttons are animating.
        Assert.NotEqual(Vector3.one, Obj("BtnCamera").transform.localScale);
        Assert.NotEqual(Vector3.one, Obj("BtnHome").transform.localScale);
    }

    [Fact]
    public void CameraButtonHidesItselfWritesAScreenSizedPngAndLoadsSceneOne()
    {
        // The old file is deleted first, so the existence poll below cannot find a screenshot left
        // from an earlier run.
        var path = Application.persistentDataPath + "/DrukaloScreenshot_.png";
        File.Delete(path);
        Start(4);
        Run(CutPlay);
        Run(EatPlay);
        Run("tap BtnCamera");
        Assert.False(Obj("BtnCamera").activeSelf);
        Assert.False(Obj("BtnHome").activeSelf);
        Assert.False(Obj("HandHints").activeSelf);

        // Scene 1 must finish loading within one second of the tap.
        Assert.Contains("[scene] 1 loaded", Run("wait 1"));
        // The file is polled every 20 ms for up to 3 s, then given 100 ms more so the write can
        // finish before reading.
        var clock = Stopwatch.StartNew();
        while (!File.Exists(path) && clock.ElapsedMilliseconds < 3000) System.Threading.Thread.Sleep(20);
        System.Threading.Thread.Sleep(100);
        var png = File.ReadAllBytes(path);
        // Checks the fixed signature bytes at the start of a PNG and the IHDR chunk name at offset
        // 12.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
        Assert.Equal("IHDR", System.Text.Encoding.ASCII.GetString(png, 12, 4));
        // In a PNG, width and height are stored big-endian at offsets 16 and 20 and must match the
        // screen size.
        Assert.Equal(Screen.width, BigEndian(png, 16));
        Assert.Equal(Screen.height, BigEndian(png, 20));
    }

    [Fact]
    public void TheRoundTheCameraButtonStartsIsResetSoItsBottlesBringTheSpoon()
    {
        // Starts from a Mermaid round at turn 2. After the camera button returns to scene 1,
        // completing both bottles must log "Bottle Completd", which shows the round was reset.
        GameManager.Instance.catagory = GameManager.Catagory.Mermaid;
        GameManager.Instance.bowlTurnMermaid = 2;
        Start(4);
        Run(CutPlay);
        Run(EatPlay);
        Assert.Contains("[scene] 1 loaded", Run("tap BtnCamera", "wait 1"));
        Run("wait 1", "tap Mermaid", "wait 4", "drag GraterMermaid/Cheese GraterMermaid 9", "wait 0.6");
        Assert.Contains("Bottle Completd", Run("drag Bottle1 Bowl1", "wait 1.1", "drag Bottle2 Bowl2", "wait 1.1"));
    }

    /// <summary>
    /// Reads four bytes as one big-endian int; for example, bytes 0, 0, 2, 128 give 640.
    /// </summary>
    static int BigEndian(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
}
