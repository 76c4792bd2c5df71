/*
 * Opens an exit confirmation when Escape is pressed and hides the main page's play and rate
 * objects if they are set. YesButton plays a click and quits. NoButton plays a click, closes the
 * popup and shows those objects again.
 */
using UnityEngine;

public class ExitPopUp : MonoBehaviour
{
    public GameObject ExitPopBg;
    public GameObject playOfMainPage;
    public GameObject rateOfMainPage;
    public AudioSource buttonAudioSource;
    public AudioClip buttonClickSound;

    void Start()
    {
        ExitPopBg.SetActive(false);
    }
    void Update()
    {
        // GetKey is true every frame while Escape is held, but the activeSelf check makes the
        // popup open only once.
        if (Input.GetKey(KeyCode.Escape) && !ExitPopBg.activeSelf)
        {
            Debug.Log("Exit Button Pressed");
            ExitPopBg.SetActive(true);
            if (playOfMainPage != null)
            {
                playOfMainPage.SetActive(false);
            }
            if (rateOfMainPage != null)
            {
                rateOfMainPage.SetActive(false);
            }
        }
    }

    public void YesButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.Quit();
    }
    public void NoButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        ExitPopBg.SetActive(false);
        if (playOfMainPage != null)
        {
            playOfMainPage.SetActive(true);
        }
        if (rateOfMainPage != null)
        {
            rateOfMainPage.SetActive(true);
        }
    }
}
