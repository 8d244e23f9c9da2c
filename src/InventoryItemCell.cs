/*
 * Handles a click on one inventory grid cell, either in the player inventory panel or in an item
 * inventory panel, and reads the cell number from the GameObject's name. When the panel's
 * movingCellNum is not -1, the click finishes that move and then selects this cell. Otherwise the
 * click selects, switches or clears the item shown in the details panel. Selection state is shared
 * through two ClientMemory keys, CurrentSelectedItemDetails (the ID;amount;health string) and
 * CurrentSelectedItemDetailsCellNum. Both keys are written before ItemDetailsPrefab.UpdateDisplay
 * is called.
 */
using UnityEngine;
using System;

public class InventoryItemCell : MonoBehaviour
{
    /// <summary>
    /// Handles a cell click for the player inventory panel. Each GetCellNumberFromThisName call
    /// parses the name again, and each FindWithTag repeats the scene lookup. The objects tagged
    /// InventoryPanel and ItemDetailsPanel must be active, or FindWithTag returns null and
    /// GetComponent throws.
    /// </summary>
    void InventoryCellButtonAction()
    {
        PlayerInventoryPrefab playerInventoryPanel = GameObject.FindWithTag("InventoryPanel").GetComponent <PlayerInventoryPrefab>();
        #region Inventory Item Moving System
        if (playerInventoryPanel.movingCellNum != -1)
        {
            // The move runs first, so the string read on the next line describes the item now in
            // this cell rather than the one there before the move.
            GameObject.FindWithTag("InventoryPanel").GetComponent <PlayerInventoryPrefab>().MoveInventoryItem(GetCellNumberFromThisName());
            string itemDetailsText = GetPlayerInventoryItemString(GetCellNumberFromThisName());
            ClientMemory.Set("CurrentSelectedItemDetails", itemDetailsText);
            ClientMemory.Set("CurrentSelectedItemDetailsCellNum", GetCellNumberFromThisName());
            // BroadcastMessage reaches this GameObject and its children. DontRequireReceiver keeps
            // Unity from logging an error when nothing has a ButtonAction method.
            BroadcastMessage("ButtonAction", SendMessageOptions.DontRequireReceiver);
            GameObject.FindWithTag("ItemDetailsPanel").GetComponent <ItemDetailsPrefab>().UpdateDisplay("InventoryPanel");
            GameObject.FindWithTag("InventoryPanel").GetComponent <PlayerInventoryPrefab>().SelectInventoryItem(GetCellNumberFromThisName(), transform);
        }
        #endregion
		#region Selecting Item Description Details
		else
        {
            // A cell whose string is exactly 0;1;0 fails the first two branches. The third branch
            // can still clear it if it is the stored cell.
            string itemDetailsText = GetPlayerInventoryItemString(GetCellNumberFromThisName());
            if (ClientMemory.GetString("CurrentSelectedItemDetails") == string.Empty && itemDetailsText != "0;1;0")//if you have no item details selected
            {
                ClientMemory.Set("CurrentSelectedItemDetails", itemDetailsText);
                ClientMemory.Set("CurrentSelectedItemDetailsCellNum", GetCellNumberFromThisName());
                BroadcastMessage("ButtonAction", SendMessageOptions.DontRequireReceiver);
                GameObject.FindWithTag("ItemDetailsPanel").GetComponent <ItemDetailsPrefab>().UpdateDisplay("InventoryPanel");
                GameObject.FindWithTag("InventoryPanel").GetComponent <PlayerInventoryPrefab>().SelectInventoryItem(GetCellNumberFromThisName(), transform);
            }
            else if (GetCellNumberFromThisName() != ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum") && itemDetailsText != "0;1;0")//if you hit another item detail while one already was selected
            {
                // Unlike the first branch, switching to a different cell sends no ButtonAction
                // broadcast. It only updates the stored string, the cell number and the two
                // panels.
                ClientMemory.Set("CurrentSelectedItemDetails", itemDetailsText);
                ClientMemory.Set("CurrentSelectedItemDetailsCellNum", GetCellNumberFromThisName());
                GameObject.FindWithTag("ItemDetailsPanel").GetComponent <ItemDetailsPrefab>().UpdateDisplay("InventoryPanel");
                GameObject.FindWithTag("InventoryPanel").GetComponent <PlayerInventoryPrefab>().SelectInventoryItem(GetCellNumberFromThisName(), transform);
            }
            else if (GetCellNumberFromThisName() == ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum"))//if you hit item slot that was selected
            {
                // Clearing to an empty string puts back the value the first branch tests for.
                // Setting the cell number to -1 means no parsed cell number will match it.
                ClientMemory.Set("CurrentSelectedItemDetails", string.Empty);
                if (GameObject.FindWithTag("SelectedBorder") != null)
                {
                    GameObject.FindWithTag("SelectedBorder").SetActive(false);
                }
                ClientMemory.Set("CurrentSelectedItemDetailsCellNum", - 1);
                BroadcastMessage("ButtonAction", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("_Manager").GetComponent <MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
            }
        }
        #endregion
	}
	
	
	/// <summary>
	/// Runs the same three-way logic as InventoryCellButtonAction, but against the panel tagged
	/// ItemInventoryPanel. It passes ItemInventoryPanel to UpdateDisplay and reads slot strings
	/// through GetItemInventoryItemString.
	/// </summary>
	void ItemInventoryCellButtonAction()
    {
        ItemInventoryPrefab itemInventoryPanel = GameObject.FindWithTag("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>();
        #region Inventory Item Moving System
        if (itemInventoryPanel.movingCellNum != -1)
        {
            GameObject.FindWithTag("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>().MoveInventoryItem(GetCellNumberFromThisName());
            string itemDetailsText = GetItemInventoryItemString(GetCellNumberFromThisName());
            ClientMemory.Set("CurrentSelectedItemDetails", itemDetailsText);
            ClientMemory.Set("CurrentSelectedItemDetailsCellNum", GetCellNumberFromThisName());
            BroadcastMessage("ButtonAction", SendMessageOptions.DontRequireReceiver);
            GameObject.FindWithTag("ItemDetailsPanel").GetComponent <ItemDetailsPrefab>().UpdateDisplay("ItemInventoryPanel");
            GameObject.FindWithTag("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>().SelectInventoryItem(GetCellNumberFromThisName(), transform);
        }
        #endregion
		#region Selecting Item Description Details
		else
        {
            string itemDetailsText = GetItemInventoryItemString(GetCellNumberFromThisName());
            if (ClientMemory.GetString("CurrentSelectedItemDetails") == string.Empty && itemDetailsText != "0;1;0")
            {
                ClientMemory.Set("CurrentSelectedItemDetails", itemDetailsText);
                ClientMemory.Set("CurrentSelectedItemDetailsCellNum", GetCellNumberFromThisName());
                BroadcastMessage("ButtonAction", SendMessageOptions.DontRequireReceiver);
                GameObject.FindWithTag("ItemDetailsPanel").GetComponent <ItemDetailsPrefab>().UpdateDisplay("ItemInventoryPanel");
                GameObject.FindWithTag("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>().SelectInventoryItem(GetCellNumberFromThisName(), transform);
            }
            else if (GetCellNumberFromThisName() != ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum") && itemDetailsText != "0;1;0")//if you hit another item detail while one already was selected
            {
                ClientMemory.Set("CurrentSelectedItemDetails", itemDetailsText);
                ClientMemory.Set("CurrentSelectedItemDetailsCellNum", GetCellNumberFromThisName());
                GameObject.FindWithTag("ItemDetailsPanel").GetComponent <ItemDetailsPrefab>().UpdateDisplay("ItemInventoryPanel");
                GameObject.FindWithTag("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>().SelectInventoryItem(GetCellNumberFromThisName(), transform);
            }
            else if (GetCellNumberFromThisName() == ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum"))//if you hit item slot that was selected
            {
                ClientMemory.Set("CurrentSelectedItemDetails", string.Empty);
                if (GameObject.FindWithTag("SelectedBorder") != null)
                {
                    GameObject.FindWithTag("SelectedBorder").SetActive(false);
                }
                ClientMemory.Set("CurrentSelectedItemDetailsCellNum", - 1);
                BroadcastMessage("ButtonAction", SendMessageOptions.DontRequireReceiver);
                GameObject.Find("_Manager").GetComponent <MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
            }
        }
        #endregion
	}
	
	/// <summary>
	/// Takes the second space-separated token of the GameObject name as the cell index; for
	/// example, a name of Cell 12 gives 12. A name without a space throws IndexOutOfRangeException,
	/// and a non-numeric token throws FormatException.
	/// </summary>
	int GetCellNumberFromThisName()
    {
        string[] brokenDownStrings = transform.name.Split(new[] {' '});
        return int.Parse(brokenDownStrings[ 1 ]);
    }
	
	/// <summary>
	/// Builds the ID;amount;health string for a slot in the same format as
	/// InventoryItemFunctions.GetThisInventoryItemString. For example, ID 7 with amount 3 and
	/// health 100 gives 7;3;100.
	/// </summary>
	string GetPlayerInventoryItemString(int inventoryNumber)
    {
        Inventory_Item playerInventoryItemAtSlotNumber = GameObject.FindWithTag("InventoryPanel").GetComponent <PlayerInventoryPrefab>().GetItemByIndex(inventoryNumber);
        return playerInventoryItemAtSlotNumber.ItemID + ";" + playerInventoryItemAtSlotNumber.ItemAmount + ";" + playerInventoryItemAtSlotNumber.CurrentHealth;
	}
	
	string GetItemInventoryItemString(int inventoryNumber)
    {
        Inventory_Item playerInventoryItemAtSlotNumber = GameObject.FindWithTag("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>().GetItemByIndex(inventoryNumber);
        return playerInventoryItemAtSlotNumber.ItemID + ";" + playerInventoryItemAtSlotNumber.ItemAmount + ";" + playerInventoryItemAtSlotNumber.CurrentHealth;
	}
}
