/*
 * Holds collected key IDs, plays a sound on each pickup and answers whether an ID is held.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyChain : MonoBehaviour
{
    public AudioSource keySound;

    List<string> key = new List<string>();
	
    public void AddKey(string newKey)
    {
        key.Add(newKey);
        keySound.Play();
    }

    public void RemoveKey(string keyID)
    {
        // Removes just the first copy, so an ID added twice stays held.
        key.Remove(keyID);
    }

    public bool HasKey(string keyID)
    {
        if (key.Contains(keyID))
        {
            return true;
        }
        return false;
    }
}
