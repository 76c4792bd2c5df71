/*
 * Runs a two-stage drag-and-drop baking sequence driven by mouse input and DOTween chains. Update
 * routes press, hold and release to three touch handlers, which branch on the Part1 and Part2
 * flags. In the first stage the bowl is dragged until its pour point is inside a mould; in the
 * second, each mould is dragged into the oven. A successful drop clears selectedItem and starts a
 * chain of tween callbacks that plays the animation and sounds, brings the next item in, and then
 * sets stop back to false. The shared stop flag blocks new pick-ups during a drag or a chain, and
 * the third mould of each stage either switches stages or reveals the next button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DoughBakingScene : MonoBehaviour
{
    /// <summary>
    /// Looping hint object. Each show path places and rotates it and starts an endless DOMoveY
    /// loop, and each hide path calls DOKill so the loop does not keep running while it is hidden.
    /// </summary>
    [Space(10)]
    public GameObject indicator;
    /// <summary>
    /// Stage flags. Part1 starts true and is cleared, with Part2 set, only at the end of the third
    /// pour. The handlers test Part1 first, so the two stages never run together.
    /// </summary>
    private bool Part1 = true;
    public GameObject nextButton;

    public GameObject bowl;
    public GameObject microwaveOven;
    [Header("Mould")]
    public GameObject[] arrayOfMoulds = new GameObject[0];
    public Text precentageText;
    private float precentage;

	[Header("Particle System")]
    public GameObject hitPS;
    public GameObject fireworks;

    private Camera myCamera;

    /// <summary>
    /// The item being dragged. It is set to null as soon as a drop target is hit, so later moves
    /// and the release handler ignore it while the animation plays.
    /// </summary>
    private GameObject selectedItem;
    /// <summary>
    /// True from pick-up until either a release before the target or the end of an animation chain;
    /// while it is true, OnTouchBegin picks nothing up.
    /// </summary>
    private bool stop;

    private Vector3 location;
    /// <summary>
    /// Where the dragged item started. The release handler snaps back to it, and the pour chain
    /// jumps the bowl back to it.
    /// </summary>
    private Vector3 previousPosition;
    private Vector3 screenPoint;
    /// <summary>
    /// Gap between the item and the pointer's world point at pick-up. Adding it on every move keeps
    /// the grab point under the pointer instead of centring the item on it.
    /// </summary>
    private Vector3 offset;

	private bool Part2;

	void Start () 
	{
        myCamera = Camera.main;

        // Slides the first mould to x 2.63, the same x that each later mould is brought to in
        // stage one.
        arrayOfMoulds[0].transform.DOMoveX(2.63f, 1);

		indicator.SetActive(true);
		indicator.transform.position = new Vector3(2.71f, -0.54f, 1);
		indicator.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,131.80f));
		// SetLoops(-1) repeats forever, so the tween only ends when DOKill is called on hide.
		indicator.transform.DOMoveY(0.63f , 0.5f).SetLoops(-1);

        SoundManager.instance.PlayEffect(SoundManager.instance.LetsGetCreative);
    }
	
    void Update()
	{
        // Because the checks run in this order, the press frame runs only OnTouchBegin and the
        // release frame only OnTouchEnded; OnTouchMoved covers the held frames in between.
        if (Input.GetMouseButtonDown(0))
		{
            OnTouchBegin();
        }
		else if(Input.GetMouseButtonUp(0))
		{
            OnTouchEnded();
        }
		else if(Input.GetMouseButton(0))
		{
            OnTouchMoved();
        }
    }

    void OnTouchBegin()
	{
        location = myCamera.ScreenToWorldPoint(Input.mousePosition);
        // Bounds.Contains compares all three axes, so the pointer point is flattened to z 0 to
        // share the sprites' plane.
        location.z = 0;

		if(Part1)
		{
	        // Allows one pick-up at a time, since stop stays true through the drag and any
	        // animation chain that follows.
	        if(!stop)
	        {
	            if (bowl.GetComponent<SpriteRenderer>().bounds.Contains(location)) 
	            {
	                selectedItem = bowl;

	                previousPosition = selectedItem.transform.position;

					// Tilts the bowl while it is held; OnTouchEnded tweens it back to zero
					// rotation on an early release.
					selectedItem.transform.DORotate(new Vector3(0,0,-45f),0.5f);

					stop = true;

	                //to get the accurate touch position, we need z to be the same on the touch position and the camera's world position.
	                offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

					// Shows the hint again at its starting spot, because OnTouchEnded hides it on
					// every early release.
					indicator.SetActive(true);
					indicator.transform.position = new Vector3(2.71f,-0.54f,1f);
					indicator.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,131.80F));
					indicator.transform.DOMoveY(0.63f , 0.5f).SetLoops(-1);
					
	            }
	        }
		}
		else if(Part2)
		{
			if(!stop)
			{
				// The loop has no break, so if the pointer is over several moulds, the last one in
				// the array becomes selectedItem.
				for(int i = 0; i < arrayOfMoulds.Length; i++)
				{
					GameObject temp = arrayOfMoulds[i];

					if(temp.GetComponent<SpriteRenderer>().bounds.Contains(location))
					{
						selectedItem = temp;

		                previousPosition = selectedItem.transform.position;

						stop = true;

		                //to get the accurate touch position, we need z to be the same on the touch position and the camera's world position.
		                offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

						indicator.SetActive(true);
						// In the oven stage the hint bobs between y -0.79 and -2.21 near the oven
						// instead of near the moulds.
						indicator.transform.position = new Vector3(4.06f,-0.79f,1f);
						indicator.transform.rotation = Quaternion.Euler(new Vector3(0f,0f,0));
						indicator.transform.DOMoveY(-2.21f , 0.5f).SetLoops(-1);
					}
				}
			}
		}
    }
    void OnTouchMoved()
	{
		if(Part1)
		{
			if (selectedItem != null)
			{
	            // A mouse z of 0 gives a point on the camera's plane; adding offset restores the
	            // item's own z along with the grab point.
	            Vector3 curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	            Vector3 newWorldPos = myCamera.ScreenToWorldPoint(curScreenPos) + offset;

	            selectedItem.transform.position = newWorldPos;

	            // Only an object named bowl can trigger a pour.
	            if(selectedItem.name == "bowl")
	            {
		            //first mould
		            if (arrayOfMoulds[0].GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.Find("MixutrePS").position))
		            {
                        // The hit test uses the MixutrePS child's position, not the bowl's pivot.
                        // Moulds are tried in array order, so the first one containing that point
                        // gets the pour.
                        indicator.SetActive(false);
                        indicator.transform.DOKill();

                        GameObject temp = selectedItem;

                        // Clearing selectedItem ends the drag and makes OnTouchEnded skip its
                        // reset. Meanwhile stop stays true, so input stays locked until the chain
                        // below clears it.
                        selectedItem = null;

						// The chain jumps to the pour position (1 s) and starts sound and
						// particles. It then shrinks the mixture and grows Unbakedough to scale 1
						// over 2 s. Finally it stops the effects, returns and rights the bowl, and
						// swaps moulds.
						temp.transform.DOJump(new Vector3(0.80f,1.08f,0),1,1,1).OnComplete(()=>{

							temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Play();
							temp.transform.Find("MixutrePS").gameObject.GetComponent<ParticleSystem>().Play();
							temp.transform.Find("MixutrePS1").gameObject.GetComponent<ParticleSystem>().Play();

							temp.transform.Find("mixtureBowl1").DOScale(new Vector3(0.8646163f,0.66f,0.66f),1);

							arrayOfMoulds[0].transform.Find("Unbakedough").DOScale(1,2).OnComplete(()=>{

								temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Stop();
								temp.transform.Find("MixutrePS").gameObject.GetComponent<ParticleSystem>().Stop();
								temp.transform.Find("MixutrePS1").gameObject.GetComponent<ParticleSystem>().Stop();

								// The jump back and the rotation both last 1 s, so the rotation's
								// completion also marks the end of the jump.
								temp.transform.DOJump(previousPosition,1,1,1);
								temp.transform.DORotate(Vector3.zero,1).OnComplete(()=>{

									//Do a Jump and then move away

                                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                    hitPS.transform.position = temp.transform.position;
                                    hitPS.GetComponent<ParticleSystem>().Play();
                                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

									// The filled mould leaves to x 18.47 first. stop is cleared as
									// soon as the next mould starts moving in, before it arrives.
									arrayOfMoulds[0].transform.DOMoveX(18.47f, 1).OnComplete(()=>{
										arrayOfMoulds[1].transform.DOMoveX(2.63f, 1);
										stop = false;							
									});
								});
							});
						});

		            }
		            //second mould
		            else if (arrayOfMoulds[1].GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.Find("MixutrePS").position))
		            {
                        // Same sequence as the first mould, with its own pour position and mixture
                        // scale, and it brings in the third mould at the end.
                        indicator.SetActive(false);
                        indicator.transform.DOKill();

                        GameObject temp = selectedItem;

                        selectedItem = null;

						temp.transform.DOJump(new Vector3(0.40f,0.66f,0),1,1,1).OnComplete(()=>{

							temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Play();
							temp.transform.Find("MixutrePS").gameObject.GetComponent<ParticleSystem>().Play();
							temp.transform.Find("MixutrePS1").gameObject.GetComponent<ParticleSystem>().Play();

							temp.transform.Find("mixtureBowl1").DOScale(new Vector3(0.8095508f,0.5246162f,0.5246162f),1);

							arrayOfMoulds[1].transform.Find("Unbakedough").DOScale(1,2).OnComplete(()=>{

								temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Stop();
								temp.transform.Find("MixutrePS").gameObject.GetComponent<ParticleSystem>().Stop();
								temp.transform.Find("MixutrePS1").gameObject.GetComponent<ParticleSystem>().Stop();

								temp.transform.DOJump(previousPosition,1,1,1);
								temp.transform.DORotate(Vector3.zero,1).OnComplete(()=>{

									//Do a Jump and then move away
                                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                    hitPS.transform.position = temp.transform.position;
                                    hitPS.GetComponent<ParticleSystem>().Play();
                                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

									arrayOfMoulds[1].transform.DOMoveX(18.47f, 1).OnComplete(()=>{
										arrayOfMoulds[2].transform.DOMoveX(2.63f, 1);									
										stop = false;						
									});
								});
							});
						});
		            }
		            //third mould
		            else if (arrayOfMoulds[2].GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.Find("MixutrePS").position))
		            {
                        indicator.SetActive(false);
                        indicator.transform.DOKill();

                        GameObject temp = selectedItem;

                        selectedItem = null;

						temp.transform.DOJump(new Vector3(0.34f,0.73f,0),1,1,1).OnComplete(()=>{

							temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Play();
							temp.transform.Find("MixutrePS").gameObject.GetComponent<ParticleSystem>().Play();
							temp.transform.Find("MixutrePS1").gameObject.GetComponent<ParticleSystem>().Play();

							// The last pour shrinks the mixture to scale 0.
							temp.transform.Find("mixtureBowl1").DOScale(0,1);

							arrayOfMoulds[2].transform.Find("Unbakedough").DOScale(1,2).OnComplete(()=>{

								temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Stop();
								temp.transform.Find("MixutrePS").gameObject.GetComponent<ParticleSystem>().Stop();
								temp.transform.Find("MixutrePS1").gameObject.GetComponent<ParticleSystem>().Stop();

								temp.transform.DOJump(previousPosition,1,1,1);
								temp.transform.DORotate(Vector3.zero,1).OnComplete(()=>{

									//Do a Jump and then move away
									arrayOfMoulds[2].transform.DOMoveX(18.47f, 1).OnComplete(()=>{

                                        // Unlike the first two pours, the celebration here waits
                                        // until the mould has left.
                                        SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                        hitPS.transform.position = temp.transform.position;
                                        hitPS.GetComponent<ParticleSystem>().Play();
                                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

										// From here on, input is handled by the oven-stage
										// branches.
										Part1 = false;
										Part2 = true;

										bowl.transform.DOMoveX(-12.31f, 1);
										// Every mould is parked at x -10.75, so the oven stage can
										// slide them in one at a time to x -4.6.
										foreach(var item in arrayOfMoulds)
										{
											item.transform.position = new Vector3(-10.75f,-1.34f,0f);
										}

										microwaveOven.transform.DOMoveX(4.24f, 1).OnComplete(()=>	{
											//Add the first mould
											arrayOfMoulds[0].transform.DOMoveX(-4.6f, 1);
											// stop stays true until the oven has arrived and the
											// first mould has started moving in.
											stop = false;
										});
									});
								});
							});
						});
		            }
	            }
			}
		}
		else if(Part2)
		{
			if (selectedItem != null)
			{
	            Vector3 curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	            Vector3 newWorldPos = myCamera.ScreenToWorldPoint(curScreenPos) + offset;

	            selectedItem.transform.position = newWorldPos;

	            // Only these three names are handled; any other selected object can be dragged but
	            // never triggers baking.
	            if(selectedItem.name == "mould1")
	            {
		            // Here the mould's pivot, not a child, must lie inside the oven's sprite
		            // bounds.
		            if (microwaveOven.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
		            {
                        indicator.SetActive(false);
                        indicator.transform.DOKill();
                        GameObject temp = selectedItem;

                        selectedItem = null;
						// The camera pans toward the oven during baking and returns to x 0
						// afterwards.
						myCamera.transform.DOMoveX(3.67f,1);
						temp.transform.DOMove(new Vector3(3.72f,-0.84f,0),1).OnComplete(()=>{

							// OvenSound is looked up by name at each use, so it must be an active
							// object in the scene for GameObject.Find to return it.
							GameObject.Find("OvenSound").GetComponent<AudioSource>().Play();

							microwaveOven.transform.Find("openDoor").gameObject.SetActive(false);
							microwaveOven.transform.Find("closeDoor").gameObject.SetActive(true);

							// The baking time is this 4 s tween of the bakedDough sprite's colour
							// to opaque white; every later step waits on its completion.
							temp.transform.Find("bakedDough").gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1),4).OnComplete(()=>{

								GameObject.Find("OvenSound").GetComponent<AudioSource>().Stop();
                                SoundManager.instance.PlayEffect(SoundManager.instance.bipSound);

								microwaveOven.transform.Find("openDoor").gameObject.SetActive(true);
								microwaveOven.transform.Find("closeDoor").gameObject.SetActive(false);

								// The mould drops to y -1.75, then slides off to x 14.98 while the
								// camera pans back.
								temp.transform.DOMoveY(-1.75f, 1).OnComplete(()=>{

                                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                    hitPS.transform.position = microwaveOven.transform.position;
                                    hitPS.GetComponent<ParticleSystem>().Play();

									temp.transform.DOMove(new Vector3(14.98f,-0.91f,0), 1);

									// stop is cleared and the next mould slides in only after the
									// camera has fully returned.
									myCamera.transform.DOMoveX(0,1).OnComplete(()=>{
                                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
										temp = null;
										stop = false;

										//Add the cookie to the second mould
										arrayOfMoulds[1].transform.DOMoveX(-4.6f, 1);
									});	
								});
							});
						});
		            }            
	            }
	            else if(selectedItem.name == "mould2")
	            {
		            // Same flow as mould1; it ends by bringing in the third mould.
		            if (microwaveOven.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
		            {
                        indicator.SetActive(false);
                        indicator.transform.DOKill();

                        GameObject temp = selectedItem;

                        selectedItem = null;
						myCamera.transform.DOMoveX(3.67f,1);
						temp.transform.DOMove(new Vector3(3.72f,-0.84f,0),1).OnComplete(()=>{

							GameObject.Find("OvenSound").GetComponent<AudioSource>().Play();

							microwaveOven.transform.Find("openDoor").gameObject.SetActive(false);
							microwaveOven.transform.Find("closeDoor").gameObject.SetActive(true);

							temp.transform.Find("bakedDough").gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1),4).OnComplete(()=>{

								GameObject.Find("OvenSound").GetComponent<AudioSource>().Stop();
                                SoundManager.instance.PlayEffect(SoundManager.instance.bipSound);

								microwaveOven.transform.Find("openDoor").gameObject.SetActive(true);
								microwaveOven.transform.Find("closeDoor").gameObject.SetActive(false);

								temp.transform.DOMoveY(-1.75f, 1).OnComplete(()=>{

                                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                    hitPS.transform.position = microwaveOven.transform.position;
                                    hitPS.GetComponent<ParticleSystem>().Play();

									temp.transform.DOMove(new Vector3(14.98f,-0.91f,0), 1);

									myCamera.transform.DOMoveX(0,1).OnComplete(()=>{
                                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
										temp = null;
										stop = false;

										//Add the cookie to the third mould
										arrayOfMoulds[2].transform.DOMoveX(-4.6f, 1);
									});	
								});
							});
						});
		            }
	            }
	            else if(selectedItem.name == "mould3")
	            {
		            // Same flow again, but the last bake ends by showing nextButton instead of
		            // bringing in another mould.
		            if (microwaveOven.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
		            {
                        indicator.SetActive(false);
                        indicator.transform.DOKill();

                        GameObject temp = selectedItem;

                        selectedItem = null;
						myCamera.transform.DOMoveX(3.67f,1);
						temp.transform.DOMove(new Vector3(3.72f,-0.84f,0),1).OnComplete(()=>{

							GameObject.Find("OvenSound").GetComponent<AudioSource>().Play();

							microwaveOven.transform.Find("openDoor").gameObject.SetActive(false);
							microwaveOven.transform.Find("closeDoor").gameObject.SetActive(true);

							temp.transform.Find("bakedDough").gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,1),4).OnComplete(()=>{

								GameObject.Find("OvenSound").GetComponent<AudioSource>().Stop();
                                SoundManager.instance.PlayEffect(SoundManager.instance.bipSound);

								microwaveOven.transform.Find("openDoor").gameObject.SetActive(true);
								microwaveOven.transform.Find("closeDoor").gameObject.SetActive(false);

								temp.transform.DOMoveY(-1.75f, 1).OnComplete(()=>{

                                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                    hitPS.transform.position = microwaveOven.transform.position;
                                    hitPS.GetComponent<ParticleSystem>().Play();

									temp.transform.DOMove(new Vector3(14.98f,-0.91f,0), 1);

									myCamera.transform.DOMoveX(0,1).OnComplete(()=>{
                                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
										temp = null;
										stop = false;

										// The scene's interactive part ends here; goToNextScene is
										// the public entry for leaving it.
										nextButton.SetActive(true);										
									});	
								});
							});
						});
		            }
	            }
			}
		}
    }
    void OnTouchEnded()
	{
		if(Part1)
		{
	        // Reached only when the item is released before a drop target, because a hit clears
	        // selectedItem first.
	        if (selectedItem && stop)
	        {
				selectedItem.transform.DORotate(new Vector3(0,0,0),0.5f);

	            // The item snaps straight back, while its rotation is tweened back over 0.5 s.
	            selectedItem.transform.position = previousPosition;
	            selectedItem = null;
	            stop = false;

				indicator.SetActive(false);
				indicator.transform.DOKill();	
	        }
		}
		else if(Part2)
		{
	        // Same early-release reset as in stage one.
	        if (selectedItem && stop)
	        {
				selectedItem.transform.DORotate(new Vector3(0,0,0),0.5f);

	            selectedItem.transform.position = previousPosition;
	            selectedItem = null;
	            stop = false;

				indicator.SetActive(false);
				indicator.transform.DOKill();		
	        }
		}		
    }

	public void goToNextScene()
	{
		// Uses a coroutine so the fade can play before the load.
		StartCoroutine(NextScene());
	}
	IEnumerator NextScene()
	{
        ScreenFader.instance.sceneLoaded(1);
		// Gives ScreenFader 0.8 s before LoadingScene.LoadScene is called.
		yield return new WaitForSeconds(0.8f);
		LoadingScene.LoadScene(10);
	}	
}
