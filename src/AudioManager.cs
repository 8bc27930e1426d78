/*
 * Plays named clips from Resources: the start sound on its own AudioSource, and looping background
 * effects on the AudioSource Main holds.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    private void Awake()
    {
        // Set only in Awake, so instance is null until Awake has run.
        instance = this;
    }

    public void PlayStartSound()
    {
        AudioSource startSound = GetComponent<AudioSource>();
        startSound.clip = Resources.Load<AudioClip>("start");
        startSound.Play();
    }

    public void PlayBackgroundEffect(string name)
    {
        AudioSource backgroundEffect = Main.instance.backgroundMusicEffect;
        backgroundEffect.clip = Resources.Load<AudioClip>(name);
        backgroundEffect.loop = true;
        backgroundEffect.Play();
    }
}
