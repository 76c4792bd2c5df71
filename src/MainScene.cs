/*
 * Animates the title screen: keeps one BackgroundMusic object alive across scenes, bounces the
 * title then rocks it forever, and rotates the light bulbs on staggered loops. The play button
 * moves and fires the "Hit" effect, fades, then loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;

public class MainScene : MonoBehaviour {
	public GameObject title;
	public GameObject girl ;
	public GameObject boy;
	public static GameObject bgMusic;
	public Transform[] arrayOfLightBulbs=new Transform[2];

	void Start () {
	
		// On a return to this scene the previously kept object is destroyed and this scene's new
		// one is kept, so only one survives.
		if (bgMusic == null) {
			bgMusic = GameObject.Find ("BackgroundMusic");
			DontDestroyOnLoad (bgMusic);
		} else {
			DestroyImmediate (bgMusic);
			bgMusic = GameObject.Find ("BackgroundMusic");
			DontDestroyOnLoad(bgMusic);
		}



		title.transform.DOJump (new Vector3 (-1.19f, 1.04f, 0f), 1f, 4, 1f).OnComplete(()=>{
			title.transform.DORotate(new Vector3(0,0,-15),0.5f).SetLoops(-1);
		});
		for (int a = 0; a < arrayOfLightBulbs.Length; a++) {
			// SetDelay(a) staggers the start by one second per bulb index.
			arrayOfLightBulbs [a].DORotate (new Vector3 (0, 0, 26), 1f).SetDelay(a).SetLoops(-1);
		}


		boy.GetComponent<Animator> ().Play ("BoyMainAnimation");
		girl.GetComponent<Animator> ().Play ("GirlMainAnimation");
	}

	public void PlayButton()
	{
		StartCoroutine (NextScene ());
	}


	IEnumerator NextScene()
	{
		GameObject.Find ("Hit").transform.position = new Vector3 (0.73f, -0.29f, 0f);
		GameObject.Find ("Hit").GetComponent<ParticleSystem>().Play();
		ScreenFader.instance.sceneLoaded (1);
		yield return new WaitForSeconds (0.8f);
		LoadingScene.LoadScene (1);
	}
	public void RateUsButton()
	{
		TsAdsManager.RateUs ();
	}
}
