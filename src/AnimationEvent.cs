/*
 * Plays the thunder clip from Resources on the AudioSource of its own object.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{
    public Animator animator;

    public void Play()
    {
        AudioSource thunder = GetComponent<AudioSource>();
        thunder.clip = Resources.Load<AudioClip>("thunder");
        thunder.Play();
    }
}
