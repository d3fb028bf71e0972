using UnityEngine;

public class KeyController : MonoBehaviour
{
    // ID of the key. Should be paired with a door
    public string keyID = "Null";

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Add the key to the player's keychain
            col.gameObject.GetComponent<KeyChain>().AddKey(keyID);

            // Destroy the key
            Destroy(this.gameObject);
        }
    }
}
