/*
 * Runs a drag-and-drop dough-making step in which the tools in arrayOfTools are used one after
 * another on the bowl. Update turns mouse input into touch begin, move and end calls. Begin picks
 * the tool under the cursor. Move drags it and, once its target point reaches the bowl, plays a
 * tween chain that fills the bowl and slides the next tool in. End puts back a tool released too
 * early. The stop flag is shared by all three and blocks new picks from the moment a tool is taken
 * until its chain finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DoughMakingScene : MonoBehaviour
{
    /// <summary>
    /// Sprite whose bounds are the drop target for every tool; its named children (flouBowl,
    /// sugarBowl, milkBowl, eggYolkBowl, mixtureBowl1) are scaled or animated to show each
    /// ingredient going in.
    /// </summary>
    public GameObject bowl;

    [Header("Particle System")]
    public GameObject hitPS;
    public GameObject fireworks;
    [Header("Tools")]
    public GameObject[] arrayOfTools = new GameObject[0];

    [Space(10)]
    public GameObject indicator;
    public GameObject nextButton;

    //precentage thing
    public Text precentageText;
    /// <summary>
    /// Mixing progress, raised by 0.5 per frame while the mixer is in the bowl, so 100 is reached
    /// after 200 such frames.
    /// </summary>
    private float precentage;

    private Camera myCamera;
    /// <summary>
    /// The object being dragged; for flour it is the spoon child and for eggs the egg child, not
    /// the tool itself. Set to null as soon as a drop lands, so OnTouchEnded no longer resets it
    /// while the finish chain runs.
    /// </summary>
    private GameObject selectedItem;

    /// <summary>
    /// True from a successful pick until that step's chain ends; OnTouchBegin ignores presses while
    /// it is set.
    /// </summary>
    private bool stop;

    /// <summary>
    /// Cursor in world space with z forced to 0, refreshed every frame in Update.
    /// </summary>
    private Vector3 location;
    /// <summary>
    /// Where the dragged object started; both an early release and the finish chains send it back
    /// here.
    /// </summary>
    private Vector3 previousPosition;
    private Vector3 screenPoint;
    /// <summary>
    /// Cursor-to-object distance captured at pick-up so dragging keeps the grab point. For the
    /// spoon and egg, which are first snapped to the cursor, x and y are 0 and only z differs, so
    /// the dragged object stays at z 0.
    /// </summary>
    private Vector3 offset;

    private void Start()
    {
        myCamera = Camera.main;
        TsAdsManager.InitializeAdmobInterstitial();
        indicator.SetActive(false);

        // Slides only the first tool into view; the others are brought in one at a time as steps
        // finish.
        arrayOfTools[0].transform.DOMoveX(-3.1f, 1f);
    }
    private void Update()
    {
        location = myCamera.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        // Button down is tested before button held, so the press frame only begins a touch and
        // dragging starts on the next frame.
        if (Input.GetMouseButtonDown(0))
        {
            OnTouchBegin();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            OnTouchEnded();
        }
        else if (Input.GetMouseButton(0))
        {
            OnTouchMoved();
        }
    }

    private void OnTouchBegin()
    {
        if (!stop)
        {
            // Every tool is tested against the cursor; a press that hits none leaves stop false
            // and nothing selected.
            for (int i = 0; i < arrayOfTools.Length; i++)
            {
                GameObject temp = arrayOfTools[i];
                if (temp.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    Vector3 indicatorPos = Vector3.zero;
                    // Tools are told apart by GameObject name, so a tool whose name matches none
                    // of these branches is never selected.
                    if (temp.name == "flourPack")
                    {
                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);
                        // The spoon child is what gets dragged; the flour pack stays put and the
                        // spoon's flour child is shown as a loaded scoop.
                        selectedItem = temp.transform.Find("spoon").gameObject;
                        temp.transform.Find("spoon").Find("flour").gameObject.SetActive(true);
                        previousPosition = selectedItem.transform.position;
                        selectedItem.transform.position = location;
                        // Only the flour pick sets an indicator position; every other pick leaves
                        // it at the origin.
                        indicatorPos = new Vector3(0.51f, -0.29f, 0f);
                        stop = true;

                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                    }
                    else if (temp.name == "SugarBottle")
                    {
                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);
                        selectedItem = temp;
                        // The bottle tips to -160 degrees and its sugar particles start on
                        // pick-up; an early release undoes both in OnTouchEnded.
                        selectedItem.transform.DORotate(new Vector3(0, 0, -160f), 0.5f);
                        selectedItem.transform.Find("SugerPS").gameObject.GetComponent<ParticleSystem>().Play();
                        previousPosition = selectedItem.transform.position;
                        stop = true;
                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                    }
                    else if (temp.name == "MilkJarF")
                    {
                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);
                        selectedItem = temp;
                        selectedItem.transform.Find("milk2").gameObject.SetActive(true);
                        selectedItem.transform.DORotate(new Vector3(0, 0, 60f), 0.5f);
                        previousPosition = selectedItem.transform.position;
                        stop = true;
                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                    }
                    else if (temp.name == "EggContainer")
                    {
                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);
                        selectedItem = temp.transform.Find("egg").gameObject;
                        // The raised sorting order draws the egg above the other sprites while
                        // dragged; an early release puts it back to 2.
                        selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 10;
                        previousPosition = selectedItem.transform.position;
                        selectedItem.transform.position = location;
                        stop = true;
                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                    }
                    else if (temp.name == "MixtureTool")
                    {
                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);
                        selectedItem = temp;
                        // The mixer's Animator runs while held and is switched off again on
                        // release.
                        selectedItem.GetComponent<Animator>().enabled = true;
                        previousPosition = selectedItem.transform.position;
                        selectedItem.transform.DORotate(new Vector3(0, 0, 10f), 0.5f);
                        stop = true;
                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                    }

                    //ToolIndicator
                    indicator.SetActive(true);
                    indicator.transform.position = indicatorPos;
                    indicator.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 131.8f));
                    // Bobs the indicator toward y 0.81 in endless loops, so the tween has to be
                    // killed with DOKill whenever the indicator is hidden.
                    indicator.transform.DOMoveY(0.81f, 0.5f).SetLoops(-1);
                }
            }
        }
    }

    private void OnTouchMoved()
    {
        // Runs every frame the button is held; nothing happens until a pick has set selectedItem.
        if (selectedItem != null)
        {
            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            Vector3 cursorPosition = myCamera.ScreenToWorldPoint(cursorPoint) + offset;
            selectedItem.transform.position = cursorPosition;

            if (selectedItem.name == "spoon")
            {
                // The spoon's first child is tested rather than the spoon itself, so the drop
                // triggers when that part enters the bowl bounds.
                if (bowl.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.GetChild(0).position))
                {
                    Debug.Log("White Done work Done");
                    GameObject temp = selectedItem;
                    // Clearing selectedItem ends dragging and makes OnTouchEnded skip this tool,
                    // while stop stays true until the last callback below.
                    selectedItem = null;

                    //ToolIndicator
                    indicator.SetActive(false);
                    indicator.transform.DOKill(false);

                    // Each step starts in the previous tween's OnComplete: hop to the bowl, tilt,
                    // move the flour into the bowl while flouBowl grows, hide the flour, jump and
                    // rotate back, then burst, cheer and swap tool 0 for tool 1. Only after tool 1
                    // has slid in is stop cleared.
                    temp.transform.DOLocalJump(new Vector3(3.11f, 1.53f, 0f), 1f, 1, 1f).OnComplete(() =>
                        {
                            temp.transform.DORotate(new Vector3(0, 0, -45f), 1f).OnComplete(() =>
                            {
                                temp.transform.Find("flour").DOLocalMove(new Vector3(1.77f, -1.59f, 0f), 1f).OnComplete(() =>
                               {
                                   bowl.transform.Find("flouBowl").DOScale(1f, 1f);
                                   temp.transform.Find("flour").gameObject.SetActive(false);
                                   temp.transform.DOJump(previousPosition, 1f, 1, 1f);
                                   temp.transform.DORotate(new Vector3(0, 0, 0f), 1f).OnComplete(() =>
                                   {
                                       SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                       hitPS.transform.position = temp.transform.position;
                                       hitPS.GetComponent<ParticleSystem>().Play();
                                       SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                                       arrayOfTools[0].transform.DOMoveX(-14.04f, 1f);
                                       arrayOfTools[1].transform.DOMoveX(-2.37f, 1f).OnComplete(() =>
                                       {
                                           stop = false;
                                       });
                                   });
                               });
                            });
                        });
                }
            }
            else if (selectedItem.name == "SugarBottle")
            {
                if (bowl.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.GetChild(0).position))
                {
                    Debug.Log("sugerbottle work Done");
                    GameObject temp = selectedItem;
                    selectedItem = null;

                    //ToolIndicator
                    indicator.SetActive(false);
                    indicator.transform.DOKill(false);

                    // Hops over the bowl, then four small jumps in place shake out sugar while
                    // sugarBowl grows; particles and sound are stopped before the bottle returns.
                    temp.transform.DOJump(new Vector3(-0.02f, 0.8f, 0f), 1f, 1, 1f).OnComplete(() =>
                    {
                        temp.transform.Find("SugerSound").gameObject.GetComponent<AudioSource>().Play();
                        bowl.transform.Find("sugarBowl").DOScale(1f, 1f);
                        temp.transform.DOJump(new Vector3(-0.02f, 0.8f, 0f), 1f, 4, 1f).OnComplete(() =>
                        {
                            temp.transform.Find("SugerPS").gameObject.GetComponent<ParticleSystem>().Stop();
                            temp.transform.Find("SugerSound").gameObject.GetComponent<AudioSource>().Stop();
                            temp.transform.DOJump(previousPosition, 1f, 1, 1f);
                            temp.transform.DORotate(new Vector3(0, 0, 0f), 1f).OnComplete(() =>
                            {
                                SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                hitPS.transform.position = temp.transform.position;
                                hitPS.GetComponent<ParticleSystem>().Play();
                                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                                arrayOfTools[1].transform.DOMoveX(-10.92f, 1f);
                                arrayOfTools[2].transform.DOMoveX(4f, 1f).OnComplete(() =>
                                {
                                    stop = false;
                                });
                            });
                        });
                    });
                }
            }
            else if (selectedItem.name == "MilkJarF")
            {
                // The jar's own position is tested, not a child point, so its pivot must be inside
                // the bowl bounds.
                if (bowl.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
                {
                    Debug.Log("Milk Jar work Done");
                    GameObject temp = selectedItem;
                    selectedItem = null;

                    //ToolIndicator
                    indicator.SetActive(false);
                    indicator.transform.DOKill(false);

                    temp.transform.DOJump(new Vector3(2.35f, 0.67f, 0f), 1f, 1, 1f).OnComplete(() =>
                    {
                        temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Play();
                        temp.transform.Find("MilkPS").gameObject.GetComponent<ParticleSystem>().Play();

                        // milkBowl grows over 2 seconds while milk pours; the return jump and
                        // rotation then wait a further second before starting.
                        bowl.transform.Find("milkBowl").DOScale(1f, 2f).OnComplete(() =>
                        {
                            bowl.transform.Find("milkSplash").gameObject.GetComponent<SpriteRenderer>().enabled = true;
                            temp.transform.Find("WaterSound").gameObject.GetComponent<AudioSource>().Stop();
                            temp.transform.Find("MilkPS").gameObject.GetComponent<ParticleSystem>().Stop();
                            temp.transform.DOJump(previousPosition, 1f, 1, 1f).SetDelay(1f);
                            temp.transform.DORotate(new Vector3(0, 0, 0f), 1f).SetDelay(1f).OnComplete(() =>
                            {
                                bowl.transform.Find("milkSplash").gameObject.GetComponent<SpriteRenderer>().enabled = false;
                                temp.transform.Find("milk2").gameObject.SetActive(false);
                                SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                hitPS.transform.position = temp.transform.position;
                                hitPS.GetComponent<ParticleSystem>().Play();
                                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                                arrayOfTools[2].transform.DOMoveX(12.88f, 1f);
                                arrayOfTools[3].transform.DOMoveX(-3.39f, 1f).OnComplete(() =>
                                {
                                    stop = false;
                                });
                            });
                        });
                    });
                }

            }
            else if (selectedItem.name == "egg")
            {
                // After the crack animation the camera pans right to x 2.5 and the mixer, index 4,
                // slides in, ready for the mixing step.
                if (bowl.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
                {
                    Debug.Log("Milk Jar work Done");
                    GameObject temp = selectedItem;
                    selectedItem = null;

                    //ToolIndicator
                    indicator.SetActive(false);
                    indicator.transform.DOKill(false);

                    temp.transform.DORotate(new Vector3(0f, 0f, 95.61f), 1f);
                    temp.transform.DOLocalJump(new Vector3(3.95f, 1.38f, 0f), 1f, 1, 1f).OnComplete(() =>
                    {
                        temp.transform.Find("EggSound").gameObject.GetComponent<AudioSource>().Play();
                        temp.GetComponent<Animator>().enabled = true;

                        bowl.transform.Find("eggYolkBowl").DOScale(1f, 1f).SetDelay(1f).OnComplete(() =>
                        {
                            // Both moves start together once eggYolkBowl has finished scaling; the
                            // egg is hidden right after they start, not when they finish.
                            arrayOfTools[3].transform.DOMoveX(-8.33f, 1);

                            myCamera.transform.DOMoveX(2.5f, 1).OnComplete(() =>
                            {
                                arrayOfTools[4].transform.DOMoveX(4.42f, 1).OnComplete(() =>
                                {
                                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                    hitPS.transform.position = new Vector3(0f, 0f, 0f);
                                    hitPS.GetComponent<ParticleSystem>().Play();
                                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                                    stop = false;

                                    // Fades the percentage text in to opaque white so progress is
                                    // visible during mixing.
                                    precentageText.DOColor(new Color(1f, 1f, 1f, 1f), 1f);
                                });

                            });
                            temp.SetActive(false);
                            temp = null;
                        });
                    });
                }
            }
            else if (selectedItem.name == "MixtureTool")
            {

                // While the mixer's PointToMix child is inside the bowl this block runs once per
                // frame, so progress and alpha grow with frame count, not time.
                if (bowl.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.Find("PointToMix").position))
                {

                    bowl.transform.Find("mixtureBowl1").gameObject.GetComponent<Animator>().enabled = true;
                    selectedItem.transform.Find("eggBeatingSound").gameObject.SetActive(true);

                    //ToolIndicator
                    indicator.SetActive(false);
                    indicator.transform.DOKill(false);

                    // The mixer's own sprite is hidden and its first child shown in its place
                    // while mixing.
                    selectedItem.GetComponent<SpriteRenderer>().enabled = false;
                    selectedItem.transform.GetChild(0).gameObject.SetActive(true);

                    //Percentage Text
                    precentage += 0.5f;

                    //clamp
                    precentageText.text = Mathf.Clamp(precentage, 0, 100).ToString("0.00") + "%";


                    // The text above shows the clamped value with two decimals, e.g. 37.5 becomes
                    // "37.50%". This line adds 0.05 to mixtureBowl1's alpha each frame and forces
                    // its RGB to white; from 0 it reaches 1 after 20 frames, long before progress
                    // hits 100.
                    bowl.transform.Find("mixtureBowl1").gameObject.GetComponent<SpriteRenderer>().color = new Color(
                        1, 1, 1, bowl.transform.Find("mixtureBowl1").gameObject.GetComponent<SpriteRenderer>().color.a + .05f);

                    // At 100 the mixer is released and returned, the camera pans back to x 0, the
                    // text fades out and the next button appears. Nothing here clears stop, so no
                    // tool can be picked after mixing.
                    if (precentage >= 100)

                    {
                        Debug.Log("mixing done work Done");
                        GameObject temp = selectedItem;
                        selectedItem = null;

                        temp.transform.Find("eggBeatingSound").gameObject.SetActive(false);
                        bowl.transform.Find("mixtureBowl1").gameObject.GetComponent<Animator>().enabled = false;
                        temp.GetComponent<SpriteRenderer>().enabled = true;
                        temp.transform.GetChild(0).gameObject.SetActive(false);

                        temp.transform.DORotate(new Vector3(0, 0, -30f), 1f);
                        temp.transform.DOJump(previousPosition, 1f, 1, 1f).OnComplete(() =>
                        {
                            arrayOfTools[4].transform.DOMoveX(8.79f, 1f);
                            myCamera.transform.DOMoveX(0f, 1).OnComplete(() =>
                            {


                                SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);
                                hitPS.transform.position = new Vector3(0f, 0f, 0f);
                                hitPS.GetComponent<ParticleSystem>().Play();
                                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                                precentageText.DOColor(new Color(1f, 1f, 1f, 0f), 1f);

                                nextButton.SetActive(true);
                            });
                            temp = null;
                        });
                    }


                }
                else
                {
                    // Leaving the bowl only pauses the mixing visuals and sound; the mixer stays
                    // selected and progress is kept, so dragging back in resumes it.
                    bowl.transform.Find("mixtureBowl1").gameObject.GetComponent<Animator>().enabled = false;
                    selectedItem.GetComponent<SpriteRenderer>().enabled = true;
                    selectedItem.transform.GetChild(0).gameObject.SetActive(false);
                    selectedItem.transform.Find("eggBeatingSound").gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Handles a release before a drop landed: each branch undoes what its pick-up did, then the
    /// object goes back to previousPosition and picks are allowed again. After a successful drop
    /// selectedItem is null, so this does nothing.
    /// </summary>
    private void OnTouchEnded()
    {
        if (selectedItem != null && stop)
        {
            if (selectedItem.name == "spoon")
            {
                selectedItem.transform.Find("flour").gameObject.SetActive(false);
            }
            else if (selectedItem.name == "SugarBottle")
            {
                selectedItem.transform.DORotate(new Vector3(0, 0, 0f), 0.5f);
                selectedItem.transform.Find("SugerPS").gameObject.GetComponent<ParticleSystem>().Stop();
            }
            else if (selectedItem.name == "MilkJarF")
            {
                selectedItem.transform.DORotate(new Vector3(0, 0, 0), 0.5f);
                selectedItem.transform.Find("milk2").gameObject.SetActive(false);
            }
            else if (selectedItem.name == "egg")
            {
                selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;
            }
            else if (selectedItem.name == "MixtureTool")
            {
                selectedItem.GetComponent<SpriteRenderer>().enabled = true;
                selectedItem.GetComponent<Animator>().enabled = false;
                selectedItem.GetComponent<SpriteRenderer>().enabled = true;
                selectedItem.transform.GetChild(0).gameObject.SetActive(false);
                // -30 degrees is the same angle the mixer is turned to when mixing finishes.
                selectedItem.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, -30f));
                bowl.transform.Find("mixtureBowl1").gameObject.GetComponent<Animator>().enabled = false;
                selectedItem.transform.Find("eggBeatingSound").gameObject.SetActive(false);
            }

            selectedItem.transform.position = previousPosition;
            selectedItem = null;
            stop = false;

            //ToolIndicator
            indicator.SetActive(false);
            indicator.transform.DOKill(false);
        }
    }

    /// <summary>
    /// Public entry for the next button; runs the transition as a coroutine so the fade can play
    /// first.
    /// </summary>
    public void goToNextScene()
    {
        StartCoroutine(NextScene());
    }
    IEnumerator NextScene()
    {
        // Starts the screen fade, gives it 0.8 seconds, then loads scene 9 through LoadingScene.
        ScreenFader.instance.sceneLoaded(1);
        yield return new WaitForSeconds(0.8f);
        LoadingScene.LoadScene(9);
    }
}
