/*
 * Builds the final party scene from static selections stored by DecorationOfPartyHall,
 * ToppingAndDecoration and PartyTableArrangement. Each stored index picks a sprite from an
 * inspector array, so every array must be longer than the largest index it can receive. After
 * setup the boy and girl tween to fixed x positions, and when the girl's move ends an ad is shown.
 * The home and replay buttons both fade for 0.8 seconds and then load different scene numbers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LastScene : MonoBehaviour {

	[Header("Wall")]
	public SpriteRenderer[] WallPositions=new SpriteRenderer[0];
	public Sprite[] arrayOfWallTextures=new Sprite[0];


	[Header("DJ System")]
	public GameObject DJSystem;

	[Header("Ground")]
	public SpriteRenderer[] GroundPositions=new SpriteRenderer[0];
	public Sprite[] arrayOfGroundTextures=new Sprite[0];



	[Header("Lights Systems")]
	public SpriteRenderer[] lightPositions=new SpriteRenderer[0];
	/// <summary>
	/// Despite its header, this array feeds ballonPosition, not the lights.
	/// </summary>
	public Sprite[] arrayOfBallonTexutures=new Sprite[0];
	[Header("Ballons")]
	public SpriteRenderer ballonPosition;


	[Header("Cake")]
	public GameObject cake;
	public Sprite[] arrayOfCakeBread=new Sprite[0];
	public Sprite[] arrayOfCakeFlavour=new Sprite[0];
	public Sprite[] arrayOfCakeCream=new Sprite[0];
	/// <summary>
	/// Indexed by the same cream number as arrayOfCakeCream, so both arrays must list creams in the
	/// same order.
	/// </summary>
	public Sprite[] arrayOfCreamsUpperTextures=new Sprite[0];
	public Sprite[] arrayOfCakeFruit=new Sprite[0];


	[Header("Table")]
	public GameObject tablePlace;
	public Sprite[] arrayOfTableClothTextures=new Sprite[0];



	[Space(10f)]
	public GameObject boy;
	public GameObject girl;

	void Start () {
		TsAdsManager.InitializeAdmobInterstitial ();

		for (int a = 0; a < WallPositions.Length; a++) {
			WallPositions[a].sprite=arrayOfWallTextures[DecorationOfPartyHall.selectedWallTextureNo];			
		}
		for (int a = 0; a < GroundPositions.Length; a++) {
			GroundPositions[a].sprite=arrayOfGroundTextures[DecorationOfPartyHall.selectedGroundTextureNo];			
		}

		// Only ever switches the DJ system on; when the flag is false it keeps whatever state the
		// scene gave it.
		if (DecorationOfPartyHall.isSelectDeckOn) {
			DJSystem.SetActive (true);
		}

		for (int a = 0; a < lightPositions.Length; a++) {
			// Lights get a tint colour rather than a sprite.
			lightPositions[a].color = DecorationOfPartyHall.selectedLightColor;
		}
		ballonPosition.sprite = arrayOfBallonTexutures [DecorationOfPartyHall.selectedBallonTexture];



		// Children are found by name; renaming one makes Find return null and this line throw.
		cake.transform.Find ("bakedDough1").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeBread [ToppingAndDecoration.selectedBreadNumber];
		cake.transform.Find ("bakedDough2").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeBread [ToppingAndDecoration.selectedBreadNumber];
		cake.transform.Find ("bakedDough3").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeBread [ToppingAndDecoration.selectedBreadNumber];


		cake.transform.Find ("flavourLayer1").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeFlavour [ToppingAndDecoration.selectedFlavourNumber];
		cake.transform.Find ("flavourLayer2").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeFlavour [ToppingAndDecoration.selectedFlavourNumber];
		cake.transform.Find ("flavourLayer3").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeFlavour [ToppingAndDecoration.selectedFlavourNumber];


		cake.transform.Find ("FruitPlace").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeFruit [ToppingAndDecoration.selectedFruitNumber];

		cake.transform.Find ("creamLayer1").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeCream [ToppingAndDecoration.selectedCreamNumber];
		cake.transform.Find ("creamLayer2").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeCream [ToppingAndDecoration.selectedCreamNumber];
		// The top cream layer is split: 3.1 takes the base cream sprite and 3.2 the upper texture
		// at the same index.
		cake.transform.Find ("creamLayer3.1").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCakeCream [ToppingAndDecoration.selectedCreamNumber];
		cake.transform.Find ("creamLayer3.2").gameObject.GetComponent<SpriteRenderer> ().sprite = arrayOfCreamsUpperTextures [ToppingAndDecoration.selectedCreamNumber];


		tablePlace.GetComponent<SpriteRenderer> ().sprite = arrayOfTableClothTextures [PartyTableArrangement.tableTexutreNumber];

		startingStory ();


	}


	void startingStory()
	{
		// Both moves last 3 seconds and start together, but only the girl's completion triggers
		// the ad.
		boy.transform.DOMoveX (1.29f,3f);
		girl.transform.DOMoveX (-1.31f,3f).OnComplete(()=>{
			TsAdsManager.ShowChartboost();

		});
	}

	public void HomeButton()
	{
		StartCoroutine (NextScene ());
	}

	IEnumerator NextScene()
	{
		ScreenFader.instance.sceneLoaded (1);
		// Same fade-then-load pattern as SelectionScene below; only the loaded scene number
		// differs.
		yield return new WaitForSeconds (0.8f);
		LoadingScene.LoadScene (100);
	}


	public void replayButton()
	{
		StartCoroutine (SelectionScene ());
	}
	IEnumerator SelectionScene()
	{
		ScreenFader.instance.sceneLoaded (1);
		yield return new WaitForSeconds (0.8f);
		LoadingScene.LoadScene (1);
	}
	public void rateUsButton()
	{
		TsAdsManager.RateUs ();
	}
		
}
