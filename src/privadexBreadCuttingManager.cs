/*
 * Runs the bread-cutting scene's start and its switch to buttering. Start plays a cue and shows
 * the knife swipe hint. The buttering button hides itself, plays a click and starts
 * StartButtering. That coroutine jumps the tray and knife to x 10, then a second later jumps the
 * plate, butter, buttered plate and butter knife into place, slides Bread1 onto the plate and
 * shows the bread swipe hint. Objects are found by name with GameObject.Find, so each must exist
 * and be active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class privadexBreadCuttingManager : MonoBehaviour
{
    private void Start()
    {
        SoundManager.instance.PlaySingle(SoundManager.instance.timeToCut); // - Sound

        privadexExampleManagerBreadCutting.sharedManager.handHintParent.transform.Find("HandHintKnife").
            GetComponent<HandHint>().ShowSwipeHint();
    }

    public void OnClickBtnButtering(GameObject obj)
    {
        obj.GetComponent<BtnInOutManager>().BtnOut();

        SoundManager.instance.PlaySingle(SoundManager.instance.click); // - Sound
        StartCoroutine(StartButtering());
    }

    IEnumerator StartButtering()
    {
        // Each jump lasts 0.5 s, so these 1 s waits let one set of jumps finish before the next
        // set starts.
        yield return new WaitForSeconds(1.0f);  

        GameObject.Find("TrayParent").transform.DOLocalJump(new Vector3(10f, 4.09f), 1f, 1, 0.5f, false);
        GameObject.Find("KnifeParent").transform.DOLocalJump(new Vector3(10f, 5.11f), 1f, 1, 0.5f, false);

        yield return new WaitForSeconds(1.0f);

        GameObject.Find("PlateParent").transform.DOLocalJump(new Vector3(-0.86f, 3.38f), 1f, 1, 0.5f, false);
        GameObject.Find("ButterParent").transform.DOLocalJump(new Vector3(1.03f, 5.48f), 1f, 1, 0.5f, false);
        GameObject.Find("PlateParentAfterButtering").transform.DOLocalJump(new Vector3(-1.93f, 5.43f), 1f, 1, 0.5f, false);
        GameObject.Find("ButterKnifeParent").transform.DOLocalJump(new Vector3(1.81f, 5.95f), 1f, 1, 0.5f, false);

        GameObject.Find("Bread1").transform.DOLocalMove(new Vector3(-0.97f, 3.44f), 0.5f);

        privadexExampleManagerBreadCutting.sharedManager.handHintParent.transform.Find("HandHintBread").
            GetComponent<HandHint>().ShowSwipeHint();
    }
}
