/*
 * Turns on the logo's Animator, waits 2.5 s, then starts loading build index 1 asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{

    public GameObject companyLogo;

    // Use this for initialization
    void Start()
    {

        companyLogo.GetComponent<Animator>().enabled = true;

        StartCoroutine(GoToMainScene());

    }

    IEnumerator GoToMainScene()
    {
        float time = 2.5f;

        yield return new WaitForSeconds(time);

        SceneManager.LoadSceneAsync(1);
    }

}
