/*
 * Runs a bread-toasting minigame by tweening scene objects, found by name, with DOTween; each step
 * turns on the collider, hint or drag flag that the next player action needs.
 * privadexBakingManager holds the flow. Start picks topping sprites and a bowl set for
 * GameManager's current category, and its public step methods then stage the stove, flips, bowls,
 * second slice, progress bar and final plate. privadexExampleManagerBaking is a scene-wide holder
 * of inspector references reached through sharedManager. DragGeneral drags an object inside a
 * rectangle and, for the butter knife, fades butter onto two slices in turn, tracked by
 * GameManager.breadSlicesButterTurn.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Timers;
using UnityEngine;
using UnityEngine.SceneManagement;

public class privadexBakingManager : MonoBehaviour
{
	/// <summary>
	/// Per-category bowl counters. Each CallNextBowl method increments its own counter and uses the
	/// new value as the child index of the next bowl to slide in. None of them is ever reset.
	/// </summary>
	private int bowlCountRainbow;
	private int bowlCountUnicorn;
	private int bowlCountBlack;
	private int bowlCountMermaid;

	/// <summary>
	/// For the current category, copies sprites index by index from the matching array onto
	/// breadToppings and activates that category's bowl group. Each sprite array must be at least
	/// as long as breadToppings, or the loop throws. A category outside the four changes no sprites
	/// and shows no bowls.
	/// </summary>
	private void Start()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.timeToCock);
		privadexExampleManagerBaking.sharedManager.handHintParent.transform.Find("HandHintBread").GetComponent<HandHint>().ShowSwipeHint();
		if (GameManager.Instance.catagory == GameManager.Catagory.Black)
		{
			for (int i = 0; i < privadexExampleManagerBaking.sharedManager.breadToppings.Length; i++)
			{
				privadexExampleManagerBaking.sharedManager.breadToppings[i].GetComponent<SpriteRenderer>().sprite = privadexExampleManagerBaking.sharedManager.blackSprites[i];
			}
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("BlackBowlParent").gameObject.SetActive(value: true);
		}
		else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
		{
			for (int j = 0; j < privadexExampleManagerBaking.sharedManager.breadToppings.Length; j++)
			{
				privadexExampleManagerBaking.sharedManager.breadToppings[j].GetComponent<SpriteRenderer>().sprite = privadexExampleManagerBaking.sharedManager.unicornSprites[j];
			}
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("UnicornBowlParent").gameObject.SetActive(value: true);
		}
		else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
		{
			for (int k = 0; k < privadexExampleManagerBaking.sharedManager.breadToppings.Length; k++)
			{
				privadexExampleManagerBaking.sharedManager.breadToppings[k].GetComponent<SpriteRenderer>().sprite = privadexExampleManagerBaking.sharedManager.mermaidSprites[k];
			}
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("MermaidBowlParent").gameObject.SetActive(value: true);
		}
		else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
		{
			for (int l = 0; l < privadexExampleManagerBaking.sharedManager.breadToppings.Length; l++)
			{
				privadexExampleManagerBaking.sharedManager.breadToppings[l].GetComponent<SpriteRenderer>().sprite = privadexExampleManagerBaking.sharedManager.rainbowSprites[l];
			}
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("RainbowBowlParent").gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Disables Bread1's collider so it stops taking mouse input, and swaps the bread swipe hint
	/// for the stove click hint. It also enables the stove collider and slides the plate off to x
	/// -6; NextSliceIn brings it back.
	/// </summary>
	public void FirstBreadInStoveCompleted()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
		GameObject.Find("Bread1").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
		privadexExampleManagerBaking.sharedManager.handHintParent.transform.Find("HandHintStove").GetComponent<HandHint>().ShowClickHint();
		GameObject.Find("StoveParent").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("PlateParent").transform.DOLocalMove(new Vector3(-6f, 8.19f, 0f), 0.5f);
		privadexExampleManagerBaking.sharedManager.handHintParent.transform.Find("HandHintBread").GetComponent<HandHint>().HideSwipeHint();
	}

	/// <summary>
	/// Starts the cooker sound as a looping background effect; Co_FlipBreadParent stops it later
	/// with StopEfxBGPlaySingle. The stove collider is turned off so the stove takes no more
	/// clicks. The spoon then slides in to x 1.5 so the bread can be flipped.
	/// </summary>
	public void OnClickStove()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.click);
		SoundManager.instance.PlaySingleBackground(SoundManager.instance.cooker);
		SoundManager.instance.PlayMusicEfxBGInLoop(Loop: true);
		GameObject.Find("StoveParent").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("StoveParent").transform.Find("WhiteSmoke").GetComponent<ParticleSystem>().Play();
		GameObject.Find("StoveParent").transform.Find("StoveParticles").GetComponent<ParticleSystem>().Play();
		privadexExampleManagerBaking.sharedManager.handHintParent.transform.Find("HandHintStove").GetComponent<HandHint>().HideClickHint();
		GameObject.Find("SpoonParent").transform.DOLocalMove(new Vector3(1.5f, 8.2f, 0f), 0.5f);
	}

	/// <summary>
	/// Adds -23 degrees to the spoon's current local z rotation as a scoop gesture; the coroutine
	/// does the rest of the flip.
	/// </summary>
	public void FlipBread()
	{
		GameObject.Find("SpoonParent").transform.DOLocalRotate(new Vector3(0f, 0f, -23f), 0.5f, RotateMode.LocalAxisAdd);
		StartCoroutine(Co_FlipBread());
	}

	/// <summary>
	/// Each WaitForSeconds(0.5f) matches the preceding 0.5 s tween, so the steps run one after
	/// another: lift to y 7, turn to x 180, then a further relative 180 (360 in all, front facing
	/// again). The spoon leaves to x 10 and the bread drops back to y 5.33.
	/// </summary>
	private IEnumerator Co_FlipBread()
	{
		yield return null;
		GameObject.Find("Bread1").transform.DOLocalMove(new Vector3(0.13f, 7f, 0f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Bread1").transform.DORotate(new Vector3(180f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		// Transform.Find returns null when Bread1 has no child named Butter, and .gameObject on
		// that null throws.
		UnityEngine.Object.Destroy(GameObject.Find("Bread1").transform.Find("Butter").gameObject);
		GameObject.Find("Bread1").transform.DORotate(new Vector3(180f, 0f, 0f), 0.5f, RotateMode.LocalAxisAdd);
		GameObject.Find("SpoonParent").transform.DOLocalMove(new Vector3(10f, 8.2f, 0f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Bread1").transform.DOLocalMove(new Vector3(0.13f, 5.33f, 0f), 0.5f);
		// Only bowl child 0 is brought in here; later bowls come from the CallNextBowl methods,
		// indexed by their counters.
		if (GameManager.Instance.catagory == GameManager.Catagory.Black)
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("BlackBowlParent").GetChild(0).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
		}
		else if (GameManager.Instance.catagory == GameManager.Catagory.Unicorn)
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("UnicornBowlParent").GetChild(0).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
		}
		else if (GameManager.Instance.catagory == GameManager.Catagory.Mermaid)
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("MermaidBowlParent").GetChild(0).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
		}
		else if (GameManager.Instance.catagory == GameManager.Catagory.Rainbow)
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("RainbowBowlParent").GetChild(0).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
		}
	}

	/// <summary>
	/// First call sets the counter to 1 and brings child 1, then 2 and 3, each slid to local x 3
	/// with its DragForEggs drag enabled. The fourth call calls NextSliceIn instead. The rainbow
	/// group therefore needs children 0 to 3.
	/// </summary>
	public void CallNextBowlRainbow()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
		bowlCountRainbow++;
		if (bowlCountRainbow == 4)
		{
			GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
			Debug.Log("Next Slice In");
			NextSliceIn();
			GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
		}
		else
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("RainbowBowlParent").GetChild(bowlCountRainbow).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("RainbowBowlParent").GetChild(bowlCountRainbow).GetComponent<DragForEggs>().InitiateObject();
		}
	}

	/// <summary>
	/// Same four-step sequence as the rainbow version, using the unicorn counter and bowl group.
	/// </summary>
	public void CallNextBowlUnicorn()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
		bowlCountUnicorn++;
		if (bowlCountUnicorn == 4)
		{
			Debug.Log("Next Slice In");
			NextSliceIn();
			GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
		}
		else
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("UnicornBowlParent").GetChild(bowlCountUnicorn).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("UnicornBowlParent").GetChild(bowlCountUnicorn).GetComponent<DragForEggs>().InitiateObject();
		}
	}

	/// <summary>
	/// Same four-step sequence as the rainbow version, using the mermaid counter and bowl group.
	/// </summary>
	public void CallNextBowlMermaid()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
		bowlCountMermaid++;
		if (bowlCountMermaid == 4)
		{
			Debug.Log("Next Slice In");
			NextSliceIn();
			GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
		}
		else
		{
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("MermaidBowlParent").GetChild(bowlCountMermaid).transform.DOLocalMove(new Vector3(3f, 0f, 0f), 0.5f);
			privadexExampleManagerBaking.sharedManager.bowlParent.transform.Find("MermaidBowlParent").GetChild(bowlCountMermaid).GetComponent<DragForEggs>().InitiateObject();
		}
	}

	/// <summary>
	/// The black set has no counting: one call goes straight to NextSliceIn, so only its child 0
	/// bowl is used.
	/// </summary>
	public void CallNextBowlBlack()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
		Debug.Log("Next Slice In");
		NextSliceIn();
	}

	/// <summary>
	/// Slides Bread2 into the pan area and returns the plate from x -6 to x -1.49.
	/// </summary>
	private void NextSliceIn()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound);
		GameObject.Find("Bread2").transform.DOLocalMove(new Vector3(-1.5f, 8.3f, 0f), 0.5f);
		GameObject.Find("PlateParent").transform.DOLocalMove(new Vector3(-1.49f, 8.19f, 0f), 0.5f);
	}

	/// <summary>
	/// Disables Bread2's collider, moves the plate back out to x -6 and starts cooking both slices.
	/// </summary>
	public void SecondSliceCompleted()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound);
		GameObject.Find("Bread2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find("PlateParent").transform.DOLocalMove(new Vector3(-6f, 8.19f, 0f), 0.5f);
		StartCoroutine(Co_StartCockingSandwich());
	}

	/// <summary>
	/// The 5 s wait matches ProgressBarPlay's 5 s fill tween. After it, the second spoon comes in
	/// and the bar hides. The indicator snaps back to x -2.15 in 0.1 s so the next ProgressBarPlay
	/// starts from empty.
	/// </summary>
	private IEnumerator Co_StartCockingSandwich()
	{
		ProgressBarPlay();
		yield return new WaitForSeconds(5f);
		GameObject.Find("SpoonParent1").transform.DOLocalMove(new Vector3(1.5f, 8.2f, 0f), 0.5f);
		GameObject.Find("ProgressBar").GetComponent<HorizonBarManager>().SetOut();
		GameObject.Find("ProgressBar").transform.GetChild(0).transform.DOLocalMove(new Vector3(-2.15f, 0.15f, 0f), 0.1f);
	}

	/// <summary>
	/// Tilts the second spoon the same -23 degrees as FlipBread, then runs the two-slice flip.
	/// </summary>
	public void FlipBreadParent()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
		GameObject.Find("SpoonParent1").transform.DOLocalRotate(new Vector3(0f, 0f, -23f), 0.5f, RotateMode.LocalAxisAdd);
		StartCoroutine(Co_FlipBreadParent());
	}

	/// <summary>
	/// Full timeline is about 7.6 s: 0.5 + 0.1 + 0.5 + 0.5 + 1 + 5. Reparenting both slices under
	/// BreadRotateParent first makes them move and flip as one object.
	/// </summary>
	private IEnumerator Co_FlipBreadParent()
	{
		// SetParent without a second argument keeps world positions, so the slices don't jump when
		// reparented.
		GameObject.Find("Bread1").transform.SetParent(GameObject.Find("BreadRotateParent").transform);
		GameObject.Find("Bread2").transform.SetParent(GameObject.Find("BreadRotateParent").transform);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("BreadRotateParent").transform.DOLocalMove(new Vector3(0f, 6.58f, 0f), 0.5f);
		GameObject.Find("BreadRotateParent").transform.DOLocalRotate(new Vector3(180f, 0f, 0f), 0.5f, RotateMode.LocalAxisAdd);
		// The baked sprite is swapped in 0.1 s into the 0.5 s flip, while the slices are turning.
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("Bread1").GetComponent<SpriteRenderer>().sprite = privadexExampleManagerBaking.sharedManager.breadAfterBakeSprite;
		GameObject.Find("Bread2").GetComponent<SpriteRenderer>().sprite = privadexExampleManagerBaking.sharedManager.breadAfterBakeSprite;
		UnityEngine.Object.Destroy(GameObject.Find("Bread2").transform.Find("Butter").gameObject);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("BreadRotateParent").transform.DOLocalRotate(new Vector3(180f, 0f, 0f), 0.5f, RotateMode.LocalAxisAdd);
		GameObject.Find("SpoonParent1").transform.DOLocalMove(new Vector3(10f, 8.2f, 0f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("BreadRotateParent").transform.DOLocalMove(new Vector3(0f, 5.58f, 0f), 0.5f);
		yield return new WaitForSeconds(1f);
		// Second cooking pass: another 5 s bar fill, matched by the following wait.
		ProgressBarPlay();
		yield return new WaitForSeconds(5f);
		// Cooking ends here. The bar hides, stove particles and the looping sound stop, and the
		// plate returns.
		GameObject.Find("ProgressBar").GetComponent<HorizonBarManager>().SetOut();
		GameObject.Find("StoveParent").transform.Find("WhiteSmoke").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("StoveParent").transform.Find("StoveParticles").GetComponent<ParticleSystem>().Stop();
		SoundManager.instance.StopEfxBGPlaySingle();
		GameObject.Find("PlateParent").transform.DOLocalMove(new Vector3(-1.49f, 8.19f, 0f), 0.5f);
		// Collider and DragTray.IsDragWork are switched on together so the stacked slices can now
		// be dragged to the plate.
		GameObject.Find("BreadRotateParent").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("BreadRotateParent").GetComponent<DragTray>().IsDragWork = true;
		privadexExampleManagerBaking.sharedManager.handHintParent.transform.Find("HandHintBread").GetComponent<HandHint>().ShowSwipeHint();
	}

	/// <summary>
	/// Final presentation. The stove and pan move down, the plate moves up and is scaled to 1, and
	/// the bread group grows to 1.8. The rays object is activated before its DOTweenAnimation is
	/// played, and the Next button comes in.
	/// </summary>
	public void BreadToPlateCompleted()
	{
		privadexExampleManagerBaking.sharedManager.handHintParent.transform.Find("HandHintBread").GetComponent<HandHint>().HideSwipeHint();
		GameObject.Find("StoveParent").transform.DOLocalMove(new Vector3(0f, -5f, 0f), 0.5f);
		GameObject.Find("PanParent").transform.DOLocalMove(new Vector3(0.9f, -2f, 0f), 0.5f);
		GameObject.Find("PlateParent").transform.DOLocalMove(new Vector3(0f, 3.74f, 0f), 0.5f);
		GameObject.Find("BreadParent").transform.DOLocalMove(new Vector3(2.5f, -11.5f, 0f), 0.5f);
		GameObject.Find("BreadParent").transform.DOScale(new Vector3(1.8f, 1.8f, 1.8f), 0.5f);
		GameObject.Find("PlateParent").transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
		privadexExampleManagerBaking.sharedManager.rays.SetActive(value: true);
		privadexExampleManagerBaking.sharedManager.rays.GetComponent<DOTweenAnimation>().DOPlay();
		SoundManager.instance.PlaySingle(SoundManager.instance.yoursandwichready);
		privadexExampleManagerBaking.sharedManager.buttons.transform.Find("BtnNext").GetComponent<BtnInOutManager>().BtnInn();
	}

	/// <summary>
	/// Moves the bar's first child to x 1.8 over 5 s from wherever it is. Co_StartCockingSandwich
	/// resets it to x -2.15 afterwards.
	/// </summary>
	private void ProgressBarPlay()
	{
		GameObject.Find("ProgressBar").GetComponent<HorizonBarManager>().SetIn();
		GameObject.Find("ProgressBar").transform.GetChild(0).transform.DOLocalMove(new Vector3(1.8f, 0.15f, 0f), 5f);
	}
}
/// <summary>
/// Scene references for the baking step. The four sprite arrays are indexed in parallel with
/// breadToppings, and bowlParent must hold children named BlackBowlParent, UnicornBowlParent,
/// MermaidBowlParent and RainbowBowlParent.
/// </summary>
public class privadexExampleManagerBaking : MonoBehaviour
{
	public GameObject handHintParent;

	public GameObject buttons;

	public GameObject[] breadToppings;

	public Sprite[] blackSprites;

	public Sprite[] rainbowSprites;

	public Sprite[] mermaidSprites;

	public Sprite[] unicornSprites;

	public GameObject bowlParent;

	public Sprite breadAfterBakeSprite;

	public GameObject rays;

	private static privadexExampleManagerBaking _sharedManager;

	/// <summary>
	/// Resolved through MonoBehaviourUtility.GetManager, with the static field passed by ref.
	/// </summary>
	public static privadexExampleManagerBaking sharedManager => MonoBehaviourUtility.GetManager(ref _sharedManager);
}

/// <summary>
/// Draggable tool that follows the cursor while IsDragWork is true. The area test uses only area's
/// BL and TR children, as lower-left and upper-right corners.
/// </summary>
public class DragGeneral : MonoBehaviour
{
	private Vector3 screenPoint;

	private Vector3 offset;

	private Transform bowlBL;

	private Transform bowlBR;

	private Transform bowlTR;

	private Transform bowlTL;

	public Vector3 oldPos;

	public Vector3 toolInPos;

	public GameObject area;

	public GameObject targetMaterial;

	public bool IsDragWork;

	/// <summary>
	/// area must be assigned and have children named BL, BR, TR and TL. Otherwise the fields stay
	/// null and the bounds test in OnMouseDrag throws.
	/// </summary>
	private void Awake()
	{
		bowlBL = area.transform.Find("BL");
		bowlBR = area.transform.Find("BR");
		bowlTR = area.transform.Find("TR");
		bowlTL = area.transform.Find("TL");
	}

	/// <summary>
	/// Stores the offset from the cursor's world point to the object, so dragging keeps the grab
	/// point instead of snapping the object's centre to the cursor.
	/// </summary>
	private void OnMouseDown()
	{
		if (IsDragWork)
		{
			offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
			Cursor.visible = true;
			DeActivateTheHint();
		}
	}

	private void OnMouseDrag()
	{
		if (!IsDragWork)
		{
			return;
		}
		if (IsDragWork)
		{
			Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
			// Cursor world point plus the stored offset. z is then forced to 15 whatever the
			// camera returns.
			Vector3 vector = Camera.main.ScreenToWorldPoint(position) + offset;
			Vector3 position2 = new Vector3(vector.x, vector.y, 15f);
			base.transform.position = position2;
			// Strict comparisons: a position exactly on an edge counts as outside, which pauses
			// the butter tweens.
			if (base.gameObject.transform.position.x > bowlBL.transform.position.x && base.gameObject.transform.position.y > bowlBL.transform.position.y && base.gameObject.transform.position.x < bowlTR.transform.position.x && base.gameObject.transform.position.y< bowlTR.transform.position.y)
			{
				Debug.Log("aera");
				// Only the object named ButterKnifeParent butters; any other DragGeneral object
				// just drags.
				if (base.gameObject.name == "ButterKnifeParent")
				{
					SoundManager.instance.PlayMusicInDrag(SoundManager.instance.scretch);
					// Turn 0 butters Bread1. The knife's butter fades to alpha 0 while the slice's
					// butter layer (child 0) fades to 1, both over 5 s. The ids 11 and 12 let the
					// pause calls below stop them when the knife leaves the area or is released.
					if (GameManager.Instance.breadSlicesButterTurn == 0)
					{
						base.gameObject.transform.Find("ButterOnKnife").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 5f).SetId(11);
						GameObject.Find("Bread1").transform.GetChild(0).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 5f).SetId(12);
						// Once the slice layer passes alpha 0.8, the knife returns and its butter
						// is made opaque again for the second slice. Bread1 shrinks aside, Bread2
						// moves in and the turn becomes 1. This reads
						// privadexExampleManagerBreadCutting, not the baking manager.
						if (GameObject.Find("Bread1").transform.GetChild(0).GetComponent<SpriteRenderer>().color.a > 0.8f)
						{
							privadexExampleManagerBreadCutting.sharedManager.handHintParent.transform.Find("HandHintBread").GetComponent<HandHint>().HideSwipeHint();
							Debug.Log("First Compted");
							IsDragWork = false;
							base.gameObject.transform.DOLocalMove(oldPos, 0.5f);
							base.gameObject.transform.Find("ButterOnKnife").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							DOTween.Pause(11);
							GameObject.Find("Bread1").transform.DOLocalMove(new Vector3(-2f, 5.5f, 0f), 0.25f);
							GameObject.Find("Bread1").transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.25f);
							GameObject.Find("Bread2").transform.DOLocalMove(new Vector3(-0.97f, 3.44f, 0f), 0.25f);
							GameManager.Instance.breadSlicesButterTurn = 1;
							GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
							SoundManager.instance.PlaySingle(SoundManager.instance.niceSounds[UnityEngine.Random.Range(0, SoundManager.instance.niceSounds.Length)]);
							// Drag input stays off for 1 s while the knife tweens back to oldPos
							// over 0.5 s, then turns back on.
							TimersManager.SetTimer(this, 1f, delegate
							{
								IsDragWork = true;
							});
						}
					}
					else if (GameManager.Instance.breadSlicesButterTurn == 1)
					{
						// Turn 1 repeats the fade on Bread2 with ids 13 and 14. On completion it
						// shows the Next button and leaves IsDragWork false with no timer, so the
						// knife stays idle after this.
						base.gameObject.transform.Find("ButterOnKnife").GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 0f), 5f).SetId(13);
						GameObject.Find("Bread2").transform.GetChild(0).GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 5f).SetId(14);
						if (GameObject.Find("Bread2").transform.GetChild(0).GetComponent<SpriteRenderer>().color.a > 0.8f)
						{
							SoundManager.instance.PlaySingle(SoundManager.instance.yeahSound);
							Debug.Log("First Compted");
							GameObject.Find("Heart1").GetComponent<ParticleSystem>().Play();
							IsDragWork = false;
							DOTween.Pause(13);
							base.gameObject.transform.DOLocalMove(oldPos, 0.5f);
							base.gameObject.transform.Find("ButterOnKnife").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
							privadexExampleManagerBreadCutting.sharedManager.buttons.transform.Find("BtnNext").GetComponent<BtnInOutManager>().BtnInn();
						}
					}
				}
			}
			else
			{
				// Outside the area all four butter tweens pause, so buttering only advances while
				// the knife is over the bread.
				DOTween.Pause(11);
				DOTween.Pause(12);
				DOTween.Pause(13);
				DOTween.Pause(14);
			}
		}
	}

	/// <summary>
	/// Skipped when IsDragWork is false, e.g. right after a completion that already sent the knife
	/// home. Otherwise it returns the tool to oldPos, stops the drag sound and pauses the butter
	/// tweens.
	/// </summary>
	private void OnMouseUp()
	{
		if (IsDragWork)
		{
			Cursor.visible = true;
			DeActivateTheHint();
			base.gameObject.transform.DOLocalMove(oldPos, 0.5f);
			SoundManager.instance.StopPlaySingle();
			DOTween.Pause(11);
			DOTween.Pause(12);
			DOTween.Pause(13);
			DOTween.Pause(14);
		}
	}

	/// <summary>
	/// Endless yoyo punch-scale pulse (-1 loops) tagged with id 1 so DeActivateTheHint can find it.
	/// </summary>
	private void ActivateTheHint()
	{
		base.gameObject.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.5f, 0, 0f).SetLoops(-1, LoopType.Yoyo).SetId(1)
			.SetEase(Ease.Linear)
			.SetRelative();
	}

	/// <summary>
	/// DOTween.Pause(1) pauses every tween with id 1 on any object, not only this one. The scale
	/// then eases back to one over 0.25 s.
	/// </summary>
	private void DeActivateTheHint()
	{
		DOTween.Pause(1);
		base.gameObject.transform.DOScale(Vector3.one, 0.25f);
	}

	/// <summary>
	/// Starts the pulse hint and enables dragging. The pulse stops on the first OnMouseDown.
	/// </summary>
	public void InitiateObject()
	{
		ActivateTheHint();
		IsDragWork = true;
	}
}
