/*
 * Tunes a radio frequency from the Change Frequency axis, keeps it within a range and shows it as
 * text and on a slider. Each frame it sets ghost audio volume from how close each ghost's
 * frequency is to the tuned one. Only ghosts listed by the zone GhostZoneController assigns as
 * currentGhostZone are heard. Ghosts that leave that zone, or all of them when the player has no
 * zone, are set to volume zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RadioController : MonoBehaviour
{
    public float startFrequency = 1000f;
    public float frequencyFalloff = 60f;
    public float frequencyChangeSpeed = 300f;

    public float lowerFrequencyRange = 535;
    public float upperFrequencyRange = 1700;

    public Text frequencyText;
    public Slider frequencySlider;
    public AudioSource radioSource;

    [HideInInspector] public GhostZoneController currentGhostZone;

    float frequency;

    List<GhostController> ghost = new List<GhostController>();
    List < GhostController > activeGhost = new List<GhostController>();
    GameObject[] ghostObject;
    int i;

	// Use this for initialization
	void Start () {
        if (frequency == 0f)
        {
            frequency = startFrequency;
        }

        ghostObject = GameObject.FindGameObjectsWithTag("Ghost");

        for (i = 0; i < ghostObject.Length; i++)
        {
            ghost.Add(ghostObject[i].GetComponent<GhostController>());
        }

        // Shows the starting frequency before any input.
        UpdateFrequency();
    }
	
	// Update is called once per frame
	void Update () {
        FrequencyControl();
        UpdateVolume();
    }

    void UpdateVolume()
    {
        if (currentGhostZone != null)
        {
            // Mute the ghosts no longer in the ghostZone, then apply using only those in it
            for (i = 0; i < activeGhost.Count; i++)
            {
                if (!currentGhostZone.ghostInRoom.Contains(activeGhost[i]))
                {
                    activeGhost[i].ghostAudioSource.volume = 0;
                }
            }
            // The list is rebuilt from the zone each frame, so ghosts that enter it become
            // audible.
            activeGhost.Clear();
            activeGhost.AddRange(currentGhostZone.ghostInRoom);
        }
        else if (activeGhost.Count != 0)
        {
            // Silence all the ghosts
            for (i = 0; i < activeGhost.Count; i++)
            {
                activeGhost[i].ghostAudioSource.volume = 0;
            }
            activeGhost = new List<GhostController>();
        }

        // Update active ghosts volume
        for (i = 0; i < activeGhost.Count; i++)
        {
            // Volume is the square root of 1 minus the squared ratio of distance to falloff, and
            // zero beyond the falloff. With a falloff of 60, a ghost 30 away gives the square root
            // of 0.75, about 0.87, and an exactly tuned ghost gives 1.
            activeGhost[i].ghostAudioSource.volume = Mathf.Sqrt(Mathf.Max(0, 1 - Mathf.Pow(Mathf.Abs(frequency - activeGhost[i].frequency) / frequencyFalloff, 2)));
        }
    }

    void FrequencyControl()
    {
        if (Input.GetAxis("Change Frequency") != 0)
        {
            frequency += (Input.GetAxis("Change Frequency") * frequencyChangeSpeed) * Time.deltaTime;
            // With the defaults the value is kept between 535 and 1700, and holding the axis at 1
            // moves it 300 per second.
            frequency = Mathf.Max(lowerFrequencyRange, Mathf.Min(upperFrequencyRange, frequency));
            UpdateFrequency();
        }
    }

    public void UpdateFrequency()
    {
        // Update frequency
        if(frequency < 1000f)
        {
            // Below 1000 the value shows as whole kilohertz, so 535 reads "535 KHz", while 1250
            // reads "1.25 MHz".
            frequencyText.text = frequency.ToString("000") + " KHz";
        }
        else
        {
            frequencyText.text = (frequency / 1000).ToString("0.00") + " MHz";
        }
        frequencySlider.value = frequency;
    }

    public void AddActiveGhost(GhostController newGhost)
    {
        ghost.Add(newGhost);
    }

    public void RemoveActiveGhost(GhostController oldGhost)
    {
        ghost.Remove(oldGhost);
    }
}
