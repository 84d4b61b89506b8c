/*
 * Plays scene 3, toasting the slices, adding toppings and plating the sandwich, by dragging,
 * tapping and waiting. It checks sounds, sprites, particles, the background audio source and local
 * positions. Toast replays the first slice's toasting and Toppings the four Mermaid bowls, so
 * later tests can start from those steps. With no category set, the Mermaid toppings and bowls
 * appear; one test sets Black before Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Scene3Tests : Play
{
    static readonly string[] Toast = { "drag Bread1 PanParent", "wait 1", "tap StoveParent", "wait 1", "tap SpoonParent", "wait 3" };
    /// <summary>
    /// Expands to four pairs, each dragging MermaidBowl1 to MermaidBowl4 onto Bread1 and then
    /// waiting 3 s.
    /// </summary>
    static readonly string[] Toppings = Enumerable.Range(1, 4).SelectMany(i => new[] { $"drag MermaidBowl{i} Bread1", "wait 3" }).ToArray();

    static SpriteRenderer Look(string path) => Obj(path).GetComponent<SpriteRenderer>();
    static bool Playing(string path) => Obj(path).GetComponent<ParticleSystem>().isPlaying;
    /// <summary>
    /// The SoundManager's background source, which must loop once the stove is tapped.
    /// </summary>
    static AudioSource Background => SoundManager.instance.efxBackgrondSource;

    [Fact]
    public void StartShowsTheThemeToppingsAndBowlsTheBreadHintAndPlaysTimeToCook()
    {
        Start(3);
        var output = Run("wait 0.5");
        Assert.Contains("[sound] timeToCook", output);
        Assert.Equal("mermaid3", Look("Topping3").sprite.name);
        Assert.True(Obj("MermaidBowlParent").activeSelf);
        Assert.False(Obj("BlackBowlParent").activeSelf);
        Assert.Equal(1f, Look("HandHintBread").color.a);
    }

    [Fact]
    public void ToastingTheFirstSliceSmokesTheStoveFlipsTheBreadAndBringsTheFirstBowl()
    {
        Start(3);
        Run("drag Bread1 PanParent", "wait 1");
        // With Bread1 on the pan, the stove's collider is enabled and its hint is fully shown, so
        // the stove can be tapped.
        Assert.True(Obj("StoveParent").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(1f, Look("HandHintStove").color.a);

        var output = Run("tap StoveParent", "wait 1");
        Assert.Contains("[sound] cooker", output);
        Assert.True(Background.loop);
        Assert.True(Playing("StoveParent/WhiteSmoke") && Playing("StoveParent/StoveParticles"));
        Assert.True(Obj("SpoonParent").transform.localPosition == new Vector3(1.5f, 8.2f, 0));

        Run("tap SpoonParent", "wait 3");
        // After the spoon tap and 3 s, Bread1 has lost its Butter child, stands at world (0.13, 0,
        // 0), and the first bowl has come to (3, 0, 0).
        Assert.Null(Obj("Bread1/Butter"));
        Assert.True(Obj("Bread1").transform.position == new Vector3(0.13f, 0, 0));
        Assert.True(Obj("MermaidBowl1").transform.localPosition == new Vector3(3, 0, 0));
    }

    [Fact]
    public void EachMermaidBowlPoursItsToppingAndTheFourthBringsBread2AndThePlate()
    {
        Start(3);
        Run(Toast);
        for (int i = 1; i <= 4; i++)
        {
            // Each topping starts below scale 0.2 and grows to 1 once its bowl is dragged. Only
            // the fourth prints Next Slice In, and each earlier one brings in the next bowl.
            Assert.True(Obj("Topping" + i).transform.localScale.x < 0.2f);
            var output = Run($"drag MermaidBowl{i} Bread1", "wait 3");
            Assert.Equal(1f, Obj("Topping" + i).transform.localScale.x, 3);
            Assert.Equal(i == 4, output.Contains("Next Slice In"));
            if (i < 4) Assert.True(Obj("MermaidBowl" + (i + 1)).transform.localPosition == new Vector3(3, 0, 0));
        }
        Assert.True(Obj("Bread2").transform.localPosition == new Vector3(-1.5f, 8.3f, 0));
        Assert.True(Obj("PlateParent").transform.localPosition == new Vector3(-1.49f, 8.19f, 0));
    }

    [Fact]
    public void BlackHasOneBowlWhoseToppingBringsBread2()
    {
        // Setting Black before Start gives a scene with a single bowl, whose topping alone brings
        // in Bread2.
        GameManager.Instance.catagory = GameManager.Catagory.Black;
        Start(3);
        Run(Toast);
        Assert.Equal("black1", Look("Topping1").sprite.name);
        var output = Run("drag BlackBowl1 Bread1", "wait 3");
        Assert.Contains("Next Slice In", output);
        Assert.Equal(1f, Obj("Topping1").transform.localScale.x, 3);
        Assert.True(Obj("Bread2").transform.localPosition == new Vector3(-1.5f, 8.3f, 0));
    }

    [Fact]
    public void ToastingTheSandwichAndPlatingItPlaysTheRaysAndBtnNextLeadsToSceneFour()
    {
        Start(3);
        Run(Toast);
        Run(Toppings);
        Run("drag Bread2 PanParent", "wait 3");
        // Fill's x is read mid-toast, 3 s after the drag, and must lie between -2 and 1.7 while
        // the bar sits at y 4.5.
        var fill = Obj("ProgressBar/Fill").transform.localPosition.x;
        Assert.Equal(4.5f, Obj("ProgressBar").transform.localPosition.y, 3);
        Assert.InRange(fill, -2f, 1.7f);
        Run("wait 3.5");
        Assert.True(Obj("SpoonParent1").transform.localPosition == new Vector3(1.5f, 8.2f, 0));

        // 9 s after the second spoon tap, both slices are baked, Bread2 has lost its butter, and
        // the smoke and background sound have stopped.
        Run("tap SpoonParent1", "wait 9");
        Assert.Equal("breadBaked", Look("Bread1").sprite.name);
        Assert.Equal("breadBaked", Look("Bread2").sprite.name);
        Assert.Null(Obj("Bread2/Butter"));
        Assert.False(Playing("StoveParent/WhiteSmoke") || Background.isPlaying);
        Assert.True(Obj("PlateParent").transform.localPosition == new Vector3(-1.49f, 8.19f, 0));

        var output = Run("drag BreadRotateParent PlateParent", "wait 1");
        Assert.Contains("[sound] yourSandwichReady", output);
        var rays = Obj("Rays").transform;
        // The rays' z angle is read before a 0.5 s wait and must differ after it, so the rays are
        // turning.
        var angle = rays.localRotation.eulerAngles.z;
        Run("wait 0.5");
        Assert.True(Obj("Rays").activeSelf && rays.localRotation.eulerAngles.z != angle);
        Assert.True(Obj("BtnNext").transform.localPosition == new Vector3(7, -4, 0));

        // Next shows an interstitial and loads scene 4 within 2 s.
        output = Run("tap BtnNext", "wait 2");
        Assert.Contains("[ad] interstitial", output);
        Assert.Contains("[scene] 4 loaded", output);
    }
}
