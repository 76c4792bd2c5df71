/*
 * Runs a one-scene spa sequence in seven stages, each a different dragged tool, and each stage
 * unlocks only when the previous one's flag is set. Update sends mouse or touch input to
 * OnTouchBegin, OnTouchMoved and OnTouchEnded. These share selectedItem, previousLocation, offset
 * and the stop lock. Dragging a tool over its target fades sprites in or out a little each frame.
 * When a target is finished, a DOTween chain returns the tool, removes it from arrayOfTools, sets
 * the next stage flag, slides parentOfTools left and highlights the new first tool.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BrideSpaScene : MonoBehaviour
{
	/// <summary>
	/// Slid to a fixed local X after each stage, from -5.40 after the first mask to -39.14 after
	/// the rinse.
	/// </summary>
	public GameObject parentOfTools;
	/// <summary>
	/// Must hold the tools in stage order, because every completion highlights whatever is now at
	/// index 0 as the next tool.
	/// </summary>
	public List<GameObject> arrayOfTools = new List<GameObject>();
	/// <summary>
	/// Index 0 is faded in by brush1 and washed off by Mask1shower; index 1 does the same for
	/// brush2 and Mask2shower.
	/// </summary>
	public SpriteRenderer[] arrayOfMasks = new SpriteRenderer[0];
	/// <summary>
	/// Tapping maskG drags the brush at index 0 and tapping maskY drags index 1; the mask tool
	/// itself never moves.
	/// </summary>
	public GameObject[] arrayOfMasksBrushes = new GameObject[0];
	[Header("Particle System")]
	public GameObject hitPS;
	public GameObject fireworks;
	[Header("ShampooBubbles")]
	public List<SpriteRenderer> arrayOfShampooBubbles = new List<SpriteRenderer>();
	/// <summary>
	/// Holds the fully shown bubbles so the rinse stage can fade them out again; it empties as each
	/// reaches alpha 0.
	/// </summary>
	List<SpriteRenderer> arrayOfShampooBubblesTemp = new List<SpriteRenderer>();
	[Header("WaterDrops")]
	public List<SpriteRenderer> arrayOfWaterDrops = new List<SpriteRenderer>();
	public GameObject nextButton;
	public int ToLoadScene;
	Camera myCamera;
	Vector3 location;
	GameObject selectedItem;
	Vector3 previousLocation;
	/// <summary>
	/// Set while a tool is being dragged or its finish animation is playing, so no second tool can
	/// be picked up.
	/// </summary>
	bool stop;
	Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the tool and the pointer at press time, so the tool keeps its grip
	/// point while dragged.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Stage flags, set in order; each one gates both picking up the next tool and its drag branch.
	/// </summary>
	bool mask1Done;
	bool shower1Done;
	bool mask2Done;
	bool shower2Done;
	bool shampooDone;
	bool shower3Done;
	bool dryerDone;


	// Use this for initialization
	void Start ()
	{
		myCamera = Camera.main;
		TsAdsManager.InitializeAdmobInterstitial();
		// Only the first tool pulses at the start; every later tool waits at half alpha until a
		// finished stage lights it up.
		arrayOfTools[0].transform.DOScale(0.65f, 1f).SetLoops(-1);
		for (int i= 1; i<arrayOfTools.Count;i++)
		{
			arrayOfTools[i].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			// The shampoo's cap is a separate sprite, so it has to be dimmed too.
			if (arrayOfTools [i].name == "shampoo") {
				arrayOfTools[i].transform.Find("shampooCap").gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// to handle mouse and finger in one function according to the platform
		if (Input.GetMouseButtonDown (0)) {
			OnTouchBegin ();
		} else if (Input.GetMouseButtonUp (0)) {
			OnTouchEnded ();
		}
		else if (Input.GetMouseButton (0)) {
			// Because the checks are chained with else-if, the press frame only runs OnTouchBegin
			// and the release frame only runs OnTouchEnded, so dragging starts on the next frame.
			OnTouchMoved ();
		}
	}
		
	// the first touch when press on screen
	void OnTouchBegin(){
		// get the location of touch in world coordinates
		location = myCamera.ScreenToWorldPoint(Input.mousePosition);
		// we need it in 2D to handle lighting and sorting layers
		location.z = 0f;


		// While stop is set, every press is ignored, including the time the finish animation runs
		// after selectedItem has already been cleared.
		if (!stop) {// if the process on one item is not finished yet, wait until it finishes to handle the next one
			for (int i = 0; i < arrayOfTools.Count; i++) { // loop to check each of the tools
				// Tools are tested against sprite bounds at z = 0, so any point inside the
				// rectangle counts, even on transparent pixels.
				if (arrayOfTools [i].GetComponent<SpriteRenderer> ().bounds.Contains (location)) {// check if the clicked location is inside it
					if (arrayOfTools [i].name == "maskG") {// check the name of the clicked item to know specific things about it
						arrayOfTools [i].transform.DOKill ();
						// The maskG tool is not dragged; its brush is placed one unit left and one
						// unit down from the press and dragged instead.
						selectedItem = arrayOfMasksBrushes [0];
						selectedItem.transform.position = location - new Vector3 (1f, 1f, 0f);
						// The brush turns to 180 degrees and then wobbles endlessly in +10 degree
						// steps until OnTouchEnded kills its tweens.
						selectedItem.transform.DORotate (new Vector3 (0f, 0f, 180f), 0.5f).OnComplete(()=>
							{
								selectedItem.transform.DORotate (new Vector3 (0f, 0f, selectedItem.transform.rotation.eulerAngles.z + 10f), 0.2f).SetLoops (-1);
							});
					} else if (arrayOfTools [i].name == "Mask1shower" && mask1Done) {
						// Shower, shampoo and dryer tools are dragged directly, and their sound
						// and particles start as soon as they are grabbed.
						selectedItem = arrayOfTools [i];
						arrayOfTools [i].transform.DOKill ();
						selectedItem.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Play ();
						selectedItem.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Play ();
					} else if (arrayOfTools [i].name == "maskY" && shower1Done) {
						arrayOfTools [i].transform.DOKill ();
						// Same as the first brush, except that the second brush turns to 180 once
						// and does not wobble.
						selectedItem = arrayOfMasksBrushes [1];
						selectedItem.transform.position = location - new Vector3 (1f, 1f, 0f);
						selectedItem.transform.DORotate (new Vector3 (0f, 0f, 180f), 0.5f);
					} else if (arrayOfTools [i].name == "Mask2shower" && mask2Done) {
						selectedItem = arrayOfTools [i];
						arrayOfTools [i].transform.DOKill ();
						selectedItem.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Play ();
						selectedItem.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Play ();
					} else if (arrayOfTools [i].name == "shampoo" && shower2Done) {
						selectedItem = arrayOfTools [i];
						arrayOfTools [i].transform.DOKill ();
						selectedItem.transform.Find ("SpraySound").gameObject.GetComponent<AudioSource> ().Play ();
						selectedItem.transform.Find ("ShampooPS").gameObject.GetComponent<ParticleSystem> ().Play ();
					} else if (arrayOfTools [i].name == "ShampooShower" && shampooDone) {
						selectedItem = arrayOfTools [i];
						arrayOfTools [i].transform.DOKill ();
						selectedItem.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Play ();
						selectedItem.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Play ();
					}else if (arrayOfTools [i].name == "dryer" && shower3Done) {
						selectedItem = arrayOfTools [i];
						arrayOfTools [i].transform.DOKill ();
						selectedItem.transform.Find ("WhiteSmoke").gameObject.GetComponent<ParticleSystem> ().Play ();
						// The dryer tilts while held, and OnTouchEnded tilts it back to 39.299
						// degrees.
						selectedItem.transform.DORotate (new Vector3 (0f, 0f, -34.190f), 0.3f);
						selectedItem.transform.Find ("DryerSound").gameObject.GetComponent<AudioSource> ().Play ();
					}

					// selectedItem is still null if the tapped tool's stage is locked, so nothing
					// is grabbed and stop stays false.
					if (selectedItem != null) {
						SoundManager.instance.PlayEffect (SoundManager.instance.itemClick);
						// This is the spot the tool jumps back to when its stage ends or it is
						// released; for a brush it is where the brush was just placed.
						previousLocation = selectedItem.transform.position; // store the location of the selected item
						stop = true;// stop other items from moving to prevent overlapping
						// handle the bug of the shadow
						if (selectedItem.transform.Find ("shadow")) {
							// The shadow is hidden while dragging and shown again in OnTouchEnded.
							selectedItem.transform.Find ("shadow").gameObject.SetActive (false);
						}
						// get the distance between the clicked location and the ge of the the item
						offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
					}

				}
			}
		}

	}

	// handle the item when it is moved
	void OnTouchMoved()
	{		
		// Runs every held frame; each branch below changes a target's alpha by a fixed amount per
		// frame, so progress depends on frame rate.
		if (selectedItem != null) {
			// set the mouse position in 2d to get the world point
			Vector2 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
			// move sthe item to the touch location plus the distance between the location and its border(to avoid item location change)
			Vector3 position = myCamera.ScreenToWorldPoint(mousePosition) + offset;
			// make the item follow the touch location
			selectedItem.transform.position = position;

			// Brush branches test the brush's pivot against the mask's sprite bounds; shower
			// branches instead test for overlapping collider bounds.
			if (selectedItem.name == "brush1") {
				if (arrayOfMasks [0].bounds.Contains (selectedItem.transform.position)) {
					// Adds 0.01 alpha per frame while the brush is inside the mask; starting from
					// alpha 0 that takes about 100 frames.
					arrayOfMasks[0].color = new Color (arrayOfMasks [0].color.r, arrayOfMasks [0].color.g, arrayOfMasks [0].color.b, arrayOfMasks [0].color.a + 0.01f);
					float alpha = arrayOfMasks [0].color.a;
					if (alpha >= 1f) {
						// Done
						GameObject temp = selectedItem;
						// Clearing selectedItem ends dragging and makes OnTouchEnded skip this
						// tool, while stop stays true until the scale-out callback clears it.
						selectedItem = null;
						SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
						// One jump of height 1 back to previousLocation over 1 second, then a 0.5
						// second shrink to zero; the stage only advances after both.
						temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
							()=>
							{
								temp.transform.DOScale(0f,0.5f).OnComplete (
									()=>
									{
										// particle system
										SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
										hitPS.GetComponent<ParticleSystem>().Play();
										stop = false;// play again
										// Removes index 0, which must be maskG here, because the
										// dragged brush itself is not in arrayOfTools.
										arrayOfTools.Remove(arrayOfTools[0]);
										temp = null;
										mask1Done = true;
										// GOTO AREA 2 CONTAIN OTHER MASKS
										parentOfTools.transform.DOLocalMoveX(-5.40f, 1f).SetEase(Ease.InOutBack);
										// The tool that was second is now at index 0, so it goes
										// from half to full alpha and starts pulsing 0.05 below
										// its current scale.
										arrayOfTools[0].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
										arrayOfTools[0].transform.DOScale(arrayOfTools[0].transform.localScale.x - 0.05f, 1f).SetLoops(-1);
									});
							});
					}
				}

			} else if (selectedItem.name == "Mask1shower" && mask1Done) {
				// Both the mask and the shower need a PolygonCollider2D; their axis-aligned bounds
				// only have to overlap.
				if (arrayOfMasks [0].GetComponent<PolygonCollider2D> ().bounds.Intersects (selectedItem.GetComponent<PolygonCollider2D> ().bounds)) {
					// Removes 0.01 alpha per frame of overlap, so a fully shown mask needs about
					// 100 such frames to wash off.
					arrayOfMasks[0].color = new Color (arrayOfMasks [0].color.r, arrayOfMasks [0].color.g, arrayOfMasks [0].color.b, arrayOfMasks [0].color.a - 0.01f);
					float alpha = arrayOfMasks [0].color.a;
					if (alpha <= 0) {
						// DONE
						GameObject temp = selectedItem;
						selectedItem = null;
						SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
						temp.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Stop ();
						temp.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Stop ();
						temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
							()=>
							{
								temp.transform.DOScale(0f,0.5f).OnComplete (
									()=>
									{
										// particle system
										SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
										hitPS.GetComponent<ParticleSystem>().Play();
										stop = false;
										// Shower tools are in arrayOfTools themselves, so they are
										// removed by reference instead of by index.
										arrayOfTools.Remove(temp);
										temp = null;
										shower1Done = true;
										// GoTO AREA2
										parentOfTools.transform.DOLocalMoveX(-11.39f, 1f).SetEase(Ease.InOutBack);
										arrayOfTools[0].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
										arrayOfTools[0].transform.DOScale(arrayOfTools[0].transform.localScale.x - 0.05f, 1f).SetLoops(-1);
									});
							});
					}
				}
			} else if (selectedItem.name == "brush2") {
				// Second mask, same flow as brush1 but on arrayOfMasks[1]; the tool removed from
				// index 0 must be maskY.
				if (arrayOfMasks [1].bounds.Contains (selectedItem.transform.position)) {
					arrayOfMasks[1].color = new Color (arrayOfMasks [1].color.r, arrayOfMasks [1].color.g, arrayOfMasks [1].color.b, arrayOfMasks [1].color.a + 0.01f);
					float alpha = arrayOfMasks [1].color.a;
					if (alpha >= 1f) {
						// Done
						GameObject temp = selectedItem;
						selectedItem = null;
						SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
						temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
							()=>
							{
								temp.transform.DOScale(0f,0.5f).OnComplete (
									()=>
									{
										SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
										hitPS.GetComponent<ParticleSystem>().Play();
										stop = false;
										arrayOfTools.Remove(arrayOfTools[0]);
										temp = null;
										mask2Done = true;
										// GoTO AREA 3
										parentOfTools.transform.DOLocalMoveX(-18.45f, 1f).SetEase(Ease.InOutBack);
										arrayOfTools[0].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
										arrayOfTools[0].transform.DOScale(arrayOfTools[0].transform.localScale.x - 0.05f, 1f).SetLoops(-1);
									});
							});
					}
				}
			} else if (selectedItem.name == "Mask2shower" && mask2Done) {
				// Second rinse, same flow as Mask1shower but on arrayOfMasks[1].
				if (arrayOfMasks [1].GetComponent<PolygonCollider2D> ().bounds.Intersects (selectedItem.GetComponent<PolygonCollider2D> ().bounds)) {
					arrayOfMasks[1].color = new Color (arrayOfMasks [1].color.r, arrayOfMasks [1].color.g, arrayOfMasks [1].color.b, arrayOfMasks [1].color.a - 0.01f);
					float alpha = arrayOfMasks [1].color.a;
					if (alpha <= 0) {
						GameObject temp = selectedItem;
						selectedItem = null;
						SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
						temp.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Stop ();
						temp.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Stop ();
						temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
							()=>
							{
								temp.transform.DOScale(0f,0.5f).OnComplete (
									()=>
									{
										SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
										hitPS.GetComponent<ParticleSystem>().Play();
										stop = false;
										arrayOfTools.Remove(temp);
										temp = null;
										shower2Done = true;
										parentOfTools.transform.DOLocalMoveX(-25.55f, 1f).SetEase(Ease.InOutBack);
										// After this rinse the shampoo is the first tool, so its
										// separately dimmed cap is lit up as well.
										arrayOfTools[0].transform.Find("shampooCap").gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
										arrayOfTools[0].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
										arrayOfTools[0].transform.DOScale(arrayOfTools[0].transform.localScale.x - 0.05f, 1f).SetLoops(-1);
									});
							});
					}
				}
			} else if (selectedItem.name == "shampoo" && shower2Done) {
				// The spray keeps playing even if something stopped it while the shampoo is still
				// held.
				if (!selectedItem.transform.Find ("ShampooPS").gameObject.GetComponent<ParticleSystem> ().isPlaying) {
					selectedItem.transform.Find ("ShampooPS").gameObject.GetComponent<ParticleSystem> ().Play ();
				}
				for (int i = 0; i < arrayOfShampooBubbles.Count; i++) {
					SpriteRenderer item = arrayOfShampooBubbles [i];
					// A bubble is hit by the cap's position, not by the bottle's pivot.
					if (item.bounds.Contains (selectedItem.transform.Find ("shampooCap").transform.position)) {
						// Adds 0.04 alpha per frame, so a bubble starting at 0 fills in about 25
						// frames.
						item.color = new Color (item.color.r, item.color.g, item.color.b, item.color.a + 0.04f);
						if (item.color.a >= 1) {
							// A filled bubble moves from the pending list to the rinse list, so
							// the shampoo stage ends when the first list is empty.
							arrayOfShampooBubbles.Remove (item);
							arrayOfShampooBubblesTemp.Add (item);
							if (arrayOfShampooBubbles.Count == 0) {
								// shampoo is finised
								GameObject temp = selectedItem;
								selectedItem = null;
								SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
								temp.transform.Find ("SpraySound").gameObject.GetComponent<AudioSource> ().Stop ();
								temp.transform.Find ("ShampooPS").gameObject.GetComponent<ParticleSystem> ().Stop ();
								for (int j = 0; j < arrayOfWaterDrops.Count; j++) {
									SpriteRenderer item1 = arrayOfWaterDrops [j];
									// Water drops are made fully visible here, ready for the dryer
									// stage; only alpha is changed, so they must already be in the
									// scene.
									item1.color = new Color (item1.color.r, item1.color.g, item1.color.b, 1);
								}
								temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
									()=>
									{
										temp.transform.DOScale(0f,0.5f).OnComplete (
											()=>
											{
												SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
												hitPS.GetComponent<ParticleSystem>().Play();
												stop = false;
												arrayOfTools.Remove(temp);
												temp = null;
												shampooDone = true;
												//area 4
												parentOfTools.transform.DOLocalMoveX(-31.61f, 1f).SetEase(Ease.InOutBack);
												arrayOfTools[0].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
												arrayOfTools[0].transform.DOScale(arrayOfTools[0].transform.localScale.x - 0.05f, 1f).SetLoops(-1);
											});
									});
							}
						}
					}
				}
			}
			else if (selectedItem.name == "ShampooShower" && shampooDone) {
				// Fades the bubbles collected during shampooing by 0.02 alpha per overlapping
				// frame, about 50 frames each from alpha 1.
				for (int i = 0; i < arrayOfShampooBubblesTemp.Count; i++) {
					SpriteRenderer item = arrayOfShampooBubblesTemp [i];
					// Uses the shower's PolygonCollider2D bounds against each bubble's sprite
					// bounds.
					if (item.bounds.Intersects (selectedItem.GetComponent<PolygonCollider2D> ().bounds)) {
						item.color = new Color (item.color.r, item.color.g, item.color.b, item.color.a - 0.02f);
						if (item.color.a <= 0) {
							// The rinse ends when the last collected bubble reaches zero alpha.
							arrayOfShampooBubblesTemp.Remove (item);
							if (arrayOfShampooBubblesTemp.Count == 0) {
								GameObject temp = selectedItem;
								selectedItem = null;
								SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
								temp.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Stop ();
								temp.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Stop ();
								temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
									()=>
									{
										temp.transform.DOScale(0f,0.5f).OnComplete (
											()=>
											{
												SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
												hitPS.GetComponent<ParticleSystem>().Play();
												stop = false;
												arrayOfTools.Remove(temp);
												temp = null;
												shower3Done = true;
												// area 5
												parentOfTools.transform.DOLocalMoveX(-39.14f, 1f).SetEase(Ease.InOutBack);
												arrayOfTools[0].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
												arrayOfTools[0].transform.DOScale(arrayOfTools[0].transform.localScale.x - 0.05f, 1f).SetLoops(-1);
											});
									});
							}

						}
					}
				}

			}  else if (selectedItem.name == "dryer" && shampooDone) {
				// Drying needs a child named dryingPoint with a PolygonCollider2D; a drop counts
				// as hit when its pivot lies inside that collider's bounds.
				for (int i = 0; i < arrayOfWaterDrops.Count; i++) {
					SpriteRenderer dropItem = arrayOfWaterDrops [i];
					if (selectedItem.transform.Find("dryingPoint").gameObject.GetComponent<PolygonCollider2D> ().bounds.Contains (dropItem.transform.position)) {
						// Each drop loses 0.02 alpha per frame, about 50 frames from the full
						// alpha set when shampooing ended.
						dropItem.color = new Color (dropItem.color.r, dropItem.color.g, dropItem.color.b, dropItem.color.a - 0.02f);
						if (dropItem.color.a <= 0) {
							arrayOfWaterDrops.Remove (dropItem);
							if (arrayOfWaterDrops.Count == 0) {
								GameObject temp = selectedItem;
								selectedItem = null;
								temp.transform.Find ("DryerSound").gameObject.GetComponent<AudioSource> ().Stop ();
								temp.transform.Find ("WhiteSmoke").gameObject.GetComponent<ParticleSystem> ().Stop ();
								SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps [Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
								temp.transform.DOJump(previousLocation,1f,1,1f).OnComplete (
									()=>
									{
										temp.transform.DOScale(0f,0.5f).OnComplete (
											()=>
											{
												SoundManager.instance.PlayEffect (SoundManager.instance.ParticleEffect_01);
												hitPS.GetComponent<ParticleSystem>().Play();
												//finish
												nextButton.SetActive(true);
												// The dryer is hidden after its shrink, and stop is
												// not cleared, so no later press can pick anything
												// up.
												temp.SetActive(false);
												arrayOfTools.Remove(temp);
												temp = null;
												shower3Done = true;
												// Unlike the earlier stages, this slide goes 4 units
												// left of the current position and uses Ease.InBack.
												parentOfTools.transform.DOLocalMoveX(parentOfTools.transform.localPosition.x - 4f, 1f).
												SetEase(Ease.InBack);// GoToArea6
											});
									});
							}

						}
					}
				}
			}
		}
	}

	// the last touch when finger is up
	void OnTouchEnded(){
		// Only a release during an unfinished drag gets here; after a stage finishes, selectedItem
		// is already null.
		if (selectedItem != null && stop) {
			// handle shadow bug
			if (selectedItem.transform.Find ("shadow")) {
				selectedItem.transform.Find ("shadow").gameObject.SetActive (true);
			}
			// DOKill stops the wobble loop before the brush is turned back to 0 degrees and sent
			// toward a fixed point.
			if(selectedItem.name == "brush1" || selectedItem.name == "brush2"){
				selectedItem.transform.DOKill ();
				selectedItem.transform.DORotate (new Vector3(0f,0f,0f),0.3f);
				selectedItem.transform.DOMove (new Vector3 (-6.810f, -4.370f, 0f), 0.5f);
			}
			else if(selectedItem.name == "dryer"){
				selectedItem.transform.Find ("DryerSound").gameObject.GetComponent<AudioSource> ().Stop ();
				// Stopping the sound and smoke here means a released dryer has to be grabbed again
				// to restart them.
				selectedItem.transform.DORotate (new Vector3(0f,0f,39.299f),0.3f);
				selectedItem.transform.Find ("WhiteSmoke").gameObject.GetComponent<ParticleSystem> ().Stop ();
			}
			else if(selectedItem.name == "Mask1shower" || selectedItem.name == "Mask2shower" || selectedItem.name == "ShampooShower"){
				// All three showers use the same child names, so one branch stops them all.
				selectedItem.transform.Find ("ShowerSound").gameObject.GetComponent<AudioSource> ().Stop ();
				selectedItem.transform.Find ("WaterDropPS").gameObject.GetComponent<ParticleSystem> ().Stop ();
			}
			else if(selectedItem.name == "shampoo"){
				selectedItem.transform.Find ("SpraySound").gameObject.GetComponent<AudioSource> ().Stop ();
				selectedItem.transform.Find ("ShampooPS").gameObject.GetComponent<ParticleSystem> ().Stop ();
			}
			// return to original place
			selectedItem.transform.position = previousLocation;
			// Alpha progress is kept on release, so grabbing the tool again continues where it
			// stopped.
			selectedItem = null;
			stop = false;
		}
	}


	/// <summary>
	/// Public entry that starts the fade-and-load coroutine.
	/// </summary>
	public void GoToNextScene(){
		StartCoroutine (NextScene());
	}

	IEnumerator NextScene(){
		// Starts the screen fade with argument 1, then waits 0.8 seconds before loading the scene.
		ScreenFader.instance.sceneLoaded (1);
		yield return new WaitForSeconds (0.8f);
		// Loads the scene given by ToLoadScene through LoadingScene.
		LoadingScene.LoadScene (ToLoadScene);
	}

}
