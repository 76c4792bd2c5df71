/*
 * Runs a map screen where tapping an unlocked building sends a car there and then loads that
 * building's scene. Start zooms the camera to orthographic size 3.2 over 1 s and only then clears
 * stop, so taps are ignored until the zoom ends. Update keeps location at the pointer's world
 * position each frame and calls onTouchEntered on a press. A hit building bounces, and sendCarTo
 * drives the car to a shared junction and then along a leg chosen per address; goToNextScene then
 * shows an interstitial, fades out and loads ToSceneNumber.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class SelectionScene : MonoBehaviour
{
    Vector3 location;

    Camera myCamera;

    /// <summary>
    /// Starts true so input stays blocked during the opening zoom. A building tap sets it again and
    /// nothing here clears it, so no later tap is accepted.
    /// </summary>
    bool stop = true;

    public GameObject Car;

    public GameObject[] arrayOfBuildingButtons = new GameObject[6];

    public Sprite[] arrayOfCarSides = new Sprite[4];

    /// <summary>
    /// Scene build index chosen by sendCarTo and read by goToNextScene.
    /// </summary>
    int ToSceneNumber;

    void Start()
    {
        myCamera = Camera.main;

        myCamera.DOOrthoSize(3.2f, 1).OnComplete(delegate
        {

            stop = false;

        });

    }

    void Update()
    {

        location = myCamera.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        if (Input.GetMouseButtonDown(0)) { 
            onTouchEntered();
        }

    }

    void onTouchEntered()
    {

        if (stop == false)
        {

            for (int i = 0; i < arrayOfBuildingButtons.Length; i++)
            {

                GameObject building = arrayOfBuildingButtons[i];

                // A building counts only if the press lies in its 2D box collider and it has no
                // child named "lock"; Find returns null when there is no such child, which the
                // negation turns into true.
                if (building.GetComponent<BoxCollider2D>().bounds.Contains(location) && !building.transform.Find("lock"))
                {
                    
                    stop = true;

                    SoundManager.instance.PlayEffect(SoundManager.instance.buttonClick);

                    Debug.Log(building.name);

                    // The building squashes to (1.1, 0.9), stretches to (0.9, 1.1) over 0.25 s
                    // each, then returns to scale 1 while the "Hit" particle system plays at
                    // location.
                    building.transform.DOScale(new Vector3(1.1f, 0.9f, 1), .25f).OnComplete(delegate
                    {

                        building.transform.DOScale(new Vector3(0.9f, 1.1f, 1), .25f).OnComplete(delegate
                        {

                            building.transform.DOScale(1, .1f);

                            GameObject.Find("Hit").transform.position = location;

                            GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();

                        });

                    });
                    // The character at index 10 of the building name is parsed as one digit and
                    // used as the address; a name with '3' at index 10 takes case 3.
                    sendCarTo(int.Parse(building.name[10].ToString()));
                }
            }
        }
    }

    void sendCarTo(int address)
    {
        Debug.Log(address + "To Go.");

        GameObject.Find("drivingCarSound").GetComponent<AudioSource>().Play();

        // Every trip first moves the car to (-0.52, -1.1) over 1 s; the leg and scene are chosen
        // only after that move completes.
        Car.transform.DOMove(new Vector3(-0.52f, -1.1f, 0), 1, false).OnComplete(delegate
        {

            // Address to scene: 0→2, 1→3, 2→6, 3→8, 4→11, 5→12. Cases 0, 2 and 3 use side sprite 2
            // with one child pose, cases 1 and 5 use sprite 0 with another pose, and case 4 uses
            // sprite 3 and leaves the child unchanged. Any other address leaves the car at the
            // junction and loads nothing.
            switch (address)
            {

                case 0:

                    ToSceneNumber = 2;

                    Car.GetComponent<SpriteRenderer>().sprite = arrayOfCarSides[2];
                    Car.transform.GetChild(0).transform.rotation = Quaternion.Euler(new Vector3(-28.77f, 99.787f, 12.632f));
                    Car.transform.GetChild(0).transform.localPosition = new Vector3(0.337f, 0.094f, 0.014f);

                    Car.transform.DOMove(new Vector3(-1.5f, -1.65f, 0), 1, false).OnComplete(delegate
                    {

                        StartCoroutine(goToNextScene());

                    });

                    break;

                case 2:

                    ToSceneNumber = 6;

                    Car.GetComponent<SpriteRenderer>().sprite = arrayOfCarSides[2];
                    Car.transform.GetChild(0).transform.rotation = Quaternion.Euler(new Vector3(-28.77f, 99.787f, 12.632f));
                    Car.transform.GetChild(0).transform.localPosition = new Vector3(0.337f, 0.094f, 0.014f);

                    Car.transform.DOMove(new Vector3(-1.551248f, -1.553034f, 0), 1, false).OnComplete(delegate
                    {

                        StartCoroutine(goToNextScene());

                    });

                    break;

                case 3:

                    ToSceneNumber = 8;

                    Car.GetComponent<SpriteRenderer>().sprite = arrayOfCarSides[2];
                    Car.transform.GetChild(0).transform.rotation = Quaternion.Euler(new Vector3(-28.77f, 99.787f, 12.632f));
                    Car.transform.GetChild(0).transform.localPosition = new Vector3(0.337f, 0.094f, 0.014f);

                    Car.transform.DOMove(new Vector3(-3.8f, -2.68f, 0), 1, false).OnComplete(delegate
                    {

                        StartCoroutine(goToNextScene());

                    });

                    break;

                case 1:

                    ToSceneNumber = 3;

                    Car.GetComponent<SpriteRenderer>().sprite = arrayOfCarSides[0];
                    Car.transform.GetChild(0).transform.rotation = Quaternion.Euler(new Vector3(138.15f, 99.787f, 12.632f));
                    Car.transform.GetChild(0).transform.localPosition = new Vector3(-0.229f, -0.192f, 0.294f);

                    Car.transform.DOMove(new Vector3(0.79f, -0.14f, 0), 1, false).OnComplete(delegate
                    {

                        StartCoroutine(goToNextScene());

                    });

                    break;
                
                case 5:
                    
                    ToSceneNumber = 12;
                    
                    Car.GetComponent<SpriteRenderer>().sprite = arrayOfCarSides[0];
                    Car.transform.GetChild(0).transform.rotation = Quaternion.Euler(new Vector3(138.15f, 99.787f, 12.632f));
                    Car.transform.GetChild(0).transform.localPosition = new Vector3(-0.229f, -0.192f, 0.294f);
                    
                    Car.transform.DOMove(new Vector3(3f, 0.94f, 0), 1, false).OnComplete(delegate
                                                                                                 {
                        
                        StartCoroutine(goToNextScene());
                        
                    });
                    
                    break;

                case 4:
                    
                    ToSceneNumber = 11;
                    
                    Car.GetComponent<SpriteRenderer>().sprite = arrayOfCarSides[3];
                    
                    Car.transform.DOMove(new Vector3(-3.21f, 0.61f, 0), 1, false).OnComplete(delegate
                    {
                        
                        StartCoroutine(goToNextScene());
                        
                    });
                    
                    break;

                default:

                    break;

            }

        });

    }

   /// <summary>
   /// Shows the interstitial, stops the driving sound and starts the fade to opaque, then waits 0.8
   /// s so the screen is covered before loading.
   /// </summary>
   IEnumerator goToNextScene() {

        TsAdsManager.ShowAdmobInterstitial();

        GameObject.Find("drivingCarSound").GetComponent<AudioSource>().Stop();

        ScreenFader.instance.sceneLoaded(1);
        yield return new WaitForSeconds(.8f);

        LoadingScene.LoadScene(ToSceneNumber);
    }



}
