using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger volume for one room. It tracks which ghosts are inside and tells the player's radio
/// which room it is in.
/// </summary>
public class GhostZoneController : MonoBehaviour
{
    // Do not muck with this. It should update automatically with ghosts that trigger it
    [HideInInspector] public List<GhostController> ghostInRoom = new List<GhostController>();

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Set the player's ghostZone to this one
            col.gameObject.GetComponent<RadioController>().currentGhostZone = this;
            // The radio starts playing whenever the player enters any zone, even if no ghost is in
            // it.
            col.gameObject.GetComponent<RadioController>().radioSource.Play();
        }
        else if (col.gameObject.tag == "Ghost")
        {
            // Add the ghost to the ghostInRoom list
            ghostInRoom.Add(col.gameObject.GetComponent<GhostController>());
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Ghost")
        {
            // Remove the ghost from the ghostInRoom list
            ghostInRoom.Remove(col.gameObject.GetComponent<GhostController>());
        }
        else if (col.gameObject.tag == "Player")
        {
            // Clear the player's ghostZone and stop the radio if it is this one
            if (col.gameObject.GetComponent<RadioController>().currentGhostZone == this)
            {
                col.gameObject.GetComponent<RadioController>().currentGhostZone = null;
                col.gameObject.GetComponent<RadioController>().radioSource.Stop();
            }
        }
    }
}
