using UnityEngine;

public class GhostController : MonoBehaviour
{
    // The frequency the radio must be tuned to for this ghost to be heard
    public float frequency;
    public AudioSource ghostAudioSource;
}
