/*
 * Runs a dress-up step where the player picks a shirt, a pent and shoes for a boy character. Each
 * pick plays the "Hit" particle effect and a random cheer sound, swaps the matching sprite mesh on
 * the character's CharacterManager, plays an animation and stores the index in a static field.
 * Option panels slide 5 units right, switch content and slide back. The next button appears once
 * all three categories have been picked, and GoToNextScene saves a PlayerPrefs flag, fades and
 * then loads.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class GroomDressUpScene : MonoBehaviour {
	[Header ("Panel")]
	public GameObject gridPanel;

	/// <summary>
	/// Captured in Start; the hidden position is always this x plus 5.
	/// </summary>
	Vector3 gridPanelOriginalPos;

	[Header ("Character")]
	public GameObject character;
	/// <summary>
	/// Static, so the picks outlive this instance; each stays 0 until a pick is made.
	/// </summary>
	public static int selectedShirtNumber_boy=0,selectedPentNumber_boy=0,selectedShoesNumber_boy=0;
	public GameObject[] arrayOfPanels=new GameObject[0];
	public GameObject nextButton;

	Camera myCamera;

	/// <summary>
	/// Never reset, so once all three are true the next button stays shown even if picks change
	/// later.
	/// </summary>
	bool shirtDone=false , pentDone=false , shoesDone=false;
	void Start () {
		myCamera = Camera.main;
		gridPanelOriginalPos = gridPanel.transform.position;

		// Starts the panel at the same hidden offset OpenDiredPanel slides to, so the first open
		// slides it in.
		gridPanel.transform.position = new Vector3 (gridPanelOriginalPos.x + 5f, gridPanelOriginalPos.y, gridPanelOriginalPos.z);

	}


	/// <summary>
	/// The swap runs in OnComplete, so content changes only after the slide-out; x must be a valid
	/// index into arrayOfPanels or the callback throws.
	/// </summary>
	public void OpenDiredPanel(int x){
		

		gridPanel.transform.DOMoveX (gridPanelOriginalPos.x + 5f, 0.5f).OnComplete (() => {
			for (int a = 0; a < arrayOfPanels.Length; a++) {
				arrayOfPanels[a].SetActive(false);
			}
			arrayOfPanels[x].SetActive(true);
			gridPanel.transform.DOMoveX(gridPanelOriginalPos.x,0.5f);
		}
		);
	}



	public void MakeShirtDefault(int x){
	
		// Looks the effect up by name on every call and throws if no object named "Hit" exists.
		GameObject.Find ("Hit").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

		// x must be in range for arrayOfTops; the same holds for the pent and shoes arrays below.
		character.GetComponent<CharacterManager> ().topPlace.spriteMesh = character.GetComponent<CharacterManager> ().arrayOfTops [x];
		character.GetComponent<Animator> ().Play ("Boy_ShirtAnimations");


		selectedShirtNumber_boy = x;

		shirtDone = true;

		checkAllWorkDone ();

	}
	public void MakePentDefault(int x)
	{
		GameObject.Find ("Hit").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

		character.GetComponent<CharacterManager> ().PentPlace.spriteMesh = character.GetComponent<CharacterManager> ().arrayOfPents [x];
		character.GetComponent<Animator> ().Play ("Boy_PentAnimations");

		selectedPentNumber_boy = x;
		pentDone = true;

		checkAllWorkDone ();
	}
	public void MakeShoesDefault(int x)
	{
		GameObject.Find ("Hit").GetComponent<ParticleSystem>().Play();
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

		character.GetComponent<CharacterManager> ().shoesPlace.spriteMesh = character.GetComponent<CharacterManager> ().arrayOfShoes [x];
		character.GetComponent<Animator> ().Play ("Boy_ShoesAnimations");

		selectedShoesNumber_boy = x;


		shoesDone = true;

		checkAllWorkDone ();
	}

	void checkAllWorkDone()
	{
		// All three flags are needed: picking two shirts and a pent leaves the button hidden until
		// shoes are chosen.
		if (shirtDone && pentDone && shoesDone) {
			nextButton.SetActive (true);
		}
	}

	public void GoToNextScene()
	{
		StartCoroutine (NextScene ());
	}

	IEnumerator NextScene()
	{
		PlayerPrefs.SetInt ("GroomPart", 1);
		ScreenFader.instance.sceneLoaded (1);
		// The one-second wait lets the fade started above run before the load.
		yield return new WaitForSeconds (1f);
		LoadingScene.LoadScene (1);

	}
}
