/*
 * Opens a crate's item inventory window for one user at a time. It uses the InworldItem busy flag
 * on the same GameObject as a lock shared with other clients.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_Crate : MonoBehaviour
{

    public List<Inventory_Item> CrateItems;

    void ActivateObject()
    {
        if (GetComponent<InworldItem>().IsBeingUsed == true)
        {
            ChatFunctions.AddChatMessage("game", "This is being used by someone else");
            return;
        }
        // The flag is set locally because the RPC below targets only the other clients.
        GetComponent<InworldItem>().IsBeingUsed = true;
        ClientMemory.Set("CurrentSelectedObjectName", transform.name);
        GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().ChangeObjectUsingBusyStatus(PhotonTargets.Others, ClientMemory.GetString("CurrentSelectedObjectName"), true);
        GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel("Inventory", "ItemInventory", string.Empty, string.Empty);
    }
}
