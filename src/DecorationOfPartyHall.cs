/*
 * Runs a party-hall decoration scene. The player picks a wall, ground, balloon or light item from
 * a sliding panel, drags a spawned copy with the pointer, and drops it on a zone of the same name
 * under "backGround" to apply it. A DJ toggle and a fog-machine mini game, where parts are dragged
 * onto matching silhouettes on a board, complete the set. Update sends pointer press, release and
 * hold to OnTouchBegin, OnTouchEnded and OnTouchMoved, which share the selectedItem, stop and
 * miniGame fields. Applied choices are kept in public static fields, and once all six done flags
 * are set, the next button and fireworks appear.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecorationOfPartyHall : MonoBehaviour
{
    //Wall
    [Header("Wall")]
    public SpriteRenderer[] mainWallSprite = new SpriteRenderer[0];

    public Sprite[] arrayOfWallTexturesSprites = new Sprite[0];
    /// <summary>
    /// Index of the wall texture last dropped successfully, parsed from the dragged sprite's name.
    /// </summary>
    public static int selectedWallTextureNo;

    //Ground
    [Header("Ground")]
    public SpriteRenderer[] mainGroundSprite = new SpriteRenderer[0];

    public Sprite[] arrayOfGroundTexturesSprites = new Sprite[0];
    public static int selectedGroundTextureNo;

    //Steam Machine
    [Header("Steam Machine")]
    public GameObject steamScene;

    /// <summary>
    /// Mirrors whether DJSystem is active after the last DJSoundButton press.
    /// </summary>
    public static bool isSelectDeckOn;

    //Ballons
    [Header("Ballons")]
    public SpriteRenderer mainBallonPlace;

    public Sprite[] arrayOfBallonsSprites = new Sprite[0];
    /// <summary>
    /// Color of the applied lights; the constructor resets it to white.
    /// </summary>
    public static UnityEngine.Color selectedLightColor;
    public static int selectedBallonTexture;

    //Lighting Bulbs
    [Header("LightingBulb")]
    public GameObject lightBulbPrefab;

    public SpriteRenderer[] arrayOfHangedBulbLights = new SpriteRenderer[0];

    //dj System
    [Header("DJ System")]
    public GameObject DJSystem;

    //Mini Game obj
    [Header("Mini Game Part")]
    public GameObject fogMachine;

    public GameObject mainWorkingBoard;
    public SpriteRenderer[] blackTexture = new SpriteRenderer[0];
    /// <summary>
    /// Mini-game parts still waiting to be placed. Each placed part is removed, and the first
    /// remaining one is slid in to x = -3.55. When the list is empty, the mini game ends.
    /// </summary>
    public List<GameObject> arrayOfMacinePlacingThing = new List<GameObject>();

    //Particle Systems
    [Header("Particle System")]
    public GameObject hitPS;

    public GameObject fireworks;

    //other objs
    [Space(10)]
    public Transform Panel;

    public GameObject indicator;
    public GameObject nextButton;

    //others    
    private Camera myCamera;
    /// <summary>
    /// The object being dragged. It is either a copy spawned by an Active* method or a mini-game
    /// part picked in OnTouchBegin.
    /// </summary>
    private GameObject selectedItem;
    /// <summary>
    /// True while a mini-game part is held. It blocks new picks in OnTouchBegin and tells the move
    /// and release handlers that the held item is a mini-game part.
    /// </summary>
    private bool stop;
    private Vector3 location;
    /// <summary>
    /// Where a mini-game part was picked up, so a release without placement can send it back.
    /// </summary>
    private Vector3 previousPosition;
    /// <summary>
    /// The panel's on-screen position; the hidden position is 5 units further right on x.
    /// </summary>
    private Vector3 gridPanelOriginalPos;
    private bool miniGame;
    /// <summary>
    /// These six flags track the decoration steps, and Update shows the next button only when every
    /// one is true.
    /// </summary>
    private bool wallDone;
    private bool groundDone;
    private bool ballonDone;
    private bool LightDone;
    private bool DjSystemDone;
    private bool miniGameDone;
    /// <summary>
    /// Color chosen in ActiveLights, held until the bulb is dropped and then copied to the static
    /// and the hanging bulbs.
    /// </summary>
    private Color selectedBulbColor;

    private DecorationOfPartyHall()
    {
        // Resets the static selections to their defaults whenever an instance is constructed, so
        // stale values from an earlier instance do not carry over.
        selectedWallTextureNo = 0;
        selectedGroundTextureNo = 0;
        isSelectDeckOn = false;
        selectedLightColor = UnityEngine.Color.white;
        selectedBallonTexture = 0;
    }

    private void Start()
    {
        myCamera = Camera.main;

        TsAdsManager.InitializeAdmobInterstitial();

        //panel
        gridPanelOriginalPos = Panel.position;
        // The panel starts hidden 5 units to the right, and PanelToDisplay slides it in.
        Panel.position = new Vector3(gridPanelOriginalPos.x + 5.0f, gridPanelOriginalPos.y, gridPanelOriginalPos.z);

        //sound
        SoundManager.instance.PlayEffect(SoundManager.instance.LetsFixIt);
    }

    void Update()
    {
        location = myCamera.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        // Only one handler runs per frame. GetMouseButton is also true on the press and release
        // frames, so this order keeps OnTouchMoved from running on those frames.
        if (Input.GetMouseButtonDown(0)) { OnTouchBegin(); }
        else if (Input.GetMouseButtonUp(0)) { OnTouchEnded(); }
        else if (Input.GetMouseButton(0)) { OnTouchMoved(); }

        if (wallDone && groundDone && ballonDone && miniGameDone && DjSystemDone && LightDone) { nextButton.SetActive(true); fireworks.SetActive(true); }
    }

    public void OnTouchBegin()
    {
        // Picks happen here only during the mini game with nothing held. Outside the mini game,
        // selectedItem is set directly by the Active* methods.
        if (stop == false && miniGame)
        {
            // Tapping the fog machine opens the board. It stops the machine's pulse, hides the
            // machine, indicator and panel, and discards any spawned item still held. It then
            // darkens blackTexture over 1 s, scales the board to 1 and slides the first part in.
            // The return stops the same tap from also picking a part.
            if (fogMachine.transform.Find("foggMachine").gameObject.GetComponent<SpriteRenderer>().bounds.Contains(location))
            {
                Debug.Log("Fog machine touched");

                fogMachine.transform.Find("foggMachine").DOKill();

                fogMachine.SetActive(false);

                indicator.transform.DOKill();
                indicator.SetActive(false);
                Panel.DOMoveX(gridPanelOriginalPos.x + 5.0f, 0.5f);

                if (selectedItem != null) { Destroy(selectedItem); selectedItem = null; indicator.transform.DOKill(); indicator.SetActive(false); }

                for (int k = 0; k < blackTexture.Length; ++k)
                {
                    blackTexture[k].GetComponent<SpriteRenderer>().DOColor(new Color(0, 0, 0, 1), 1.0f);
                }
                mainWorkingBoard.transform.DOScale(1.0f, 1.0f);

                arrayOfMacinePlacingThing[0].transform.DOMoveX(-3.55f, 1f);

                return;
            }

            // If several parts contain the point, the last one in the list wins, because each hit
            // overwrites selectedItem.
            for (int a = arrayOfMacinePlacingThing.Count, i = 0; i < a; ++i)
            {
                if (arrayOfMacinePlacingThing[i].GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.itemClick);

                    selectedItem = arrayOfMacinePlacingThing[i];
                    previousPosition = selectedItem.transform.position;
                    stop = true;
                }
            }
        }
    }

    public void OnTouchMoved()
    {
        if (selectedItem != null)
        {
            // The held item follows the pointer on every held frame.
            selectedItem.transform.position = location;

            if (miniGame && stop)
            {
                // The board's foggMachine child holds a silhouette with the same name as each
                // part. A part counts as placed as soon as the pointer enters that silhouette's
                // bounds while the button is held, so no release is needed.
                if (mainWorkingBoard.transform.Find("foggMachine").Find(selectedItem.name).gameObject.GetComponent<SpriteRenderer>().bounds.Contains(location))
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.itemPlaced);

                    hitPS.transform.position = selectedItem.transform.position;
                    hitPS.GetComponent<ParticleSystem>().Play();

                    // The silhouette is tinted to opaque white over 1 s to show it is filled.
                    mainWorkingBoard.transform.Find("foggMachine").Find(selectedItem.name).gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 1.0f);

                    // The part is removed before the count check, so the next part to slide in
                    // comes from the ones left.
                    arrayOfMacinePlacingThing.Remove(selectedItem);
                    Destroy(selectedItem);
                    selectedItem = null;
                    stop = false;

                    if (arrayOfMacinePlacingThing.Count != 0) { arrayOfMacinePlacingThing[0].transform.DOMoveX(-3.55f, 1f); }
                    else
                    {
                        miniGame = false;
                        miniGameDone = true;

                        for (int k = 0; k < blackTexture.Length; ++k)
                        {
                            blackTexture[k].GetComponent<SpriteRenderer>().DOColor(new Color(0, 0, 0, 0), 1.0f);
                        }
                        mainWorkingBoard.transform.DOScale(0, 1.0f);

                        // GameObject.Find only finds active objects, so "SteamMachineButton" must
                        // still be active here or this line throws.
                        GameObject.Find("SteamMachineButton").SetActive(false);

                        for (int a = 0; a < fogMachine.transform.Find("foggMachine").childCount; ++a)
                        {
                            fogMachine.transform.Find("foggMachine").GetChild(a).gameObject.SetActive(true);                            
                        }
                        fogMachine.SetActive(true);
                        fogMachine.transform.Find("foggMachine").Find("WhiteSmoke").gameObject.GetComponent<ParticleSystem>().Play();
                    }
                }
            }
        }
    }

    public void OnTouchEnded()
    {
        if (selectedItem != null)
        {
            // A mini-game part released without being placed goes back to where it was picked up
            // and is kept, so it can be dragged again.
            if (miniGame && stop) { selectedItem.transform.position = previousPosition; selectedItem = null; stop = false; return; }
            else
            {
                // The kind of drag is found by name, because each spawned copy is renamed after
                // its target. The zone with that same name under "backGround" must contain the
                // item's position for the drop to count.
                if (selectedItem.name == mainWallSprite[0].gameObject.name)
                {
                    if (GameObject.Find("backGround").transform.Find(selectedItem.name).GetComponent<BoxCollider2D>().bounds.Contains(selectedItem.transform.position))
                    {
                        // The sprite name is parsed as an index. For example, a sprite named "3"
                        // applies arrayOfWallTexturesSprites[3] to every wall renderer. A name
                        // that is not a number makes int.Parse throw.
                        int no = int.Parse(selectedItem.GetComponent<SpriteRenderer>().sprite.name);

                        for (int i = 0; i < mainWallSprite.Length; ++i)
                        {
                            mainWallSprite[i].sprite = arrayOfWallTexturesSprites[no];
                        }
                        selectedWallTextureNo = no;
                        wallDone = true;

                        SoundManager.instance.PlayEffect(SoundManager.instance.itemPlaced);
                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                        hitPS.transform.position = selectedItem.transform.position;
                        hitPS.GetComponent<ParticleSystem>().Play();
                    }
                }
                else if (selectedItem.name == mainGroundSprite[0].gameObject.name)
                {
                    if (GameObject.Find("backGround").transform.Find(selectedItem.name).GetComponent<BoxCollider2D>().bounds.Contains(selectedItem.transform.position))
                    {
                        int no = int.Parse(selectedItem.GetComponent<SpriteRenderer>().sprite.name);

                        for (int i = 0; i < mainGroundSprite.Length; ++i)
                        {
                            mainGroundSprite[i].sprite = arrayOfGroundTexturesSprites[no];
                        }
                        selectedGroundTextureNo = no;
                        groundDone = true;

                        SoundManager.instance.PlayEffect(SoundManager.instance.itemPlaced);
                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                        hitPS.transform.position = selectedItem.transform.position;
                        hitPS.GetComponent<ParticleSystem>().Play();
                    }
                }
                else if (selectedItem.name == mainBallonPlace.gameObject.name)
                {
                    // The balloon zone is tested with its SpriteRenderer bounds, while the wall,
                    // ground and light zones use a BoxCollider2D.
                    if (GameObject.Find("backGround").transform.Find(selectedItem.name).GetComponent<SpriteRenderer>().bounds.Contains(selectedItem.transform.position))
                    {
                        mainBallonPlace.enabled = true;

                        int no = int.Parse(selectedItem.GetComponent<SpriteRenderer>().sprite.name);

                        mainBallonPlace.sprite = arrayOfBallonsSprites[no];
                        selectedBallonTexture = no;
                        ballonDone = true;

                        SoundManager.instance.PlayEffect(SoundManager.instance.itemPlaced);
                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                        hitPS.transform.position = selectedItem.transform.position;
                        hitPS.GetComponent<ParticleSystem>().Play();
                    }
                }
                else if (selectedItem.name == "LightingBulbPlace")
                {
                    if (GameObject.Find("backGround").transform.Find(selectedItem.name).GetComponent<BoxCollider2D>().bounds.Contains(selectedItem.transform.position))
                    {
                        // The light zone and all its children are switched on, so the bulbs appear
                        // in the scene.
                        GameObject.Find("backGround").transform.Find(selectedItem.name).gameObject.SetActive(true);

                        int no = GameObject.Find("backGround").transform.Find(selectedItem.name).childCount;

                        for (int i = 0; i < no; ++i)
                        {
                            GameObject.Find("backGround").transform.Find(selectedItem.name).GetChild(i).gameObject.SetActive(true);
                        }

                        // The chosen color is saved to the static field and copied to each hanging
                        // bulb.
                        selectedLightColor = selectedBulbColor;

                        for (int j = 0; j < arrayOfHangedBulbLights.Length; ++j)
                        {
                            arrayOfHangedBulbLights[j].color = selectedBulbColor;
                        }
                        LightDone = true;

                        SoundManager.instance.PlayEffect(SoundManager.instance.itemPlaced);
                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                        hitPS.transform.position = selectedItem.transform.position;
                        hitPS.GetComponent<ParticleSystem>().Play();
                    }
                }
            }

            // The spawned copy is destroyed whether or not it landed on its zone. A missed drop
            // discards the choice, and the player must pick again from the panel.
            Destroy(selectedItem);
            selectedItem = null;

            indicator.transform.DOKill();
            indicator.SetActive(false);
        }
    }

    public void SteamMachineButton()
    {
        miniGame = true;

        // The panel slides out first, and only when that tween completes does the fog machine
        // slide in. Its pulse and the indicator bob use SetLoops(-1), so they repeat until DOKill
        // in OnTouchBegin stops them.
        Panel.DOMoveX(gridPanelOriginalPos.x + 5.0f, 0.5f).OnComplete(delegate ()
        {
            fogMachine.transform.DOMoveX(3.61f, 1.0f);
            fogMachine.transform.Find("foggMachine").DOScale(0.6f, 1.0f).SetLoops(-1);

            indicator.SetActive(true);
            indicator.transform.position = new Vector3(3.84f, 1.52f, 0);
            indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            indicator.transform.DOMoveY(1.74f, 0.4f).SetLoops(-1);
        });
    }

    public void DJSoundButton()
    {
        Panel.DOMoveX(gridPanelOriginalPos.x + 5.0f, 0.5f);

        // Each press toggles the DJ system, and DjSystemDone is set on any press, including one
        // that turns it off.
        if (DJSystem.activeSelf) { DJSystem.SetActive(false); }
        else
        {
            DJSystem.SetActive(true);
            hitPS.transform.position = DJSystem.transform.position;
            hitPS.GetComponent<ParticleSystem>().Play();
        }
        isSelectDeckOn = DJSystem.activeSelf;
        DjSystemDone = true;
    }

    public void PanelToDisplay(int number)
    {
        // The panel is hidden first, the visible child is swapped to number while it is off
        // screen, and then the panel slides back. number must be a valid child index.
        Panel.DOMoveX(gridPanelOriginalPos.x + 5.0f, 0.5f).OnComplete(delegate ()
        {
            int noOfPanel = Panel.childCount;

            for (int i = 0; i < noOfPanel; ++i)
            {
                Panel.GetChild(i).gameObject.SetActive(false);
            }

            Panel.GetChild(number).gameObject.SetActive(true);

            Panel.DOMoveX(gridPanelOriginalPos.x, 0.5f);
        });
    }

    public void goToNextScene()
    {
        StartCoroutine(NextScene());
    }

    IEnumerator NextScene()
    {
        // The completion flag is saved before the fade, and the 0.8 s wait gives the fader time to
        // run before scene 1 loads.
        PlayerPrefs.SetInt("DecorationOfPartyHall", 1);

        ScreenFader.instance.sceneLoaded(1);
        yield return new WaitForSeconds(0.8f);

        LoadingScene.LoadScene(1);
    }

    public void ActiveWallTexture(GameObject x)
    {
        int no = int.Parse(x.name);

        // The drag copy is cloned from the second wall renderer but named after the first, so the
        // name check in OnTouchEnded matches. mainWallSprite needs at least two entries.
        selectedItem = Instantiate(mainWallSprite[1].gameObject, Vector3.zero, Quaternion.Euler(Vector3.zero));
        // The sprite comes from the button's Image, so its name must be a numeric index for the
        // parse in OnTouchEnded.
        selectedItem.GetComponent<SpriteRenderer>().sprite = x.GetComponent<Image>().sprite;

        // Sorting layer "UI_Layer" with order 2 draws the dragged copy above the scene.
        selectedItem.GetComponent<SpriteRenderer>().sortingLayerName = "UI_Layer";
        selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;

        selectedItem.name = mainWallSprite[0].gameObject.name;
        selectedItem.transform.position = location;

        indicator.SetActive(true);
        indicator.transform.position = new Vector3(-1.01f, 1.79f, 0);
        indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        // The indicator moves from (-1.01, 1.79) to x 1.13 over and over until a release or a
        // fog-machine tap stops it with DOKill.
        indicator.transform.DOMoveX(1.13f, 1.0f).SetLoops(-1);
    }

    public void ActiveGround(GameObject x)
    {
        int no = int.Parse(x.name);

        // The ground copy works like the wall copy: it is cloned from entry 1 and named after
        // entry 0, so mainGroundSprite needs at least two entries.
        selectedItem = Instantiate(mainGroundSprite[1].gameObject, Vector3.zero, Quaternion.Euler(Vector3.zero));
        selectedItem.GetComponent<SpriteRenderer>().sprite = x.GetComponent<Image>().sprite;

        selectedItem.GetComponent<SpriteRenderer>().sortingLayerName = "UI_Layer";
        selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;

        selectedItem.name = mainGroundSprite[0].gameObject.name;
        selectedItem.transform.position = location;

        indicator.SetActive(true);
        indicator.transform.position = new Vector3(0.42f, -0.8f, 0);
        indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        indicator.transform.DOMoveY(-1.58f, 1.0f).SetLoops(-1);
    }

    public void ActiveBallons(GameObject x)
    {
        int no = int.Parse(x.name);

        // The copy is cloned from the balloon place itself. Its renderer is enabled because the
        // place may start disabled; OnTouchEnded enables the real place on a successful drop.
        selectedItem = Instantiate(mainBallonPlace.gameObject, Vector3.zero, Quaternion.Euler(Vector3.zero));

        selectedItem.GetComponent<SpriteRenderer>().enabled = true;

        selectedItem.GetComponent<SpriteRenderer>().sprite = x.GetComponent<Image>().sprite;

        selectedItem.GetComponent<SpriteRenderer>().sortingLayerName = "UI_Layer";
        selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;

        selectedItem.name = mainBallonPlace.gameObject.name;
        selectedItem.transform.position = location;

        indicator.SetActive(true);
        indicator.transform.position = new Vector3(-1.01f, 1.79f, 0);
        indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        indicator.transform.DOMoveX(1.13f, 1.0f).SetLoops(-1);
    }

    public void ActiveLights(GameObject x)
    {
        int no = int.Parse(x.name);

        selectedItem = Instantiate(lightBulbPrefab, Vector3.zero, Quaternion.Euler(Vector3.zero));

        // The button name picks the color: 0 is white, 1 yellow and 2 green. Any other value keeps
        // the previous color, which starts as a default Color of all zeros.
        switch (no)
        {
            case 0: selectedBulbColor = UnityEngine.Color.white; break;
            case 1: selectedBulbColor = UnityEngine.Color.yellow; break;
            case 2: selectedBulbColor = UnityEngine.Color.green; break;
        }
        selectedItem.transform.Find("box").Find("light").GetComponent<SpriteRenderer>().color = selectedBulbColor;

        selectedItem.GetComponent<SpriteRenderer>().sortingLayerName = "UI_Layer";
        selectedItem.GetComponent<SpriteRenderer>().sortingOrder = 2;

        // The root, box and light use orders 2, 3 and 4, so the light draws over the box and the
        // box over the root.
        selectedItem.transform.Find("box").gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UI_Layer";
        selectedItem.transform.Find("box").gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;

        selectedItem.transform.Find("box").Find("light").gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UI_Layer";
        selectedItem.transform.Find("box").Find("light").gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;

        // This literal must match the name checked in OnTouchEnded and the light zone's name under
        // "backGround".
        selectedItem.name = "LightingBulbPlace";
        selectedItem.transform.position = location;

        indicator.SetActive(true);
        indicator.transform.position = new Vector3(-3.78f, 1.65f, 0);
        indicator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 45));
        indicator.transform.DOMoveX(4.22f, 1.0f).SetLoops(-1);
    }
}
