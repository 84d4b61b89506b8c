using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the knife through the bread one slice per downward swipe, one cut at a time; arrays are
/// indexed by currPosIndex, so endingPositions, breadSprites and slicesHints need at least 6
/// entries and startingPositions at least 6.
/// </summary>
public class privadexKnifeBreadCutting : MonoBehaviour
{
    int currPosIndex;
    bool isCutting;
    public Vector3[] endingPositions;
    public Vector3[] startingPositions;
    public GameObject[] breadSlices;
    public Sprite[] breadSprites;
    public GameObject bread;
    public GameObject[] slicesHints;

    void Start()
    {
        SwipeManager.OnSwipeDetected += OnSwipeDetected;
    }

    /// <summary>
    /// Only downward swipes cut; any other direction is ignored.
    /// </summary>
    void OnSwipeDetected(Swipe direction, Vector2 swipeVelocity)
    {
        
        if (direction == Swipe.Down && !isCutting)
        {
            Debug.Log("Cutt the Bread");

            privadexExampleManagerBreadCutting.sharedManager.handHintParent.transform.Find("HandHintKnife").
                GetComponent<HandHint>().HideSwipeHint();

            // A swipe during a cut is ignored, so only one cut advances currPosIndex at a time.
            isCutting = true;
            StartCoroutine(Co_SwipeDownCompleted());
        }
    }

    void SliceAppear()
    {
        // Shows the slice cut by the previous swipe, since currPosIndex was already incremented;
        // it is at least 1 here.
        breadSlices[currPosIndex - 1].SetActive(true);
    }

    IEnumerator Co_SwipeDownCompleted()
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.thingInScene); // - Sound

        yield return null;
        privadexExampleManagerBreadCutting.sharedManager.knifeParent.transform.DOLocalMove(endingPositions[currPosIndex],0.25f);

        yield return new WaitForSeconds(0.25f);
        bread.GetComponent<SpriteRenderer>().sprite = breadSprites[currPosIndex];
        slicesHints[currPosIndex].SetActive(false);
        currPosIndex++;
        Debug.Log(currPosIndex);

        // Six cuts finish the bread: the knife is parked far off-screen at 50,50,50 and the
        // buttering button is shown.
        if (currPosIndex == 6)
        {
            Debug.Log("Slices Compted");
            SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound); // - Sound
            privadexExampleManagerBreadCutting.sharedManager.knifeParent.transform.DOLocalMove(new Vector3(50f,50f,50f), 0.25f);
            privadexExampleManagerBreadCutting.sharedManager.buttons.transform.Find("BtnButtering").GetComponent<BtnInOutManager>().BtnInn();
            privadexExampleManagerBreadCutting.sharedManager.swipeDownParent.SetActive(false);
            GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
        }

        else
        {       
            // Waits for the cut to settle before the slice appears and the knife returns to the
            // next starting position.
            yield return new WaitForSeconds(0.25f);     
            SliceAppear();
            privadexExampleManagerBreadCutting.sharedManager.knifeParent.transform.DOLocalMove(startingPositions[currPosIndex], 0.25f);
            isCutting = false;
        }
    }
    /// <summary>
    /// Unsubscribes from the static swipe event so a disabled knife no longer receives swipes.
    /// </summary>
    private void OnDisable()
    {
        SwipeManager.OnSwipeDetected -= OnSwipeDetected;
    }
}
