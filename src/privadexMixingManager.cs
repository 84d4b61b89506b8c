/*
 * Runs the mixing scene from category choice to the spoon stage. Start plays four cues over the
 * first 2.5 s. A category click plays that category's cue and starts Co_SetOutSelectionCatagories.
 * That coroutine clears away the other choices, shows the chosen one, and through timers activates
 * its bowls, brings its grater in and records the category in GameManager. The bottle callbacks
 * count finished bottles in GameManager and bring the category's spoon in once enough are done.
 * catName, set by the selection coroutine, decides which bottles ActivateTheColourBottles shows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Timers;

public class privadexMixingManager : MonoBehaviour
{
    string catName = string.Empty;
    void Start()
    {
        StartCoroutine(Co_PlaySelectionSounds());
    }

    IEnumerator Co_PlaySelectionSounds()
    {
        // The cues land at 1, 1.5, 2 and 2.5 seconds after Start.
        yield return new WaitForSeconds(1f);
        SoundManager.instance.PlaySingle(SoundManager.instance.thingInScene); // - Sound
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.PlaySingle(SoundManager.instance.thingInScene); // - Sound
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.PlaySingle(SoundManager.instance.thingInScene); // - Sound
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.PlaySingle(SoundManager.instance.thingInScene); // - Sound
    }

    /// <summary>
    /// A name that matches none of the four categories plays no cue but still runs the selection
    /// coroutine.
    /// </summary>
    public void OnClickSelectCatagory(GameObject obj)
    {
        if (obj.name == "Unicorn")
            SoundManager.instance.PlaySingle(SoundManager.instance.unicorn); // - Sound
        else if (obj.name == "Rainbow")
            SoundManager.instance.PlaySingle(SoundManager.instance.rainbow); // - Sound
        else if (obj.name == "Mermaid")
            SoundManager.instance.PlaySingle(SoundManager.instance.mermaid); // - Sound
        else if (obj.name == "Black")
            SoundManager.instance.PlaySingle(SoundManager.instance.black); // - Sound

        StartCoroutine(Co_SetOutSelectionCatagories(obj.name));
    }

    IEnumerator Co_SetOutSelectionCatagories(string selectedCatName)
    {
        // Stored before the animations, so ActivateTheColourBottles can later show the bottles for
        // this choice.
        catName = selectedCatName;
        // Every child waits 0.25 s, the chosen one too, so four choices take 1 s in all. The other
        // choices rise to y 20 over 0.5 s after a 0.25 s delay.
        for (int i = 0; i < privadexExampleManagerMixing.sharedManager.selectionPanel.transform.childCount; i++)
        {
            if (privadexExampleManagerMixing.sharedManager.selectionPanel.transform.GetChild(i).name != selectedCatName)
            {
                privadexExampleManagerMixing.sharedManager.selectionPanel.transform.GetChild(i).transform.DOLocalMoveY(20.0f, 0.50f).SetDelay(0.25f);
            }
            yield return new WaitForSeconds(0.25f);
        }

        Debug.Log(selectedCatName);
        // Find looks up a direct child by name, so the chosen child must be named exactly as the
        // clicked object.
        privadexExampleManagerMixing.sharedManager.selectionPanel.transform.Find(selectedCatName).DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.25f);
        privadexExampleManagerMixing.sharedManager.selectionPanel.transform.Find(selectedCatName).DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.25f);

        // Lifts the enlarged choice away to y 20 after the 1f timer, by which point its 0.25 s
        // move and scale have ended.
        TimersManager.SetTimer(this, 1f, () =>
        {
            privadexExampleManagerMixing.sharedManager.selectionPanel.transform.Find(selectedCatName).DOLocalMoveY(20.0f, 0.25f);
        });

        // The 2f timer shows the category's bowls, moves its grater in and sets
        // GameManager.catagory, which privadexCheeseColl reads to choose grater positions. A name
        // outside the four leaves everything unchanged.
        TimersManager.SetTimer(this, 2f, () =>
        {
            if (selectedCatName == "Unicorn")
            {
                privadexExampleManagerMixing.sharedManager.bowlsParent.transform.Find("UnicornBowls").gameObject.SetActive(true);
                privadexExampleManagerMixing.sharedManager.graterParent.transform.Find("GraterUnicorn").gameObject.transform.DOLocalMove(new Vector3(-0.95f,7.59f,0.0f), 0.5f);
                GameManager.Instance.catagory = GameManager.Catagory.Unicorn;
            }
            else if (selectedCatName == "Rainbow")
            {
                privadexExampleManagerMixing.sharedManager.bowlsParent.transform.Find("RainbowBowls").gameObject.SetActive(true);
                privadexExampleManagerMixing.sharedManager.graterParent.transform.Find("GraterRainbow").gameObject.transform.DOLocalMove(new Vector3(-0.95f, 7.59f, 0.0f), 0.5f);
                GameManager.Instance.catagory = GameManager.Catagory.Rainbow;
            }

            else if (selectedCatName == "Mermaid")
            {
                privadexExampleManagerMixing.sharedManager.bowlsParent.transform.Find("MermiadBowls").gameObject.SetActive(true);
                privadexExampleManagerMixing.sharedManager.graterParent.transform.Find("GraterMermaid").gameObject.transform.DOLocalMove(new Vector3(-1.0f, 5.0f, 0.0f), 0.5f);
                GameManager.Instance.catagory = GameManager.Catagory.Mermaid;
            }
            else if (selectedCatName == "Black")
            {
                privadexExampleManagerMixing.sharedManager.bowlsParent.transform.Find("BlackBowls").gameObject.SetActive(true);
                privadexExampleManagerMixing.sharedManager.graterParent.transform.Find("GraterBlack").gameObject.transform.DOLocalMove(new Vector3(0.75f, 5.5f, 0.0f), 0.5f);
                GameManager.Instance.catagory = GameManager.Catagory.Black;
            }

        });

        // Plays at once, before either timer fires.
        PlayHeart1();
    }

    /// <summary>
    /// The counter lives in GameManager and is compared with ==, so the spoon moves in only on the
    /// fourth call. Example: calls 1 to 3 only increment the counter; call 4 plays the cue, moves
    /// SpoonRainbowParent to (-1.76, 6.38) and plays the heart; later calls pass 4 and do nothing
    /// more.
    /// </summary>
    public void RainbowCallNextBottle() // called by each material bottle
    {
        GameManager.Instance.bowlTurnRainbow++;
        if (GameManager.Instance.bowlTurnRainbow == 4)
        {
            SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound); // - Sound
            Debug.Log("Bottle Completd");
            privadexExampleManagerMixing.sharedManager.spoonsParent.transform.Find("SpoonRainbowParent").DOLocalMove(new Vector3(-1.76f, 6.38f), 0.5f);

            PlayHeart1();
        }
    }
    /// <summary>
    /// Follows the same four-call rule as the Rainbow counter, with its own GameManager field and
    /// SpoonUnicornParent.
    /// </summary>
    public void UnicornCallNextBottle() // called by each material bottle
    {
        GameManager.Instance.bowlTurnUnicorn++;
        if (GameManager.Instance.bowlTurnUnicorn == 4)
        {
            SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound); // - Sound
            Debug.Log("Bottle Completd");
            privadexExampleManagerMixing.sharedManager.spoonsParent.transform.Find("SpoonUnicornParent").DOLocalMove(new Vector3(-1.76f, 6.38f), 0.5f);

            PlayHeart1();
        }
    }
    /// <summary>
    /// Black has no counter, so each call plays the cue and brings SpoonBlackParent in straight
    /// away.
    /// </summary>
    public void BlackBottleCompleted()
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound); // - Sound
        Debug.Log("Bottle Completd");
        privadexExampleManagerMixing.sharedManager.spoonsParent.transform.Find("SpoonBlackParent").DOLocalMove(new Vector3(-1.76f, 6.38f), 0.5f);

        PlayHeart1();
    }
    /// <summary>
    /// Mermaid needs two calls, not four, before SpoonMermaidParent comes in.
    /// </summary>
    public void MermaidCallNextBottle() // called by each material bottle
    {
        GameManager.Instance.bowlTurnMermaid++;
        if (GameManager.Instance.bowlTurnMermaid == 2)
        {
            SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound); // - Sound
            Debug.Log("Bottle Completd");
            privadexExampleManagerMixing.sharedManager.spoonsParent.transform.Find("SpoonMermaidParent").DOLocalMove(new Vector3(-1.76f, 6.38f), 0.5f);

            PlayHeart1();
        }
    }

    /// <summary>
    /// The cue always plays; if no category has been chosen yet, catName is empty and no bottles
    /// are shown.
    /// </summary>
    public void ActivateTheColourBottles()
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound); // - Sound
        if(catName == "Unicorn")
        {
            privadexExampleManagerMixing.sharedManager.bottlesParent.transform.Find("UnicornBottles").gameObject.SetActive(true);
        }
        else if (catName == "Rainbow")
        {
            privadexExampleManagerMixing.sharedManager.bottlesParent.transform.Find("RainbowBottles").gameObject.SetActive(true);
        }
        else if (catName == "Mermaid")
        {
            privadexExampleManagerMixing.sharedManager.bottlesParent.transform.Find("MermaidBottles").gameObject.SetActive(true);
        }
        else if (catName == "Black")
        {
            privadexExampleManagerMixing.sharedManager.bottlesParent.transform.Find("BlackBottles").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Needs an active object named Heart1 with a ParticleSystem, because GameObject.Find only sees
    /// active objects.
    /// </summary>
    void PlayHeart1()
    {
        GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
    }
}
