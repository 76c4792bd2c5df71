/*
 * Runs a makeup step with five categories: cheeks, earrings, lens, lipstick and hairstyle. It uses
 * the same slide-in panel mechanism as the dress-up scene. Each pick plays the "Hit" particles and
 * an animator state, records the index in a static field and sets a done flag. Earrings and hair
 * swap their sprite mesh at once, while lens, cheeks and lips move the swap and the cheer sound
 * into a delayed coroutine. Update polls the five flags every frame and shows the next button once
 * all are set, and GoToNextScene fades and loads scene 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
 using UnityEngine.UI;
 public class BrideMakeUpScene : MonoBehaviour
 {
    
    [Header("Panel")]
    public GameObject gridPanel;
    /// <summary>
    /// Captured in Start before the panel is moved off, and both tween targets in OpenDiredPanel
    /// are measured from it.
    /// </summary>
    private Vector3 gridPanelOriginalPos;
    
    public GameObject character;

    public GameObject nextButton;

	
    private Camera myCamera;
    /// <summary>
    /// Each flag is set on the first pick in its category and never cleared.
    /// </summary>
    private bool cheekDone;
	private bool earRingsDone;
	private bool lensDone;
	private bool lipStickDone;
	private bool hairStyleDone;
    public GameObject[] arrayOfPanels = new GameObject[0];
    
    /// <summary>
    /// Static, so the indices are readable from other scenes. Each stays 0 until its category is
    /// picked.
    /// </summary>
    public static int selectedCheekNumber_girl = 0;
    public static int selectedEarRingsNumber_girl = 0;
    public static int selectedLenseNumber_girl = 0;
    public static int selectedLipstickNumber_girl= 0;
    public static int selectedHairStyleNumber_girl = 0;
	
    void Start() {
        myCamera = Camera.main;
        gridPanelOriginalPos = gridPanel.transform.position;
        // Hides the panel 5 units to the right of where it was placed.
        gridPanel.transform.position = new Vector3(
            gridPanelOriginalPos.x + 5,
            gridPanelOriginalPos.y,
            gridPanelOriginalPos.z
        );
    }
	/// <summary>
	/// Polls every frame instead of checking after each pick, so the button shows on the next
	/// Update after the fifth category is chosen, in any order.
	/// </summary>
	void Update(){
		if(cheekDone && earRingsDone && lensDone && lipStickDone && hairStyleDone){
            nextButton.SetActive(true);
        }
	}
  public void OpenDiredPanel(int x) {
        // Slides out, swaps the active option panel out of view, then slides back in from the
        // completion callback.
        gridPanel.transform.DOMoveX(gridPanelOriginalPos.x + 5, 0.5f)
	    .OnComplete(() =>
	    {
	       for(int i=0; i<arrayOfPanels.Length; i++){
	           arrayOfPanels[i].SetActive(false);
	       }
	       
	       // After the loop, only panel x in the array is active.
	       arrayOfPanels[x].SetActive(true);
	        gridPanel.transform.DOMoveX(gridPanelOriginalPos.x, 0.5f);
	    });
       
  }
  public void MakeVisibleEarRings(int x) {
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
        // Turns the earring renderer on before each mesh swap. Nothing in this class turns it off.
        character.GetComponent<CharacterManager>().earRingPlace.gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;
		character.GetComponent<CharacterManager>().earRingPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfEarRings[x];
		character.GetComponent<Animator>().Play("Girl_EarningEffect");
        selectedEarRingsNumber_girl = x;
        earRingsDone = true;
  }
  public void MakeVisibleHairStyles(int x) {
		GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
        character.GetComponent<CharacterManager>().HairPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfHairs[x];
		character.GetComponent<Animator>().Play("Girl_HairEffect");
        selectedHairStyleNumber_girl = x;
        hairStyleDone = true;
  }
    public void MakeVisibleLens(int x) {
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		character.GetComponent<Animator>().Play("Girl_LensEffect");
        // The index and flag are recorded immediately while the mesh swap waits in the coroutine,
        // so lensDone can be true before the new lens is visible.
        StartCoroutine(makeLensLive(x));
        selectedLenseNumber_girl = x;
        lensDone = true;
    }
	IEnumerator makeLensLive(int x){
		
		// Holds the swap and the cheer sound for 0.5 s after the animator state starts.
		yield return new WaitForSeconds(0.5f);
		 character.GetComponent<CharacterManager>().lensPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfLens[x];
		 SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
	}
    public void MakeVisibleCheeks(int x) {
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		character.GetComponent<Animator>().Play("Girl_CheeksEffect");
        StartCoroutine(makeCheeksLive(x));
        selectedCheekNumber_girl = x;
        cheekDone = true;
    }
	IEnumerator makeCheeksLive(int x){
		
		yield return new WaitForSeconds(0.5f);
		 // Enables the cheek renderer only when the delayed swap runs, not when the button is
		 // pressed.
		 character.GetComponent<CharacterManager>().cheeksPlace.gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;
		 character.GetComponent<CharacterManager>().cheeksPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfcheeksTextures[x];
		 SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
	}
    public void MakeVisibleLips(int x) {
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
		character.GetComponent<Animator>().Play("Girl_LipsEffect");
		// Lips use a longer 0.7 s delay than the 0.5 s used for lens and cheeks.
		StartCoroutine(makeLipsLive(x));
        selectedLipstickNumber_girl = x;
        lipStickDone = true;
    }
	  IEnumerator makeLipsLive(int x){
		
		yield return new WaitForSeconds(0.7f);
		 character.GetComponent<CharacterManager>().lipsPlace.spriteMesh = character.GetComponent<CharacterManager>().arrayOfLips[x];
		 SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
	}
    public void GoToNextScene(){
        // Unlike the dress-up scene, this shows no ad and writes nothing to PlayerPrefs before
        // leaving.
        StartCoroutine(NextScene());
    }
  
    IEnumerator NextScene(){
        ScreenFader.instance.sceneLoaded(1);
        // Gives the fade 0.8 s before LoadingScene loads scene 5.
        yield return new WaitForSeconds(0.8f);
        LoadingScene.LoadScene(5);
    }
    
}
