/*
 * Runs a dress-up step where the player picks a top, a pent and shoes for the character from
 * option panels that slide in from the side. The grid panel starts 5 units right of its scene
 * position. OpenDiredPanel slides it out, swaps which option panel is active, then slides it back.
 * Each pick swaps the sprite mesh in the matching CharacterManager slot, plays feedback, stores
 * the index in a static field and marks its category done. The next button appears once all three
 * are done, and GoToNextScene shows an ad, saves progress and loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
 using UnityEngine.UI;
 public class BrideDressUpScene : MonoBehaviour
 {
    
    [Header("Panel")]
    public GameObject gridPanel;
    /// <summary>
    /// Captured in Start before the panel is moved off, and both tween targets in OpenDiredPanel
    /// are measured from it, so Start must run before any panel is opened.
    /// </summary>
    private Vector3 gridPanelOriginalPos;
    
    [Header("Character")]
    public GameObject character;

    public GameObject nextButton;

	
    private Camera myCamera;
    /// <summary>
    /// Each flag turns true on the first pick in its category and is never cleared, so later picks
    /// only swap the item.
    /// </summary>
    private bool shirtDone;
    private bool pentDone;
    private bool shoesDone;
    /// <summary>
    /// Indexed by the value passed to OpenDiredPanel.
    /// </summary>
    public GameObject[] arrayOfPanels = new GameObject[0];
    /// <summary>
    /// Static, so the chosen indices belong to the class rather than this scene object and can be
    /// read after the scene changes.
    /// </summary>
    public static int selectedShirtNumber_girl;
    public static int selectedPentNumber_girl;
    public static int selectedShoesNumber_girl= 0;
	
    void Start() {
        myCamera = Camera.main;
        gridPanelOriginalPos = gridPanel.transform.position;
        // Starts the panel hidden 5 units to the right. For example, an original x of 2 puts it at
        // 7 until a panel is opened.
        gridPanel.transform.position = new Vector3(
            gridPanelOriginalPos.x + 5,
            gridPanelOriginalPos.y,
            gridPanelOriginalPos.z
        );
        SoundManager.instance.PlayEffect(SoundManager.instance.LetsGetCreative);
    }
  public void OpenDiredPanel(int x) {
        // Slides the panel out over 0.5 s first, so its contents are swapped while it is off to
        // the side, and slides it back from the completion callback.
        gridPanel.transform.DOMoveX(gridPanelOriginalPos.x + 5, 0.5f)
	    .OnComplete(() =>
	    {
	       for(int i=0; i<arrayOfPanels.Length; i++){
	           arrayOfPanels[i].SetActive(false);
	       }
	       
	       // Every panel was just deactivated, so x is the only one left active in the array.
	       arrayOfPanels[x].SetActive(true);
	        gridPanel.transform.DOMoveX(gridPanelOriginalPos.x, 0.5f);
	    });
       
  }
  public void MakeTopDefault(int x){
      // Finds the particle object by the name "Hit" on every call.
      GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
	  // Random.Range with int arguments excludes the upper bound, so any index from 0 to Length-1
	  // can be chosen.
	  SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		// x indexes arrayOfTops directly, so the button's value must match that array's order.
		character.GetComponent<CharacterManager>().topPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfTops[x];
		character.GetComponent<Animator>().Play("Girl_TopWearingAnimations");
        selectedShirtNumber_girl = x;
        shirtDone = true;
        // Checked after every pick, so the button appears on whichever pick completes the set, in
        // any order.
        checkAllWorkDone();
  }
  public void MakePentDefault(int x){
       GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
       SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		character.GetComponent<CharacterManager>().PentPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfPents[x];
		character.GetComponent<Animator>().Play("Girl_PentWearingAnimations");
        selectedPentNumber_girl = x;
        pentDone = true;
        checkAllWorkDone();
  }
  public void MakeShoesDefault(int x) {
       GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
       SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		character.GetComponent<CharacterManager>().shoesPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfShoes[x];
		character.GetComponent<Animator>().Play("Girl_ShoesWearingAnimations");
        selectedShoesNumber_girl = x;
        shoesDone = true;
        checkAllWorkDone();
  }
/// <summary>
/// Only ever turns the button on, and nothing here hides it again.
/// </summary>
private void checkAllWorkDone(){
    if(shirtDone && pentDone && shoesDone){
        nextButton.SetActive(true);
    }
}
  public void GoToNextScene(){
      TsAdsManager.ShowUnityAd();
        StartCoroutine(NextScene());
    }
    IEnumerator NextScene(){
         // Stores 1 under "BridePart" before the transition starts.
         PlayerPrefs.SetInt("BridePart",1);
         ScreenFader.instance.sceneLoaded(1);
		// Waits 0.8 s so the fade started by ScreenFader can play before LoadingScene takes over.
		yield return new WaitForSeconds(0.8f);
		LoadingScene.LoadScene(1);
    }
}
