/*
 * Plays the win sound whenever any collider enters this trigger.
 */
using UnityEngine;


public class WinAudio : MonoBehaviour
{

    public AudioSource winAudio;

    void OnTriggerEnter(Collider col)
    {
        winAudio.Play();
    }
}
