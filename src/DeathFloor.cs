using UnityEngine;

/// <summary>
/// Deals 110 damage to the player on contact.
/// </summary>
public class DeathFloor : MonoBehaviour {

    public bool DontLoseInventory;
    bool playerDied;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && playerDied == false)
        {
            if (DontLoseInventory)
            {
                PlayerPrefs.SetInt("DontLoseInventory", 1);
            }
            // Contacts stop counting once health is returned below 0, so this instance kills at most once.
            if (PlayerFunctions.AddPlayerHealth(-110, "falling") < 0)
            {
                playerDied = true;
            }
        }

        
    }
}
