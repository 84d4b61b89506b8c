/*
 * Drives a bread-cutting scene for the bread that GameManager.Instance.catagory selects: Black,
 * Unicorn, Mermaid or Rainbow. Start shows that bread, and SetTopping puts the chosen topping
 * sprite pair on its halves and brings in the knife button. OnClickBtnKnife arms the knife and
 * subscribes to swipes, and a downward swipe runs the cut animation, which ends by making the
 * halves draggable and bringing in the eat button. OnClickBtnEat and ReadyForEat then switch the
 * bread to its masked eating state, and EatingCompleted shows the ending panel. Objects are looked
 * up by name on each call, so hierarchy names and paths must match exactly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class privadexSliceCuttingManager : MonoBehaviour
{

    /// <summary>
    /// Activates the bread that matches the current category, and a category outside these four
    /// activates nothing. The bread is reached with transform.Find because, unlike GameObject.Find,
    /// it also finds inactive children. Later GameObject.Find(breadName) calls need this bread to
    /// be active.
    /// </summary>
    private void Start()
    {
        if (GameManager.Instance.catagory == GameManager.Catagory.Black)
        {
            GameObject.Find("BreadParents").transform.Find("BreadBlack").gameObject.SetActive(true);
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
        {
            GameObject.Find("BreadParents").transform.Find("BreadUnicorn").gameObject.SetActive(true);
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
        {
            GameObject.Find("BreadParents").transform.Find("BreadMermaid").gameObject.SetActive(true);
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
        {
            GameObject.Find("BreadParents").transform.Find("BreadRainbow").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Receives swipes only after OnClickBtnKnife subscribes it, and ignores every direction except
    /// Down. A downward swipe plays a sound, hides the knife swipe hint, starts the cut for the
    /// current bread and plays the Heart1 particles. It then disables the SwipeManager, which must
    /// sit on this same GameObject.
    /// </summary>
    void OnSwipeDetected(Swipe direction, Vector2 swipeVelocity)
    {

        if(direction == Swipe.Down)
        {
            Debug.Log("Cutt the Bread");
            SoundManager.instance.PlaySingle(SoundManager.instance.thingInScene);
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find("HandHintKnife").GetComponent<HandHint>().HideSwipeHint();
            // Maps the category to its bread object's name, so Unicorn starts
            // Co_SwipeDownCompletd("BreadUnicorn"). Any other category starts no cut, but the
            // particles still play and the SwipeManager is still disabled.
            if (GameManager.Instance.catagory == GameManager.Catagory.Black)
            {
                StartCoroutine(Co_SwipeDownCompletd("BreadBlack"));
            }
            else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
            {
                StartCoroutine(Co_SwipeDownCompletd("BreadUnicorn"));
            }
            else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
            {
                StartCoroutine(Co_SwipeDownCompletd("BreadMermaid"));
            }
            else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
            {
                StartCoroutine(Co_SwipeDownCompletd("BreadRainbow"));
            }
            GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
            this.gameObject.GetComponent<SwipeManager>().enabled = false;
        }
    }

    /// <summary>
    /// Plays the cut as timed steps, each waiting 0.5 s for its tweens: the knife moves down, the
    /// knife moves away to (50, 50), the cut line hides and the hands move out, then the halves
    /// move apart. After that the eat button comes in and the halves become draggable, and the
    /// bread hint appears 0.5 s later. From the swipe, the button therefore appears at 2 s and the
    /// hint at 2.5 s. breadName must name an active object, because GameObject.Find skips inactive
    /// ones.
    /// </summary>
    IEnumerator Co_SwipeDownCompletd(string breadName)
    {
        Debug.Log("a");
        // The wait between the two KnifeParent tweens lets the first finish before the second
        // starts from where it ended.
        GameObject.Find("KnifeParent").transform.DOLocalMove(new Vector3(0.32f, -2.98f, 0f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("KnifeParent").transform.DOLocalMove(new Vector3(50f, 50f, 0f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find(breadName).transform.Find("Line").gameObject.SetActive(false);
        GameObject.Find(breadName).transform.Find("BreadLeft").transform.Find("LeftHand").transform.DOLocalMove(new Vector3(-2.05f, 0f, 0f), 0.5f);
        GameObject.Find(breadName).transform.Find("BreadRight").transform.Find("RightHand").transform.DOLocalMove(new Vector3(2.17f, 0f, 0f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find(breadName).transform.Find("BreadLeft").transform.DOLocalMove(new Vector3(-0.72f, 0f, 0f), 0.5f);
        GameObject.Find(breadName).transform.Find("BreadRight").transform.DOLocalMove(new Vector3(1f, 0f, 0f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        // BtnEating comes in only after the halves have finished moving apart.
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("BtnEating").GetComponent<BtnInOutManager>().BtnInn();
       
        // Dragging of the halves is turned on only here; OnClickBtnEat turns it off again.
        if (GameManager.Instance.catagory == GameManager.Catagory.Black)
        {
            GameObject.Find("BreadParents/BreadBlack/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = true;
            GameObject.Find("BreadParents/BreadBlack/BreadRight").GetComponent<SimpleDrag>().IsDragWork = true;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
        {
            GameObject.Find("BreadParents/BreadUnicorn/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = true;
            GameObject.Find("BreadParents/BreadUnicorn/BreadRight").GetComponent<SimpleDrag>().IsDragWork = true;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
        {
            GameObject.Find("BreadParents/BreadMermaid/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = true;
            GameObject.Find("BreadParents/BreadMermaid/BreadRight").GetComponent<SimpleDrag>().IsDragWork = true;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
        {
            GameObject.Find("BreadParents/BreadRainbow/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = true;
            GameObject.Find("BreadParents/BreadRainbow/BreadRight").GetComponent<SimpleDrag>().IsDragWork = true;
        }
        yield return new WaitForSeconds(0.5f);
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find("BreadHint").gameObject.SetActive(true);
        // SetLoops(-1, Yoyo) makes the hint move back and forth between its start position and y =
        // -1 with no end; ReadyForEat hides the hint object.
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find("BreadHint").transform.DOLocalMoveY(-1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// Requests an ad, hides the eat button, plays the click sound and turns off dragging for the
    /// current bread's halves. It then shows the TapToEat hint and hands over to ReadyForEat.
    /// </summary>
    public void OnClickBtnEat()
    {
        AdsHandler.Instance.ShowUnityAd();
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("BtnEating").GetComponent<BtnInOutManager>().BtnOut();
        SoundManager.instance.PlaySingle(SoundManager.instance.click);
        if (GameManager.Instance.catagory == GameManager.Catagory.Black)
        {
            GameObject.Find("BreadParents/BreadBlack/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = false;
            GameObject.Find("BreadParents/BreadBlack/BreadRight").GetComponent<SimpleDrag>().IsDragWork = false;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
        {
            GameObject.Find("BreadParents/BreadUnicorn/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = false;
            GameObject.Find("BreadParents/BreadUnicorn/BreadRight").GetComponent<SimpleDrag>().IsDragWork = false;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
        {
            GameObject.Find("BreadParents/BreadMermaid/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = false;
            GameObject.Find("BreadParents/BreadMermaid/BreadRight").GetComponent<SimpleDrag>().IsDragWork = false;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
        {
            GameObject.Find("BreadParents/BreadRainbow/BreadLeft").GetComponent<SimpleDrag>().IsDragWork = false;
            GameObject.Find("BreadParents/BreadRainbow/BreadRight").GetComponent<SimpleDrag>().IsDragWork = false;
        }
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find("TapToEat").gameObject.SetActive(true);
        ReadyForEat();
    }

    /// <summary>
    /// Brings in the EndingPanel, replays the Heart1 particles and plays each child's
    /// DOTweenAnimation. Every child of EndingPanel must carry a DOTweenAnimation, or GetComponent
    /// returns null and the DOPlay call throws.
    /// </summary>
    public void EatingCompleted()
    {
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("EndingPanel").GetComponent<HorizonBarManager>().SetIn();
        GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
        for (int i = 0; i < privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("EndingPanel").transform.childCount; i++)
        {
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("EndingPanel").transform.GetChild(i).GetComponent<DOTweenAnimation>().DOPlay();
        }
        SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound);
    }

    /// <summary>
    /// Hides the bread hint and enables CreateEatingMasks and the BoxCollider2D on EatingParent.
    /// For the current bread it swaps Materials for MaterialsEatable and turns off the colliders on
    /// both halves.
    /// </summary>
    void ReadyForEat()
    {
        // Stops the cut's coroutine, so a tap within its last half second does not bring the hint
        // back.
        StopAllCoroutines();
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find("BreadHint").gameObject.SetActive(false);
        GameObject.Find("EatingParent").GetComponent<CreateEatingMasks>().enabled = true;
        GameObject.Find("EatingParent").GetComponent<BoxCollider2D>().enabled = true;
        if (GameManager.Instance.catagory == GameManager.Catagory.Black)
        {
            GameObject.Find("BreadParents/BreadBlack/Materials").gameObject.SetActive(false);
            // MaterialsEatable is reached with transform.Find because it may be inactive at this
            // point. It is activated before the tag search below because FindGameObjectsWithTag
            // returns only active objects.
            GameObject.Find("BreadParents/BreadBlack").transform.Find("MaterialsEatable").gameObject.SetActive(true);
            GameObject.Find("BreadParents/BreadBlack/BreadLeft").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("BreadParents/BreadBlack/BreadRight").GetComponent<BoxCollider2D>().enabled = false;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
        {
            GameObject.Find("BreadParents/BreadUnicorn/Materials").gameObject.SetActive(false);
            GameObject.Find("BreadParents/BreadUnicorn").transform.Find("MaterialsEatable").gameObject.SetActive(true);
            GameObject.Find("BreadParents/BreadUnicorn/BreadLeft").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("BreadParents/BreadUnicorn/BreadRight").GetComponent<BoxCollider2D>().enabled = false;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
        {
            GameObject.Find("BreadParents/BreadMermaid/Materials").gameObject.SetActive(false);
            GameObject.Find("BreadParents/BreadMermaid").transform.Find("MaterialsEatable").gameObject.SetActive(true);
            GameObject.Find("BreadParents/BreadMermaid/BreadLeft").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("BreadParents/BreadMermaid/BreadRight").GetComponent<BoxCollider2D>().enabled = false;
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
        {
            GameObject.Find("BreadParents/BreadRainbow/Materials").gameObject.SetActive(false);
            GameObject.Find("BreadParents/BreadRainbow").transform.Find("MaterialsEatable").gameObject.SetActive(true);
            GameObject.Find("BreadParents/BreadRainbow/BreadLeft").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("BreadParents/BreadRainbow/BreadRight").GetComponent<BoxCollider2D>().enabled = false;
        }
        // Each active object tagged Eatables is set to VisibleOutsideMask, so it is drawn only
        // where no sprite mask covers it; each one must have a SpriteRenderer.
        GameObject[] objectArray = GameObject.FindGameObjectsWithTag("Eatables");
        for (int i = 0; i < objectArray.Length; i++)
        {
            objectArray[i].GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;
        }
    }

    /// <summary>
    /// Removes the handler that OnClickBtnKnife added to the static SwipeManager event, so a
    /// disabled or destroyed manager stops receiving swipes.
    /// </summary>
    private void OnDisable()
    {
        SwipeManager.OnSwipeDetected -= OnSwipeDetected;
    }

    /// <summary>
    /// Puts the topping pair chosen through the clicked button's sprite onto the LeftTop and
    /// RightTop renderers of the current bread's halves, then brings in the knife button. The bread
    /// is reached through the shared manager's references, not through GameObject.Find.
    /// </summary>
    public void SetTopping()
    {
        // When this runs from a button's click, currentSelectedGameObject is that button; it must
        // have an Image with a sprite.
        string clickedImageName = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite.name;

        Sprite[] changSprite = SetSprite(clickedImageName);
        if(GameManager.Instance.catagory == GameManager.Catagory.Black)
        {
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadBlack.transform.Find("BreadLeft").transform.Find("LeftTop").GetComponent<SpriteRenderer>().sprite = changSprite[0];
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadBlack.transform.Find("BreadRight").transform.Find("RightTop").GetComponent<SpriteRenderer>().sprite = changSprite[1];
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
        {
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadUnicorn.transform.Find("BreadLeft").transform.Find("LeftTop").GetComponent<SpriteRenderer>().sprite = changSprite[0];
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadUnicorn.transform.Find("BreadRight").transform.Find("RightTop").GetComponent<SpriteRenderer>().sprite = changSprite[1];
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
        {
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadMermaid.transform.Find("BreadLeft").transform.Find("LeftTop").GetComponent<SpriteRenderer>().sprite = changSprite[0];
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadMermaid.transform.Find("BreadRight").transform.Find("RightTop").GetComponent<SpriteRenderer>().sprite = changSprite[1];
        }
        else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
        {
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadRainbow.transform.Find("BreadLeft").transform.Find("LeftTop").GetComponent<SpriteRenderer>().sprite = changSprite[0];
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadRainbow.transform.Find("BreadRight").transform.Find("RightTop").GetComponent<SpriteRenderer>().sprite = changSprite[1];
        }
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("BtnKnife").gameObject.GetComponent<BtnInOutManager>().BtnInn();
    }

    /// <summary>
    /// Drops the first two characters of spriteName and returns the topping pair at index (number −
    /// 1). For example, a name "xx7" gives "7" and index 6 of both leftToppingSprites and
    /// rightToppingSprites. Only the suffixes "1" to "12" match, and any other suffix returns an
    /// array with both slots null. A name shorter than two characters makes Substring throw.
    /// </summary>
    Sprite[] SetSprite(string spriteName)
    {
        Sprite[] changeSprite = new Sprite[2];
        Debug.Log(spriteName.Substring(2));
        string spriteNumber = spriteName.Substring(2);
        if (spriteNumber.Equals("1"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[0];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[0];
        }
        else if(spriteNumber.Equals("2"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[1];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[1];
        }
        else if (spriteNumber.Equals("3"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[2];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[2];
        }
        else if (spriteNumber.Equals("4"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[3];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[3];
        }
        else if (spriteNumber.Equals("5"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[4];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[4];
        }
        else if (spriteNumber.Equals("6"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[5];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[5];
        }
        else if (spriteNumber.Equals("7"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[6];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[6];
        }
        else if (spriteNumber.Equals("8"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[7];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[7];
        }
        else if (spriteNumber.Equals("9"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[8];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[8];
        }
        else if (spriteNumber.Equals("10"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[9];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[9];
        }
        else if (spriteNumber.Equals("11"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[10];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[10];
        }
        else if (spriteNumber.Equals("12"))
        {
            changeSprite[0] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.leftToppingSprites[11];
            changeSprite[1] = privadexExampleManagergrcsSliceCuttingManager.sharedManager.rightToppingSprites[11];
        }
        return changeSprite;
    }
    /// <summary>
    /// Arms the knife by activating child index 3 of the current bread, so which object appears
    /// depends on the order of its children. It then hides the knife button and both horizontal
    /// bars, shows knifeParent, subscribes OnSwipeDetected and shows the swipe hint. Swipes reach
    /// OnSwipeDetected only after this subscription.
    /// </summary>
    public void OnClickBtnKnife()
    {
        if(GameManager.Instance.catagory == GameManager.Catagory.Black)
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadBlack.transform.GetChild(3).gameObject.SetActive(true);
        else if(GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadUnicorn.transform.GetChild(3).gameObject.SetActive(true);
        else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadMermaid.transform.GetChild(3).gameObject.SetActive(true);
        else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
            privadexExampleManagergrcsSliceCuttingManager.sharedManager.BreadRainbow.transform.GetChild(3).gameObject.SetActive(true);
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.buttons.transform.Find("BtnKnife").gameObject.GetComponent<BtnInOutManager>().BtnOut();
        GameObject.Find("ColorHorizontalBar").GetComponent<HorizonBarManager>().SetOut();
        GameObject.Find("BGHorizontalBar").GetComponent<HorizonBarManager>().SetOut();
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.knifeParent.SetActive(true);
        SwipeManager.OnSwipeDetected += OnSwipeDetected;
        privadexExampleManagergrcsSliceCuttingManager.sharedManager.handHintParent.transform.Find("HandHintKnife").GetComponent<HandHint>().ShowSwipeHint();
    }
}
