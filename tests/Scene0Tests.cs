/*
 * Drives the title menu of scene 0 through the Play helper's Start and Run commands and checks the
 * printed lines, positions and shared state that its buttons, the Escape key and the SoundManager
 * leave behind. Each test starts scene 0 anew, then taps, clicks, presses keys or waits, and
 * asserts on the text Run returned since its previous call.
 */
using UnityEngine;
using Xunit;

public class Scene0Tests : Play
{
    [Fact]
    public void StartShowsAdsBringsTitleAndButtonBackSizesCameraAndTurnsMultitouchOff()
    {
        Start(0);
        var output = Run("wait 0.1");
        Assert.Contains("[ad] banner", output);
        Assert.Contains("[ad] chartboost", output);
        // At 0.1 s the title is still at x -1000 and the button at y -51; after 2.5 s more, both
        // have reached 0 and -1.
        Assert.Equal(-1000f, ((RectTransform)Obj("Title").transform).anchoredPosition.x, 1);
        Assert.Equal(-51f, Obj("BtnPlay").transform.localPosition.y, 1);
        Run("wait 2.5");
        Assert.Equal(0f, ((RectTransform)Obj("Title").transform).anchoredPosition.x, 2);
        Assert.Equal(-1f, Obj("BtnPlay").transform.localPosition.y, 2);
        Assert.Equal(5.4f, Camera.main.orthographicSize, 3);
        Assert.False(Input.multiTouchEnabled);
    }

    [Fact]
    public void ClickingTheTitlePlaysTheTitleSound()
    {
        Start(0);
        Assert.Contains("[sound] title", Run("click Title"));
    }

    [Fact]
    public void PlayClicksAndLoadsSceneOne()
    {
        Start(0);
        var output = Run("tap BtnPlay");
        Assert.Contains("[sound] click", output);
        Assert.Contains("[scene] 1 loaded", output);
    }

    [Fact]
    public void RateUsOpensTheStorePageOfThisApp()
    {
        Start(0);
        var output = Run("tap BtnRate");
        Assert.Contains("[sound] click", output);
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en", output);
    }

    [Fact]
    public void PrivacyPolicyOpensTheAccountsPageAndNothingForNone()
    {
        Start(0);
        var output = Run("tap BtnPrivacy", "wait 0.3");
        Assert.Contains("[sound] click", output);
        Assert.Contains("[url] http://www.publisher-one.example/privacy-policy/", output);
        // With the account switched to None, a later tap gives only the click sound and no URL
        // line.
        Obj("MenuManager").GetComponent<Policy>().account = Policy.Acount.None;
        output = Run("tap BtnPrivacy");
        Assert.Contains("[sound] click", output);
        Assert.DoesNotContain("[url]", output);
    }

    [Fact]
    public void EscapeQuitsTheGame()
    {
        Start(0);
        Assert.Contains("[quit]", Run("key Escape"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void SoundManagerStaysOneAcrossLoadsAndActsOnItsSources()
    {
        Start(0);
        var sm = SoundManager.instance;
        sm.gameObject.name = "FirstSoundManager";
        Run("tap BtnPlay");
        // The original was renamed, so an object found under the name SoundManager is a different
        // one. It exists right after the load, is gone 0.1 s later, and instance still points at
        // the renamed original, which is alive.
        Assert.NotNull(GameObject.Find("SoundManager"));
        Run("wait 0.1");
        Assert.Null(GameObject.Find("SoundManager"));
        Assert.True(SoundManager.instance == sm && sm);

        // An empty Run only clears the captured output, so the next Run shows just the yeah sound.
        Run();
        sm.PlayMusicInLoop(true);
        sm.PlaySingle(sm.yeahSound);
        Assert.Contains("[sound] yeah", Run());
        // PlayMusicInLoop(true) came before PlaySingle, yet loop is false afterwards, and
        // PlayMusicInDrag leaves yeahSound as the clip.
        Assert.False(sm.efxSource.loop);
        sm.PlayMusicInDrag(sm.scretch);
        Assert.Equal(sm.yeahSound, sm.efxSource.clip);
        sm.StopPlaySingle();
        Assert.False(sm.efxSource.isPlaying);

        sm.PlaySingleBackground(sm.cooker);
        sm.PlayMusicEfxBGInLoop(true);
        Run("wait 4");
        Assert.True(sm.efxBackgrondSource.isPlaying);
        sm.StopEfxBGPlaySingle();
        Assert.False(sm.efxBackgrondSource.isPlaying);

        sm.RandomizeSfx(sm.niceSounds);
        // RandomizeSfx must take its clip from niceSounds and set a pitch between 0.95 and 1.05.
        Assert.InRange(sm.efxSource.pitch, 0.95f, 1.05f);
        Assert.Contains(sm.efxSource.clip, sm.niceSounds);
        sm.PlaySingleForSec(sm.title, 0.5f);
        // 0.6 s is past the 0.5 s given to PlaySingleForSec, so efxSource must have stopped by
        // then.
        Run("wait 0.6");
        Assert.False(sm.efxSource.isPlaying);
    }
}
