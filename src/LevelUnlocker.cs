/*
 * Shows this sprite white and removes its "lock" child when PlayerPrefs key unlockAt is 1;
 * otherwise tints it gray.
 */
using UnityEngine;

public class LevelUnlocker : MonoBehaviour {
	public  string unlockAt;
	// Use this for initialization
	void Start () {
		
		if (PlayerPrefs.GetInt (unlockAt) == 1) {
			GetComponent <SpriteRenderer>().color = Color.white;
			Destroy (transform.Find ("lock").gameObject);
		} else {
			GetComponent <SpriteRenderer>().color = Color.gray;
		}
	}
	
}
