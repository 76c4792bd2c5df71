/*
 * Plays sound effects through one shared AudioSource, reached through the static instance set in
 * Awake, so the last SoundManager to wake is the one used.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

	public static SoundManager instance;


    public AudioSource effectSource;

    [Header("Sound Clips")]

    public AudioClip buttonClick;
    public AudioClip itemPlaced;
    public AudioClip itemClick;
    public AudioClip bipSound;
    public AudioClip ParticleEffect_01;
    public AudioClip LetsFixIt;
    public AudioClip LetsPlay;
    public AudioClip LetsGetCreative;

    [Header("Chear Ups")]

    public AudioClip[] arrayOfCheerUps = new AudioClip[0];

    void Awake()
    {
        instance = this;
    }

    public void PlayEffect(AudioClip x)
    {
        // PlayOneShot lets effects overlap without replacing the source's clip.
        effectSource.PlayOneShot(x);
    }

    public void PlayLoop(AudioClip x)
    {
        effectSource.clip = x;
        effectSource.Play();
    }

    public void StopLoop(AudioClip x)
    {
        // Stops whatever is playing, whichever clip is passed in.
        effectSource.Stop();
        effectSource.clip = null;
    }

}
