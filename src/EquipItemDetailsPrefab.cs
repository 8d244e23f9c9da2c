/*
 * Shows the name, texture and description of the item stored under CurrentSelectedEquipItem in
 * ClientMemory. UpdateDisplay reparses that string on each call and replaces the cached item only
 * when the name differs. SetupDisplay then copies the item's fields to the UI objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipItemDetailsPrefab : MonoBehaviour
{
	public GameObject NameText;
	public GameObject DescriptionText;
	public GameObject ItemTexture;
	
	public Texture2D transparentTexture;

	private Inventory_Item selectedItem;

	public void UpdateDisplay(string _panelType)
    {
		// if new then load
		if (selectedItem == null)
		{
			selectedItem = GetEquipItemFromPlayerPrefsString();
		}
		else // check if new
		{
			// Items are compared by name only, so a different item with the same name keeps the
			// cached one.
			if (selectedItem.ItemName != GetEquipItemFromPlayerPrefsString().ItemName)
			{
				selectedItem = GetEquipItemFromPlayerPrefsString();
			}
		}
		
		SetupDisplay();
    }

	private void SetupDisplay()
	{
		if (selectedItem == null)
		{
			return;
		}

		ItemTexture.GetComponent<GUITexture>().texture = selectedItem.ItemTexture;
		NameText.GetComponent<GUIText>().text = selectedItem.ItemName;
		DescriptionText.GetComponent<GUIText>().text = selectedItem.ItemDescription;
    }

	private Inventory_Item GetEquipItemFromPlayerPrefsString()
	{
		string equippedPlayerPrefsData = ClientMemory.GetString("CurrentSelectedEquipItem");
		List<Inventory_Item> itemsInMemory = InventoryItemFunctions.ParseInventoryItemsFromString(equippedPlayerPrefsData);
		// Only the first parsed item is used; EquipMainPanelItemDetailsButton stores one item as
		// ID, amount and health joined by ';'.
		return itemsInMemory[0];
	}
}
