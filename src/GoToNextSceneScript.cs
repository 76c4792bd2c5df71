/*
 * When the Button on this object is clicked, waits delay seconds, 0 to 1 in the Inspector, then
 * loads sceneNumber through LoadingScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoToNextSceneScript : MonoBehaviour
{
    [Header("Next Scene Script")]
    public int sceneNumber;
    [Range(0, 1f)]
    public float delay = 0.5f;
    private void Start()
    {
        // Needs a Button component on the same GameObject.
        GetComponent<Button>().onClick.AddListener(() => GoToNextScene());
    }
    void GoToNextScene()
    {
        StartCoroutine(NextScene());
    }
    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(delay);
        LoadingScene.LoadScene(sceneNumber);
    }
}
