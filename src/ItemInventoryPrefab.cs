/*
 * Shows and edits the loot held by the world object named in the ClientMemory key
 * CurrentSelectedObjectName. The contents are a string in the first element of that object's
 * PhotonView instantiation data. Each edit parses that string again, changes the list, serializes
 * it and sends it through RpcHandler.ChangeObjectLootContents to all clients, then redraws. Moving
 * takes two calls: StartMovingInventoryItem stores the source cell and shows the move cells, then
 * MoveInventoryItem takes the destination. A movingCellNum of -1 means no move is pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemInventoryPrefab : MonoBehaviour 
{
	/// <summary>
	/// One health bar object per cell, indexed by cell number.
	/// </summary>
	public GameObject[] itemHealthBars;

	public GameObject SelectedItemBorder;
	public GameObject MovingCellsParent;
	private Transform myTransform;
	public GameObject TakeAllButtonObject;
	private AudioSource soundClip;

	private float progressBarFullSize = 0.0491675f;

	/// <summary>
	/// Holds the last parsed contents; each edit parses them again before changing anything.
	/// </summary>
	public List<Inventory_Item> InventoryItems = new List<Inventory_Item>();
	
	/// <summary>
	/// Source cell of a pending move, or -1 when no move is pending.
	/// </summary>
	public int movingCellNum = -1;
	
	void Start()
	{
		soundClip = this.GetComponent<AudioSource>();
		myTransform = this.transform;
		UpdateInventoryView ();
	}

	public void UpdateInventoryView()
	{
		string lootContents = GameObject.Find(ClientMemory.GetString("CurrentSelectedObjectName")).GetComponent<PhotonView>().instantiationData[0] as string;

		InventoryItems = InventoryItemFunctions.ParseInventoryItemsFromString(lootContents);

		int itemCounter = 0;

		// Redrawing discards any pending move source.
		movingCellNum = -1;

		// At most 16 cells are drawn; items beyond that stay in the list but are not shown.
		for (int cellNum = 0; cellNum < InventoryItems.Count && cellNum < 16; cellNum++)
		{
			Inventory_Item displayItem = InventoryItems[cellNum];

			// Counts the drawn items not named "empty", which decides whether Take All is shown.
			if(InventoryItems[cellNum].ItemName != "empty")
			{
				itemCounter++;
			}

			// Paths are built from the cell number; cell 3 gives "RightSidePanel/Cell
			// 3/ItemInventory_CellImage3".
			GUITexture itemInventoryTexture = myTransform.Find("RightSidePanel/Cell " + cellNum.ToString() + 
			                                                   "/ItemInventory_CellImage" + 
			                                                   cellNum.ToString()).GetComponent<GUITexture>();
			GUIText itemInventoryText = myTransform.Find("RightSidePanel/Cell " + cellNum.ToString() + 
			                                             "/ItemInventory_CellText" + 
			                                             cellNum.ToString()).GetComponent<GUIText>();

			itemInventoryTexture.texture = displayItem.ItemTexture;

			if(displayItem.ItemAmount > 1)
			{
				itemInventoryText.text = displayItem.ItemAmount.ToString();
			}
			else
			{
				itemInventoryText.text = string.Empty;
			}

			itemHealthBars[cellNum].SetActive(displayItem.ItemDegradable);
			
			if(displayItem.ItemDegradable)
			{
				float healthPerc = (float)displayItem.CurrentHealth/(float)displayItem.ItemMaxHealth;
				Transform healthBar = itemHealthBars[cellNum].transform.FindChild("ItemInventory_CellHealthBar").transform;
				// Only the X scale follows the health ratio; Y and Z are fixed.
				healthBar.localScale = new Vector3(healthPerc*progressBarFullSize, 1.37152f, 0.62265f);
			}
		}

		if(itemCounter > 0)
		{
			TakeAllButtonObject.SetActive(true);
		}
		else
		{
			TakeAllButtonObject.SetActive(false);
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
			float x = _transform.position.x;
			float y = _transform.position.y;
			
			SelectedItemBorder.SetActive(true);
			
			// The border takes the cell's X and Y and a fixed Z.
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
		// The contents are read again so the swap applies to the object's current loot.
		string lootContents = GameObject.Find(ClientMemory.GetString("CurrentSelectedObjectName")).GetComponent<PhotonView>().instantiationData[0] as string;
		
		InventoryItems = InventoryItemFunctions.ParseInventoryItemsFromString(lootContents);

		List<Inventory_Item> newItemInventory = InventoryItemFunctions.AddOrSwapInventoryItemSlots(InventoryItems,
		                                                                                 movingCellNum,
		                                                                                  _toCellNum);

		GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().ChangeObjectLootContents(PhotonTargets.All, ClientMemory.GetString("CurrentSelectedObjectName"), InventoryItemFunctions.ParseInventoryItemsToString(newItemInventory));

		movingCellNum = -1;

		MovingCellsParent.SetActive(false);

		UpdateInventoryView();
	}

	public void TakeItemFromItemToPlayerInventory(int _fromCellNum)
	{
		string lootContents = GameObject.Find(ClientMemory.GetString("CurrentSelectedObjectName")).GetComponent<PhotonView>().instantiationData[0] as string;
		
		InventoryItems = InventoryItemFunctions.ParseInventoryItemsFromString(lootContents);

		// A null result is treated as failure, and in that case nothing changes and nothing is
		// sent.
		List<Inventory_Item> checkInventory = InventoryItemFunctions.AddItemToInventory(InventoryItems[_fromCellNum],true);

		if(checkInventory != null)
		{
			// Removes the whole stack from the source slot, then broadcasts the new contents.
			InventoryItems = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(InventoryItems, _fromCellNum, (int)InventoryItems[_fromCellNum].ItemAmount);
		
			GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().ChangeObjectLootContents(PhotonTargets.All,
			                                                                                          ClientMemory.GetString("CurrentSelectedObjectName"),
			                                                                                          InventoryItemFunctions.ParseInventoryItemsToString(InventoryItems));
		
			if(soundClip != null)
			{
				soundClip.Play();
			}
		
			SelectedItemBorder.SetActive(false);
		
			GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
		
			UpdateInventoryView();
		}
	}

	public void TakeAllItems()
	{
		string lootContents = GameObject.Find(ClientMemory.GetString("CurrentSelectedObjectName")).GetComponent<PhotonView>().instantiationData[0] as string;
		
		InventoryItems = InventoryItemFunctions.ParseInventoryItemsFromString(lootContents);

		// An empty list is neither broadcast nor redrawn.
		if(InventoryItems.Count > 0)
		{
			for(int i = 0; i < InventoryItems.Count; i++)
			{
				if(InventoryItems[i].ItemName != "empty")
				{
					// Each non-empty item is added separately; items whose add returns null stay
					// in the loot.
					List<Inventory_Item> checkInventory = InventoryItemFunctions.AddItemToInventory(InventoryItems[i],false);

					if(checkInventory != null)
					{
						InventoryItems = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(InventoryItems, i, (int)InventoryItems[i].ItemAmount);
					}
				}
			}

			GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().ChangeObjectLootContents(PhotonTargets.All,
			                                                                                   ClientMemory.GetString("CurrentSelectedObjectName"),
			                                                                                   InventoryItemFunctions.ParseInventoryItemsToString(InventoryItems));

			SelectedItemBorder.SetActive(false);

			// The player's inventory has changed, so the selected constant item is worn again and
			// both inventory views are refreshed.
			WeaponController.instance.WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());

			UIFunctions.RefreshInventoryPanelItems();
			UIFunctions.RefreshConstantInventory();

			if(soundClip != null)
			{
				soundClip.Play();
			}

			UpdateInventoryView();
		}
	}
}
