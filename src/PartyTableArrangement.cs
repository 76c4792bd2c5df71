/*
 * Drives a two-stage party-table scene from mouse input. Start paints every cake with the sprites
 * picked earlier and starts a bouncing hint, and Update routes press, release and hold to three
 * touch handlers. In the first stage, a tap on the table cover opens a board with a random layout,
 * and the player drags its button piece onto each black hole until none remain. In the second
 * stage, each tool in arrayOfTools is dragged onto the cover child with the same name, one at a
 * time; when the list is empty the next button appears. The handlers share miniGameStart,
 * miniGameDone, stop and selectedItem, and these decide which branch runs.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class PartyTableArrangement : MonoBehaviour {

    [Header("Table Cover")]
    public GameObject tableCoverPlace;
    public GameObject boardWindow;

    /// <summary>
    /// The child of the chosen layout that is not named "black"; if there are several, the last one
    /// in child order is kept.
    /// </summary>
    GameObject buttonPlacement;

    /// <summary>
    /// miniGameStart is true only while the holes stage runs, and miniGameDone turns true when it
    /// ends; the code here switches them together and never sets both true.
    /// </summary>
    public bool miniGameStart, miniGameDone;

    public Sprite[] arrayOfCoversTextures = new Sprite[0];
    /// <summary>
    /// Holds the random layout index picked when the board opens; because it is static, it keeps
    /// its value after this scene unloads.
    /// </summary>
    public static int tableTexutreNumber = 0;

    [Header("Particle System")]
    public GameObject hitPS;
    public GameObject fireworks;

    [Header("SecondPart")]
    public List<GameObject> arrayOfTools = new List<GameObject>();

    [Header("Cake")]
    public GameObject[] cake = new GameObject[0];

    public Sprite[] arrayOfCakeBread = new Sprite[0];
    public Sprite[] arrayOfCakeFlavour = new Sprite[0];
    public Sprite[] arrayOfCreamsUpperTextures = new Sprite[0];
    public Sprite[] arrayOfCakeCream = new Sprite[0];
    public Sprite[] arrayOfCakeFruit = new Sprite[0];

    [Space(10)]
    public GameObject indicator;

    [Header("Mini Game")]
    public SpriteRenderer[] arrayOfBlackTextures = new SpriteRenderer[0];
    public GameObject[] arrayOfTableTextureForGame = new GameObject[0];

    /// <summary>
    /// Filled when the board opens with every child named "black" in the chosen layout; the holes
    /// stage ends when this list empties.
    /// </summary>
    List<GameObject> arrayOfBlackHolesForGame = new List<GameObject>();

    public GameObject nextButton;

    //---------------------------------------
    Camera myCamera;
    GameObject selectedItem;

    /// <summary>
    /// True while a piece is held, and in the holes stage until the jump back finishes;
    /// OnTouchBegin ignores every press while it is set.
    /// </summary>
    bool stop;

    Vector3 location;
    /// <summary>
    /// Where the held item was picked up; it returns here on a miss, or after filling a hole.
    /// </summary>
    Vector3 previousPosition;
    Vector3 screenPoint;
    /// <summary>
    /// Gap between the item and the pointer at grab time, added back while dragging so the item
    /// does not jump onto the pointer.
    /// </summary>
    Vector3 offset;

    void Start() {

        myCamera = Camera.main;

        TsAdsManager.InitializeAdmobInterstitial();

        // Each cake needs children with these exact names, and the ToppingAndDecoration indices
        // must be in range for the sprite arrays: index n picks the nth bread, flavour, fruit and
        // cream sprite.
        for (int i = 0; i < cake.Length; i++) {

            cake[i].transform.Find("bakedDough1").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeBread[ToppingAndDecoration.selectedBreadNumber];

            cake[i].transform.Find("bakedDough2").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeBread[ToppingAndDecoration.selectedBreadNumber];

            cake[i].transform.Find("bakedDough3").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeBread[ToppingAndDecoration.selectedBreadNumber];

            cake[i].transform.Find("flavourLayer1").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeFlavour[ToppingAndDecoration.selectedFlavourNumber];

            cake[i].transform.Find("flavourLayer2").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeFlavour[ToppingAndDecoration.selectedFlavourNumber];

            cake[i].transform.Find("flavourLayer3").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeFlavour[ToppingAndDecoration.selectedFlavourNumber];

            cake[i].transform.Find("FruitPlace").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeFruit[ToppingAndDecoration.selectedFruitNumber];

            cake[i].transform.Find("creamLayer1").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeCream[ToppingAndDecoration.selectedCreamNumber];

            cake[i].transform.Find("creamLayer2").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeCream[ToppingAndDecoration.selectedCreamNumber];

            cake[i].transform.Find("creamLayer3.1").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCakeCream[ToppingAndDecoration.selectedCreamNumber];

            // The top cream layer takes its sprite from a separate array but uses the same cream
            // index, so arrayOfCreamsUpperTextures must line up with arrayOfCakeCream.
            cake[i].transform.Find("creamLayer3.2").gameObject.GetComponent<SpriteRenderer>().sprite = arrayOfCreamsUpperTextures[ToppingAndDecoration.selectedCreamNumber];

        }


        indicator.gameObject.SetActive(true);
        indicator.transform.position = new Vector3(0.32f, -0.21f, 1);
        indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        // The hint moves from y -0.21 to y -1.23 in 0.5 s, then restarts from the top forever; it
        // is killed on a drop and when the holes stage ends.
        indicator.transform.DOMoveY(-1.23f, 0.5f).SetLoops(-1);

    }

    void Update() {

        // Only one handler runs per frame: the press frame goes to OnTouchBegin, the release frame
        // to OnTouchEnded, and the frames in between to OnTouchMoved.
        if (Input.GetMouseButtonDown(0)) {
            OnTouchBegin();
        }
        else if (Input.GetMouseButtonUp(0)) {
            OnTouchEnded();
        }
        else if (Input.GetMouseButton(0)) {
            OnTouchMoved();
        }

    }

    void OnTouchBegin() {

        location = myCamera.ScreenToWorldPoint(Input.mousePosition);
        // z is forced to 0 so the point can fall inside bounds of sprites lying at z 0.
        location.z = 0;

        if (stop == false) {

            if (miniGameStart == false && miniGameDone == false) {

                // The first tap on the cover starts the holes stage. miniGameStart is set at once,
                // so later taps go to the dragging branch even before the board has opened.
                if (tableCoverPlace.GetComponent<SpriteRenderer>().bounds.Contains(location)) {

                    miniGameStart = true;

                    SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);

                    for (int i = 0; i < arrayOfBlackTextures.Length; i++) {
                        arrayOfBlackTextures[i].DOColor(new Color(0, 0, 0, 1), 1f);
                    }

                    // The layout is chosen only after the board has scaled up over 1 s; until then
                    // the hole list is empty, so no piece can be grabbed.
                    boardWindow.transform.DOScale(1, 1f).OnComplete(delegate {

                        // One random index picks both the layout object and the cover sprite, so
                        // arrayOfCoversTextures needs at least as many entries as
                        // arrayOfTableTextureForGame; with three layouts, Random.Range(0, 3)
                        // returns 0, 1 or 2.
                        int myRandomNumber = UnityEngine.Random.Range(0, arrayOfTableTextureForGame.Length);

                        arrayOfTableTextureForGame[myRandomNumber].SetActive(true);
                        tableCoverPlace.GetComponent<SpriteRenderer>().sprite = arrayOfCoversTextures[myRandomNumber];

                        tableTexutreNumber = myRandomNumber;
                        int total = arrayOfTableTextureForGame[myRandomNumber].transform.childCount;

                        for (int i = 0; i < total; i++) {

                            if (arrayOfTableTextureForGame[myRandomNumber].transform.GetChild(i).gameObject.name == "black") {
                                arrayOfBlackHolesForGame.Add(arrayOfTableTextureForGame[myRandomNumber].transform.GetChild(i).gameObject);
                            }
                            else {
                                buttonPlacement = arrayOfTableTextureForGame[myRandomNumber].transform.GetChild(i).gameObject;
                            }

                        }


                    });

                }

            }
            else if (miniGameStart == true) {

                // A grab is possible only after the holes have been collected, and only until the
                // last one is filled.
                if (arrayOfBlackHolesForGame.Count != 0) {

                    if (buttonPlacement.GetComponent<SpriteRenderer>().bounds.Contains(location)) {

                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);

                        stop = true;
                        selectedItem = buttonPlacement;
                        previousPosition = selectedItem.transform.position;
                        // If the item sits at (2, 1) and the press maps to (1.5, 1), offset is
                        // (0.5, 0), and dragging keeps that gap.
                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

                    }

                }

            }

            // This is a separate if, not an else. In the tools stage a press on any listed tool
            // picks it up; if several overlap the press, the last one in the list wins.
            if (miniGameDone == true) {

                for (int i = 0; i < arrayOfTools.Count; i++) {

                    GameObject currentGameObject = arrayOfTools[i];

                    if (currentGameObject.GetComponent<SpriteRenderer>().bounds.Contains(location)) {

                        SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);

                        selectedItem = currentGameObject;

                        stop = true;

                        previousPosition = selectedItem.transform.position;
                        offset = selectedItem.transform.position - myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

                    }
                }

            }

        }

    }

    void OnTouchMoved() {

        if (selectedItem != null) {

            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            Vector3 curPosition = myCamera.ScreenToWorldPoint(curScreenPoint) + offset;
            selectedItem.transform.position = curPosition;

            if (miniGameStart == true) {

                // Each hole position is tested against the held item's sprite bounds. A hit sets
                // selectedItem to null, which stops the remaining checks, so at most one hole is
                // filled per move frame.
                for (int i = 0; i < arrayOfBlackHolesForGame.Count; i++) {

                    GameObject hole = arrayOfBlackHolesForGame[i];

                    if (selectedItem != null) {

                        if (selectedItem.GetComponent<SpriteRenderer>().bounds.Contains(hole.transform.position)) {

                            Debug.Log("Attached");

                            SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);

                            hitPS.transform.position = hole.transform.position;
                            hitPS.GetComponent<ParticleSystem>().Play();

                            // The item moves to temp and selectedItem is cleared, so neither later
                            // move frames nor OnTouchEnded touch it while it spins twice and jumps
                            // back to previousPosition over 1 s.
                            GameObject temp = selectedItem;

                            selectedItem = null;
                            arrayOfBlackHolesForGame.Remove(hole);

                            temp.transform.DORotate(new Vector3(0, 0, 720), 1f, RotateMode.WorldAxisAdd);

                            temp.transform.DOJump(previousPosition, 1, 1, 1, false).OnComplete(delegate {

                                // stop is released only when the jump ends, so a new grab cannot
                                // start mid-flight.
                                stop = false;

                                temp = null;

                                // The hole was removed from the list when it was hit, so the
                                // completed jump after the last hole is what ends the stage.
                                if (arrayOfBlackHolesForGame.Count == 0) {

                                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                                    for (int r = 0; r < arrayOfBlackTextures.Length; r++) {
                                        arrayOfBlackTextures[r].DOColor(new Color(0, 0, 0, 0), 1f);
                                    }

                                    int totalCounter = tableCoverPlace.transform.childCount;

                                    for (int c = 0; c < totalCounter; c++) {
                                        // Turns on every child of the cover, showing the spots the
                                        // tools are dropped on.
                                        tableCoverPlace.transform.GetChild(c).gameObject.SetActive(true);
                                    }

                                    boardWindow.transform.DOScale(0, 1f);

                                    miniGameStart = false;
                                    miniGameDone = true;

                                    // The first tool slides to (3.83, -0.97) to open the tools
                                    // stage.
                                    arrayOfTools[0].transform.DOMove(new Vector3(3.83f, -0.97f, 0), 1, false);

                                    indicator.gameObject.SetActive(false);
                                    indicator.transform.DOKill(false);

                                }



                            });

                            // The filled hole spins and shrinks to nothing over 1 s and is
                            // destroyed when the scale tween ends; it is already out of the list,
                            // so it is never tested again.
                            hole.transform.DORotate(new Vector3(0, 0, 1000), 1f, RotateMode.WorldAxisAdd);

                            hole.transform.DOScale(0, 1f).OnComplete(delegate {

                                Destroy(hole);

                            });

                        }

                    }

                }

            }
            else if (miniGameDone == true) {

                Debug.Log("Item Placed");

                // A tool counts as placed when its position lies inside the bounds of the cover
                // child with the same name. The test runs on every move frame, so placement
                // happens during the drag, not on release.
                if (tableCoverPlace.transform.Find(selectedItem.name).gameObject.GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position)) {

                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                    Debug.Log("Item Placed");

                    stop = false;

                    GameObject temp = selectedItem;

                    selectedItem = null;

                    // The matching spot fades to opaque white over 1 s to show the placed item.
                    tableCoverPlace.transform.Find(temp.name).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1f);

                    SoundManager.instance.PlayEffect(SoundManager.instance.ParticleEffect_01);

                    hitPS.transform.position = temp.transform.position;
                    hitPS.GetComponent<ParticleSystem>().Play();

                    // Placing the tool named "plate" also fades every child sprite of the first
                    // cake to opaque white.
                    if (temp.name == "plate") {

                        int total = cake[0].transform.childCount;

                        for (int i = 0; i < total; i++) {

                            cake[0].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1f);

                        }

                    }

                    // The placed tool is removed and destroyed; list order sets which tool comes
                    // next, and that tool slides to (3.63, 0.56).
                    arrayOfTools.Remove(temp);

                    Destroy(temp);

                    if (arrayOfTools.Count == 0) {
                        nextButton.SetActive(true);
                    }
                    else {
                        arrayOfTools[0].transform.DOMove(new Vector3(3.63f, 0.56f, 0), 1f, false);
                    }
                }

            }

        }

    }

    /// <summary>
    /// A release while still holding an item means no hole or spot was reached, so the item snaps
    /// back and stop is cleared. A release after a hit finds selectedItem null and does nothing.
    /// </summary>
    void OnTouchEnded() {

        if (miniGameStart == true) {

            if (selectedItem != null && stop == true) {

                selectedItem.transform.position = previousPosition;
                selectedItem = null;

                stop = false;

                indicator.gameObject.SetActive(false);
                indicator.transform.DOKill(false);

            }

        }
        else if (miniGameDone == true) {

            if (selectedItem != null && stop == true) {

                selectedItem.transform.position = previousPosition;
                selectedItem = null;

                stop = false;

                indicator.gameObject.SetActive(false);
                indicator.transform.DOKill(false);

            }

        }

    }

    public void goToNextScene() {

        // Runs the scene change as a coroutine so the fade can play before loading.
        StartCoroutine(NextScene());

    }

    IEnumerator NextScene() {

        // Stores 1 under the key "PartyTableArrangement", gives the fade to opaque 0.8 s, then
        // loads scene index 1.
        PlayerPrefs.SetInt("PartyTableArrangement", 1);

        ScreenFader.instance.sceneLoaded(1);
        yield return new WaitForSeconds(.8f);

        LoadingScene.LoadScene(1);
        
 
    }


}
