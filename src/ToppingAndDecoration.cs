/*
 * Runs a drag-and-drop cake decorating step. A Select...At handler builds a sprite copy of a
 * pressed UI Image in selectedItem, and Update moves it to the pointer while the mouse button is
 * held. On release, OnTouchEnded tests the copy against target sprite bounds and, on a hit, starts
 * a coroutine that swaps the bread, flavour, cream or fruit sprites using the number parsed from
 * the dragged sprite's name. Each coroutine stores that index statically and calls
 * ChecksAllThingsDone, which shows the next button once all four kinds are placed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ToppingAndDecoration : MonoBehaviour {

	[Header("Panel")]
	public GameObject gridPanel;
	/// <summary>
	/// Captured in Start before the panel is pushed 5 units right; OpenDiredPanel slides between
	/// this x and x + 5, so repeated taps stay aligned.
	/// </summary>
	Vector3 gridPanelOriginalPos;

	/// <summary>
	/// Indexed by OpenDiredPanel's x; an x outside the array throws inside the tween callback after
	/// every panel is already hidden.
	/// </summary>
	public GameObject[] arrayOfPanels = new GameObject[0];
	[Header("Cake")]
	public GameObject[] arrayOfBreads = new GameObject[0];
	public GameObject[] arrayOfCreams = new GameObject[0];
	public GameObject[] arrayOfFlavours = new GameObject[0];


	/// <summary>
	/// Indexed by the integer name of the dragged sprite, so a sprite named 2 selects element 2 of
	/// the matching array; a number beyond an array's length throws when the coroutine reaches it.
	/// </summary>
	public Sprite[] arrayOfBreadTextures = new Sprite[0];
	public Sprite[] arrayOfCreamsTextures = new Sprite[0];
	public Sprite[] arrayOfCreamsUpperTextures = new Sprite[0];
	public Sprite[] arrayOfFlavoursTextures = new Sprite[0];
	public Sprite[] arrayOfFruitsTextures = new Sprite[0];



	public GameObject CreamsUpperPart;
	public GameObject fruitPlace;

	[Space(10)]
	public GameObject indicator;
	public GameObject nextButton;


	Camera myCamera;
	Vector3 location;
	GameObject selectedItem;
	Vector3 previousLocation;
	bool stop;
	/// <summary>
	/// Set by a successful drop of each kind and never cleared in this class; the next button needs
	/// all four.
	/// </summary>
	bool breadChange, flavourChange, creamChange, fruitChange;

	/// <summary>
	/// Static, so the chosen indices outlive this component and stay readable after the scene
	/// changes.
	/// </summary>
	public static int selectedBreadNumber = 0, selectedFlavourNumber = 0, selectedCreamNumber = 0, selectedFruitNumber = 0;

	void Start()
	{
		myCamera = Camera.main;
		indicator.SetActive(false);
		gridPanelOriginalPos = gridPanel.transform.position;
		gridPanel.transform.position = new Vector3(gridPanelOriginalPos.x+5f, gridPanelOriginalPos.y, gridPanelOriginalPos.z);
		SoundManager.instance.PlayEffect(SoundManager.instance.LetsGetCreative);
	}

	void Update()
	{
		// Recomputed every frame, even without a touch, so Select...At can place a new copy at the
		// pointer; z is zeroed to keep sprites on the z = 0 plane rather than at the camera's
		// depth.
		location = myCamera.ScreenToWorldPoint (Input.mousePosition);
		location.z = 0;


		// With this else-if order the press frame only calls OnTouchBegin, which does nothing, so
		// the copy starts following the pointer on the next held frame.
		if(Input.GetMouseButtonDown(0))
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

	}

	void OnTouchMoved()
	{
		if (selectedItem != null) 
		{
			selectedItem.transform.position = location;
		}
	}

	void OnTouchEnded()
	{
		
		if (selectedItem != null) {

			if (selectedItem.name == "bread") {
				// Every bread whose bounds contain the drop point starts its own coroutine with
				// the same index.
				for (int i = 0; i < arrayOfBreads.Length; i++) {
					GameObject obj = arrayOfBreads [i];
					if (obj.GetComponent<SpriteRenderer> ().bounds.Contains (selectedItem.transform.position)) {
						Debug.Log ("bread Placed,.....");
						breadChange = true;
						// The sprite name must parse as an integer, or int.Parse throws before any
						// sprite changes.
						int number = int.Parse( selectedItem.GetComponent<SpriteRenderer> ().sprite.name);
						StartCoroutine(changeBreadColor(number));
					}
				}
			} else if (selectedItem.name == "flavour") {
				for (int i = 0; i < arrayOfFlavours.Length; i++) {
					GameObject obj = arrayOfFlavours [i];
					if (obj.GetComponent<SpriteRenderer> ().bounds.Contains (selectedItem.transform.position)) {
						Debug.Log ("flavour Placed,.....");
						flavourChange = true;
						int number = int.Parse( selectedItem.GetComponent<SpriteRenderer> ().sprite.name);
						StartCoroutine(changeFlavourColor(number));
					}
				}
			} else if (selectedItem.name == "cream") {
				for (int i = 0; i < arrayOfCreams.Length; i++) {
					GameObject obj = arrayOfCreams [i];
					if (obj.GetComponent<SpriteRenderer> ().bounds.Contains (selectedItem.transform.position)) {
						Debug.Log ("cream Placed,.....");
						creamChange = true;
						int number = int.Parse( selectedItem.GetComponent<SpriteRenderer> ().sprite.name);
						StartCoroutine(changeCreamColor(number));
					}
				}
			}else if (selectedItem.name == "fruit") {
				if (fruitPlace.GetComponent<SpriteRenderer> ().bounds.Contains (selectedItem.transform.position)) {
					Debug.Log ("Fruit Placed,.....");
					fruitChange = true;
					int number = int.Parse( selectedItem.GetComponent<SpriteRenderer> ().sprite.name);
					StartCoroutine (changeFruit (number));
				}
			}

			// Runs for every release while an item is held, placed or not: the looping indicator
			// tween is killed and the drag copy destroyed.
			indicator.SetActive(false);
			indicator.transform.DOKill();
			Destroy(selectedItem);
			selectedItem = null;
			stop = false;
		}

	}


	/// <summary>
	/// Swaps each bread's sprite 0.15 s apart, so with three breads the last changes at 0.45 s;
	/// only after that are the index, cheer sound and completion check handled.
	/// </summary>
	IEnumerator changeBreadColor(int index)
	{
		for (int i = 0; i < arrayOfBreads.Length; i++) {

			yield return new WaitForSeconds(0.15f);

			arrayOfBreads [i].GetComponent<SpriteRenderer> ().sprite = arrayOfBreadTextures [index];
		}

		selectedBreadNumber = index;
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		ChecksAllThingsDone ();
	}

	IEnumerator changeFlavourColor(int index)
	{
		for (int i = 0; i < arrayOfFlavours.Length; i++) {
			// Shrunk to zero and enabled first, so each flavour appears by growing.
			arrayOfFlavours[i].transform.localScale = Vector3.zero;
			arrayOfFlavours[i].GetComponent<SpriteRenderer>().enabled = true;
			arrayOfFlavours [i].GetComponent<SpriteRenderer> ().sprite = arrayOfFlavoursTextures [index];
			selectedFlavourNumber = index;

			yield return new WaitForSeconds(0.15f);

			float size = 0.0f;
			// Target scale by position: 1.0, 0.8204824 and 0.6891295 for the first three; any
			// further flavour gets 0 and stays invisible.
			switch(i)
			{
			case 0:
				size = 1.0f;
				break;
			case 1:
				size = 0.8204824f;
				break;
			case 2:
				size = 0.6891295f;
				break;
			}
			arrayOfFlavours[i].transform.DOScale(size,0.5f);
		}
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		ChecksAllThingsDone ();
	}

	IEnumerator changeCreamColor(int index)
	{
		// The top part and each cream go fully transparent before the swap, so each new sprite
		// fades in over 0.5 s instead of popping in.
		CreamsUpperPart.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		for (int i = 0; i < arrayOfCreams.Length; i++) {
			arrayOfCreams [i].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			yield return new WaitForSeconds (0.15f);
			arrayOfCreams [i].GetComponent<SpriteRenderer> ().sprite = arrayOfCreamsTextures [index];
			arrayOfCreams [i].GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 1), 0.5f);
		}
		CreamsUpperPart.GetComponent<SpriteRenderer>().sprite = arrayOfCreamsUpperTextures[index];
		CreamsUpperPart.GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 1), 0.5f).SetDelay (0.45f);
		selectedCreamNumber = index;
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		ChecksAllThingsDone ();
	}
	IEnumerator changeFruit(int index)
	{
		// Same grow-in as the flavours: scale zero, new sprite, a 0.15 s wait, then growth to
		// 0.5913463 over 0.5 s.
		fruitPlace.transform.localScale = Vector3.zero;
		fruitPlace.GetComponent<SpriteRenderer> ().enabled = true;
		fruitPlace.GetComponent<SpriteRenderer> ().sprite = arrayOfFruitsTextures [index];
		selectedFruitNumber = index;

		yield return new WaitForSeconds(0.15f);
		fruitPlace.transform.DOScale (0.5913463f , 0.5f);

		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		ChecksAllThingsDone ();
	}

	/// <summary>
	/// Called at the end of every placement coroutine; a repeated placement keeps the flags true
	/// and just activates the button again.
	/// </summary>
	void ChecksAllThingsDone()
	{
		if (breadChange == true && flavourChange == true && creamChange == true && fruitChange == true) {
			nextButton.SetActive (true);
		}

	}




	public void OpenDiredPanel(int x)
	{
		// Slides the grid out to x + 5 over 0.5 s and switches to panel x only once that finishes,
		// then slides back, so the swap happens while the grid is away.
		gridPanel.transform.DOMoveX(gridPanelOriginalPos.x + 5f, 0.5f).OnComplete(()=>{
			for (int i = 0; i < arrayOfPanels.Length; i++) {
				arrayOfPanels[i].SetActive(false);
			}

			arrayOfPanels[x].SetActive(true);
			gridPanel.transform.DOMoveX(gridPanelOriginalPos.x, 0.5f);
		});

	}

	
	public void goToNextScene()
	{
		StartCoroutine (NextScene ());
	}

	IEnumerator NextScene()
	{
		// Saves a PlayerPrefs flag of 1 for this step, then waits 0.8 s after the ScreenFader call
		// before LoadingScene.LoadScene(1).
		PlayerPrefs.SetInt ("PartyCakeMaking", 1);
		ScreenFader.instance.sceneLoaded(1);
		yield return new WaitForSeconds(0.8f);
		LoadingScene.LoadScene(1);
	}







	public void SelectBreadAt(GameObject x)
	{
		// Builds a fresh sprite copy of the pressed UI Image on sorting layer UI_Layer at order 2;
		// the name bread is what OnTouchEnded matches.
		selectedItem = new GameObject();
		selectedItem.AddComponent(typeof(SpriteRenderer));
		selectedItem.GetComponent<SpriteRenderer> ().sprite = x.GetComponent<Image> ().sprite;
		selectedItem.GetComponent<SpriteRenderer> ().sortingLayerName = "UI_Layer";
		selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		selectedItem.name = "bread";
		selectedItem.transform.position = location;

		indicator.SetActive (true);
		indicator.transform.position = new Vector3 (1f, -1.62f , 0);
		indicator.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));
		// SetLoops(-1) repeats the rise to y = 1.5 endlessly until OnTouchEnded kills it.
		indicator.transform.DOMoveY(1.5f, 1).SetLoops(-1);

	}

	public void SelectFlavorAt(GameObject x)
	{
		selectedItem = new GameObject();
		selectedItem.AddComponent(typeof(SpriteRenderer));
		selectedItem.GetComponent<SpriteRenderer> ().sprite = x.GetComponent<Image> ().sprite;
		selectedItem.GetComponent<SpriteRenderer> ().sortingLayerName = "UI_Layer";
		selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		selectedItem.name = "flavour";
		selectedItem.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
		selectedItem.transform.position = location;

		indicator.SetActive (true);

		indicator.transform.position = new Vector3 (-1.06f, -0.16f,0);
		indicator.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));
		// Jumps from (-1.06, -0.16) to (1.67, -0.16) with a negative jump power, so the arc bends
		// downward, repeating every 0.5 s.
		indicator.transform.DOJump(new Vector3(1.67f, -0.16f, 0), -1f, 1, 0.5f).SetLoops(-1);
	}

	public void SelectCreamAt(GameObject x)
	{
		selectedItem = new GameObject();
		selectedItem.AddComponent(typeof(SpriteRenderer));
		selectedItem.GetComponent<SpriteRenderer> ().sprite = x.GetComponent<Image> ().sprite;
		selectedItem.GetComponent<SpriteRenderer> ().sortingLayerName = "UI_Layer";
		selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		selectedItem.name = "cream";
		selectedItem.transform.position = location;

		indicator.SetActive (true);
		indicator.transform.position = new Vector3 (-.86f,0.92f,0);
		indicator.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));
		indicator.transform.DOJump(new Vector3(1.57f, 0.92f, 0), -0.6f, 1, 0.5f).SetLoops(-1);
	}

	public void SelectFruitAt(GameObject x)
	{
		selectedItem = new GameObject();
		selectedItem.AddComponent(typeof(SpriteRenderer));
		selectedItem.GetComponent<SpriteRenderer> ().sprite = x.GetComponent<Image> ().sprite;
		selectedItem.GetComponent<SpriteRenderer> ().sortingLayerName = "UI_Layer";
		selectedItem.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		selectedItem.name = "fruit";
		selectedItem.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		selectedItem.transform.position = location;

		indicator.SetActive (true);
		indicator.transform.position = new Vector3 (0.46f, 1.07f, 0);
		indicator.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		// Left unrotated, this indicator loops from y = 1.07 down to 0.65 every 0.5 s.
		indicator.transform.DOMoveY(0.65f, 0.5f).SetLoops(-1);
	}







}
