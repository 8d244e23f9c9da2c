/*
 * Shows the player's own inventory from MultiplayerMemory.instance.PlayerInventory in up to 16
 * cells and handles selection and two-step moves. Start and ReloadInventory clear
 * CurrentSelectedItemDetails before drawing. StartMovingInventoryItem stores the source cell.
 * MoveInventoryItem swaps it with the destination, writes the serialized list back, refreshes the
 * constant inventory, wears the selected item again and redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerInventoryPrefab : MonoBehaviour 
{
	public GameObject[] itemHealthBars;
	
	public GameObject SelectedItemBorder;
	public GameObject MovingCellsParent;
	private Transform myTransform;
	
	float progressBarFullSize = 0.0491675f;
	
	public List<Inventory_Item> InventoryItems = new List<Inventory_Item>();

	public int movingCellNum = -1;

	void Start()
	{
		myTransform = this.transform;
		// With the selection cleared, ItemDetailsPrefab reads the empty string and parses "0"
		// instead.
		ClientMemory.Set("CurrentSelectedItemDetails", string.Empty);
		UpdateInventoryView();
	}

	public void ReloadInventory()
	{
		ClientMemory.Set("CurrentSelectedItemDetails", string.Empty);
		UpdateInventoryView();
	}

	private void UpdateInventoryView()
	{
		// Redrawing discards any pending move source.
		movingCellNum = -1;

		InventoryItems = InventoryItemFunctions.ParseInventoryItemsFromString((string)MultiplayerMemory.instance.PlayerInventory);

		// At most 16 cells are drawn, even if the list is longer.
		for (int cellNum = 0; cellNum < InventoryItems.Count && cellNum < 16; cellNum++)
		{	
			Inventory_Item displayItem = InventoryItems[cellNum];
			
			GUITexture inventoryTexture = myTransform.Find("LeftSidePanel/Cell " + cellNum.ToString() + 
			                                               "/CellImage" + cellNum).GetComponent<GUITexture>();
			
			GUIText inventoryText = myTransform.Find("LeftSidePanel/Cell " + cellNum.ToString() + 
			                                         "/CellText" + cellNum).GetComponent<GUIText>();
			
			inventoryTexture.texture = displayItem.ItemTexture;
			
			if(displayItem.ItemAmount > 1)
			{
				inventoryText.text = displayItem.ItemAmount.ToString();
			}
			else
			{
				inventoryText.text = string.Empty;
			}
			
			itemHealthBars[cellNum].SetActive(displayItem.ItemDegradable);
			
			if(displayItem.ItemDegradable)
			{
				// The bar's X scale is the health ratio times the full size; Y and Z are fixed.
				float healthPerc = (float)displayItem.CurrentHealth/(float)displayItem.ItemMaxHealth;
				Transform healthBar = itemHealthBars[cellNum].transform.FindChild("CellHealthBar").transform;
				healthBar.localScale = new Vector3(healthPerc*progressBarFullSize, 1.37152f, 0.62265f);
			}
		}
	}
	
	public Inventory_Item GetItemByIndex(int index)
	{
		return InventoryItems[index];
	}
	
	public void SelectInventoryItem (int _cellNum, Transform _transform)
	{
		// Tapping a cell while a move is pending cancels the move instead of selecting the cell.
		if (movingCellNum != -1)
		{
			MovingCellsParent.SetActive(false);
			movingCellNum = -1;
		}	
		else
		{
			// FindWithTag returns only an active object, so one border still showing elsewhere is
			// hidden before this one is placed.
			if(GameObject.FindWithTag("SelectedBorder") != null)
			{
				GameObject.FindWithTag("SelectedBorder").SetActive(false);
			}
				
			float x = _transform.position.x;
			float y = _transform.position.y;
			
			SelectedItemBorder.SetActive(true);
			
			Vector3 borderPos = new Vector3(x, y, 493.002f);
			
			SelectedItemBorder.transform.position = borderPos;
		}
	}
	
	public void StartMovingInventoryItem(int _cellNum)
	{
		MovingCellsParent.SetActive(true);
		movingCellNum = _cellNum;
	}
	
	public void MoveInventoryItem(int _toCellNum)
	{
		// The source list comes from InventoryItemFunctions.GetInventoryItems(0), not from the
		// cached InventoryItems.
		List<Inventory_Item> newInventoryItems = InventoryItemFunctions.AddOrSwapInventoryItemSlots(InventoryItemFunctions.GetInventoryItems(0),
		                                                                       movingCellNum,
		                                                                       _toCellNum);

		// Written back before the refreshes below so that they read the new order.
		MultiplayerMemory.instance.PlayerInventory = InventoryItemFunctions.ParseInventoryItemsToString(newInventoryItems);

		movingCellNum = -1;

		MovingCellsParent.SetActive(false);
		
		UIFunctions.RefreshConstantInventory();
		
		GameObject.Find("_Controllers").GetComponent<WeaponController>().WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());

		UpdateInventoryView();
	}
}
