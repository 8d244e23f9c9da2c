/*
 * Stores the player's inventory and equipment as comma-separated strings in MultiplayerMemory,
 * with static helpers that parse those strings into Inventory_Item lists, edit the lists and write
 * them back. Each entry is ID;amount;health, and an entry of exactly 0 parses to Inventory_Empty.
 * Many methods make the same round trip: GetInventoryItems parses a fresh list, the method edits
 * items in it, then ParseInventoryItemsToString or SetInventoryItems stores the list and UI
 * refresh calls follow. Because Inventory_Empty is assigned to Inventory_Item, Inventory_Item is a
 * class, so changing an item taken from a list changes the list's element. Slot searches compare
 * ItemName with the literal empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryItemFunctions : MonoBehaviour 
{	
	/// <summary>
	/// Appends each item as ID;amount;health followed by a comma, then cuts the final comma; two
	/// items give, for example, 3;1;0,5;20;80. An empty list leaves an empty string, and Substring
	/// with length -1 then throws ArgumentOutOfRangeException, so callers must pass at least one
	/// slot.
	/// </summary>
	public static string ParseInventoryItemsToString(List<Inventory_Item> _itemList)
   	{
   		string inventoryString = string.Empty;
   		for (int i = 0; i < _itemList.Count; i++) 
		{
			inventoryString = inventoryString + _itemList[i].ItemID + ";" + _itemList[i].ItemAmount + ";" + _itemList[i].CurrentHealth + ",";
		}
   		return inventoryString.Substring (0, (inventoryString.Length - 1));// removing last stray comma
	}
	
	/// <summary>
	/// Splits on commas and adds one item per entry in order, so list index equals slot number. An
	/// entry other than 0 is looked up by its ID through InventoryItemList.getItemFromId, then gets
	/// its amount and health from the second and third fields. An entry with missing or non-numeric
	/// fields throws.
	/// </summary>
	public static List<Inventory_Item> ParseInventoryItemsFromString(string str)
   	{
   		List<Inventory_Item> inventoryItems = new List<Inventory_Item>();
		string[] itemEntries = str.Split(new char[] {','});
		List <string> itemEntriesList = new List<string>(itemEntries);
   		for (int i = 0; i < itemEntriesList.Count; i++) 
		{
			string itemEntry = itemEntriesList[i];
			if (itemEntry == "0")
			{
				inventoryItems.Add (new Inventory_Empty());	
			}
			else
			{
				Inventory_Item invItem = GetItemTypeFromID(GetItemIDFromItemString(itemEntriesList[i]));
				invItem.ItemAmount = GetItemAmountFromItemString(itemEntriesList[i]);
				invItem.CurrentHealth = GetItemHealthFromItemString(itemEntriesList[i]);
				inventoryItems.Add(invItem);
			}
		}		
   		return inventoryItems;
   }
   /// <summary>
   /// the purpose of this should be to get inventory items from any inventory
   /// </summary>
	public static List<Inventory_Item> GetInventoryItems(int inventoryID = 0)
   	{
		// Only inventory ID 0, the personal inventory, is handled. Any other ID returns null, so
		// callers that count or index the result need ID 0.
		if (inventoryID == 0){ return ParseInventoryItemsFromString(MultiplayerMemory.instance.PlayerInventory); }//personal inventory
		
		return null;
	}

	/// <summary>
	/// Parses the whole inventory again on every call. An out-of-range slot number throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static Inventory_Item GetInvItemsAtSlotNumber(int _slotNum)
   	{
		List<Inventory_Item> playerInventory = GetInventoryItems();
		return playerInventory[_slotNum];
	}   
	
	/// <summary>
	/// Rebuilds the stored string slot by slot with GetThisInventoryItemString, then Remove cuts
	/// the trailing comma. An empty inventory makes Remove(-1) throw ArgumentOutOfRangeException.
	/// </summary>
	public static string GetInventoryItemsString()
   	{
string backpackString = string.Empty;
int listCount = GetInventoryItems().Count;
List<Inventory_Item> playerInventory = GetInventoryItems();
for (int i = 0; i < listCount; i++) 
{
backpackString = backpackString + GetThisInventoryItemString(playerInventory[i]) + ",";
}
backpackString = backpackString.Remove((backpackString.Length - 1));
		
		return backpackString;
	}
	
	/// <summary>
	/// Writes the list to MultiplayerMemory and returns the result of parsing the stored string
	/// again, not the list that was passed in.
	/// </summary>
	public static List<Inventory_Item> SetInventoryItems(List<Inventory_Item> _items)
	{
		MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(_items);
		return GetInventoryItems();
	}
	
	/// <summary>
	/// Runs the same slot search as AddItemToInventory without changing anything. It returns true
	/// when a matching stack or an empty slot exists.
	/// </summary>
	public static bool CheckIfInventoryItemCanBeAddedToPlayerInventory(Inventory_Item _item)
	{
		List<Inventory_Item> playerInventory = ParseInventoryItemsFromString(MultiplayerMemory.instance.PlayerInventory);

		int _cellNumToAddTo = GetFirstEmptyOrStackableInventorySlotNumber(playerInventory, _item);
		if (_cellNumToAddTo > - 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Takes the requested amount from every slot whose ItemName matches, from front to back. For
	/// example, removing 5 from slots holding 3 and 4 empties the first (2 still to remove) and
	/// leaves 2 in the second. The stored string is rewritten after each slot, so if too little is
	/// found, the partial removal stays stored and false is returned.
	/// </summary>
	public static bool RemovePlayerInventoryItem(Inventory_Item _itemToRemove, int amountToRemove = - 1)
	{
		List<Inventory_Item> playerInventory = GetInventoryItems ();
		int amtToRemove = 0;
		// The default of -1 means the item's own ItemAmount is removed.
		if (amountToRemove == - 1)
		{
			amtToRemove = _itemToRemove.ItemAmount;//if not set as a param, then use default item amt value
		}
		else
		{
			amtToRemove = amountToRemove;
		}
		for (int i = 0; i < playerInventory.Count && amtToRemove > 0; i++)
		{
			if (playerInventory[i].ItemName == _itemToRemove.ItemName)
			{
				if (amtToRemove >= playerInventory[i].ItemAmount)
				{
					amtToRemove -= playerInventory[i].ItemAmount;
					playerInventory[i] = new Inventory_Empty();
					MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(playerInventory);
				}
				else
				{
					Inventory_Item playerInventoryItem = playerInventory[i];
					playerInventoryItem.ItemAmount = playerInventoryItem.ItemAmount - amtToRemove;
					MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(playerInventory);
					amtToRemove = 0;
				}
			}
		}
		
		if (amtToRemove > 0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Changes the passed list in place and returns it, without storing anything. If the slot's
	/// amount falls below 1, it is replaced by Inventory_Empty, so a very large amount clears the
	/// slot whatever it held.
	/// </summary>
	public static List<Inventory_Item> RemoveInventoryItemAtSlotNumber(List<Inventory_Item> _inventoryItems, int cellNum, int amountToRemove)
	{
		Inventory_Item playerInventoryItem = _inventoryItems[cellNum];
		playerInventoryItem.ItemAmount = playerInventoryItem.ItemAmount - amountToRemove;
		Debug.Log ("itemToRemove: " + playerInventoryItem.ItemName + ", " + playerInventoryItem.ItemAmount);
		if (playerInventoryItem.ItemAmount < 1)
		{
			playerInventoryItem = new Inventory_Empty();
		}
		_inventoryItems[cellNum] = playerInventoryItem;
		
		return _inventoryItems;
	}
	
	/// <summary>
	/// Returns the first slot with the same ItemName, or a new Inventory_Empty when none matches.
	/// AddItemToInventory tests the result's ItemName against empty.
	/// </summary>
	public static Inventory_Item FindItemInInventory(Inventory_Item _item)
	{
		List<Inventory_Item> playerInventory = GetInventoryItems ();
		for (int i = 0; i < playerInventory.Count; i++)
		{
			if (playerInventory[i].ItemName == _item.ItemName)
			{
				return playerInventory[i];
			}
		}
		
		return new Inventory_Empty();
	}
	
	/// <summary>
	/// Sums ItemAmount over every slot with a matching name, so split stacks count together; for
	/// example, stacks of 10 and 4 give 14.
	/// </summary>
	public static int GetTotalItemAmountInInventory(Inventory_Item _item)
	{
		List<Inventory_Item> playerInventory = GetInventoryItems ();
		int _itemCount = 0;
		for (int i = 0; i < playerInventory.Count; i++)
		{
			if (playerInventory[i].ItemName == _item.ItemName)
			{
				_itemCount += playerInventory[i].ItemAmount;
			}
		}
		return _itemCount;
	}
	
	/// <summary>
	/// Places the item and stores the inventory. When shouldRefresh is true, it also re-wears the
	/// selected constant-inventory item and refreshes both inventory views. It returns null when no
	/// slot is found or a gun with the same name is already held, and UnwearItem relies on that
	/// null.
	/// </summary>
	public static List<Inventory_Item> AddItemToInventory(Inventory_Item _item, bool shouldRefresh = true)
	{
		List<Inventory_Item> playerInventory = GetInventoryItems ();

		int _cellNumToAddTo = GetFirstEmptyOrStackableInventorySlotNumber(playerInventory, _item);

		if (_cellNumToAddTo == - 1)//inventory is full
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You have no empty slots in inventory to take this item") + ".");
			UIFunctions.DoStatusBarWarning(Languages.instance.Translate("You have no empty slots in inventory to take this item") + ".");
			return null;
		}

        // A gun is refused if one with the same name is already in the inventory. Otherwise it is
        // registered with GunAmmoManager before the slot is written below.
        if (_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun)
        {
            if (FindItemInInventory(_item).ItemName != "empty")
            {
                Debug.Log("_item: " + _item.ItemName);
                ChatFunctions.AddChatMessage ("game", Languages.instance.Translate("You already have this gun") + ".");
                UIFunctions.DoStatusBarWarning (Languages.instance.Translate("You already have this gun") + ".");
                return null;
            }
            GameObject.Find("_Controllers").GetComponent<GunAmmoManager>().AddNewGun (_item);
        }
		
		// When the item in the chosen slot is stackable, the incoming amount is added to it; for
		// example, 12 in the slot plus 8 incoming stores 20. Otherwise the incoming item object
		// itself goes into the slot.
		if (playerInventory[_cellNumToAddTo].ItemIsStackable)
		{
			Inventory_Item stackableItem = playerInventory[_cellNumToAddTo];
			stackableItem.ItemAmount = stackableItem.ItemAmount + _item.ItemAmount;
			MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(playerInventory);
			if (shouldRefresh)
			{
				WeaponController.instance.WearWeapon (GetSelectedConstantInventoryItem());
				UIFunctions.RefreshInventoryPanelItems();
				UIFunctions.RefreshConstantInventory();
			}
		}
		else
		{
			playerInventory[_cellNumToAddTo] = _item;
			MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(playerInventory);
			if (shouldRefresh)
			{
				WeaponController.instance.WearWeapon (GetSelectedConstantInventoryItem());
				UIFunctions.RefreshInventoryPanelItems();
				UIFunctions.RefreshConstantInventory();
			}
		}
		return playerInventory;
	}
	
	/// <summary>
	/// Uses the same placement rule as AddItemToInventory, but on a list the caller supplies, with
	/// no gun check, no messages and no storing. The list is changed in place, and null means there
	/// was no room.
	/// </summary>
	public static List<Inventory_Item> AddItemToCustomInventory(List<Inventory_Item> _inventoryItems, Inventory_Item _item)
	{
		int _cellNumToAddTo = GetFirstEmptyOrStackableInventorySlotNumber(_inventoryItems, _item);

		if (_cellNumToAddTo == - 1)//inventory is full
		{
			return null;
		}
		
		if (_inventoryItems[_cellNumToAddTo].ItemIsStackable)
		{
			Inventory_Item stackableItem = _inventoryItems[_cellNumToAddTo];
			stackableItem.ItemAmount = stackableItem.ItemAmount + _item.ItemAmount;
		}
		else
		{
			_inventoryItems[_cellNumToAddTo] = _item;
		}
		return _inventoryItems;
	}
	
	/// <summary>
	/// Finds the first empty slot and, for a stackable item, the first slot with the same ItemName,
	/// and prefers the stack. For example, with slots empty, X(3), empty, a stackable X gives 1 and
	/// a non-stackable item gives 0. A null item only looks for an empty slot, and -1 means neither
	/// kind was found.
	/// </summary>
	public static int GetFirstEmptyOrStackableInventorySlotNumber(List<Inventory_Item> _inventoryItems, Inventory_Item _inventoryItem = null)
	{
		int firstEmptySlot = -1;
		int firstStackableSlot = -1;
		for (int i = 0; i < _inventoryItems.Count && firstEmptySlot == - 1; i++) 
		{
			if (_inventoryItems[i].ItemName == "empty")
			{
				firstEmptySlot = i;
			}
		}
		if (_inventoryItem == null){firstStackableSlot = - 1;}
		else if (_inventoryItem.ItemIsStackable)
		{
			for (int i = 0; i < _inventoryItems.Count && firstStackableSlot == - 1; i++) 
			{
				if (_inventoryItems[i].ItemName == _inventoryItem.ItemName)
				{
					firstStackableSlot = i;
				}
			}
		}
		
		int _availableItemCellToAddTo = - 1;
		
		if (firstStackableSlot > -1)
		{
			_availableItemCellToAddTo = firstStackableSlot;
		}
		else if (firstEmptySlot > -1)
		{
			_availableItemCellToAddTo = firstEmptySlot;
		}
		else
		{
			_availableItemCellToAddTo = -1;//return that there are no free slots in inventory
		}
		
		return _availableItemCellToAddTo;
	}
	
	/// <summary>
	/// Dropping a slot on itself changes nothing. Same-named stackable items merge into the target
	/// and the source becomes empty; for example, 5 dropped on 3 leaves 8. Any other pair swaps
	/// places, and the list is changed in place without being stored.
	/// </summary>
	public static List<Inventory_Item> AddOrSwapInventoryItemSlots(List<Inventory_Item> _inventoryItems, int _fromSlotNum, int _toSlotNum)
	{
		if (_fromSlotNum != _toSlotNum )//if item isnt dropped on itself
		{
			Inventory_Item fromItem = _inventoryItems[_fromSlotNum];
			Inventory_Item toItem = _inventoryItems[_toSlotNum];
			if (fromItem.ItemName == toItem.ItemName && fromItem.ItemIsStackable)
			{
				toItem.ItemAmount = toItem.ItemAmount + fromItem.ItemAmount;
				_inventoryItems[_fromSlotNum] = new Inventory_Empty();
			}
			else
			{
				_inventoryItems[_fromSlotNum] = toItem;	
				_inventoryItems[_toSlotNum] = fromItem;
			}
		}
		return _inventoryItems;
	}
	
	/// <summary>
	/// This helper and the next two each split an entry on semicolons and parse one field: field 0
	/// is the ID, field 1 the amount and field 2 the health.
	/// </summary>
	private static int GetItemIDFromItemString(string itemStr)
   	{
		List<string> itemStrBrokenDown = new List <string>(itemStr.Split(new char[] {';'}));
   		return int.Parse(itemStrBrokenDown[0]);
	}
	
	private static int GetItemAmountFromItemString(string itemStr)
   	{
		List<string> itemStrBrokenDown = new List <string>(itemStr.Split(new char[] {';'}));
   		return int.Parse(itemStrBrokenDown[1]);
	}
	
	private static int GetItemHealthFromItemString(string itemStr)
   	{
		List<string> itemStrBrokenDown = new List <string>(itemStr.Split(new char[] {';'}));
   		return int.Parse(itemStrBrokenDown[2]);
	}

	
	private static Inventory_Item GetItemTypeFromID(int itemID)
   	{
		return InventoryItemList.getItemFromId(itemID);
	}
	
	public static string GetThisInventoryItemString(Inventory_Item _item)
   	{
		 return _item.ItemID + ";" + _item.ItemAmount + ";" + _item.CurrentHealth;
	}
	
	/// <summary>
	/// Builds an entry string using the given amount in place of the item's own, without changing
	/// the item.
	/// </summary>
	public static string ChangeItemAmountReturnItemString(Inventory_Item _item, int _newAmount)
   	{
		 return _item.ItemID + ";" + _newAmount + ";" + _item.CurrentHealth;
	}
	
	/// <summary>
	/// Clears the slot stored under SelectedItemCellNumToDrop, removing a gun from GunAmmoManager
	/// first. It then sets that key to -1 and refreshes the views, the worn weapon, the ammo text
	/// and the clothing button.
	/// </summary>
	public static void DropSelectedItem()
	{
		int cellNum = ClientMemory.GetInt("SelectedItemCellNumToDrop");
		List<Inventory_Item> playerInventory = ParseInventoryItemsFromString (MultiplayerMemory.instance.PlayerInventory);
		Inventory_Item itemBeingDropped = playerInventory[cellNum];
		if (itemBeingDropped.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun)//its a gun!
		{
			GameObject.Find("_Controllers").GetComponent<GunAmmoManager>().RemoveGun(itemBeingDropped.ItemName);
		}
		playerInventory[cellNum] = new Inventory_Empty();
		MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(playerInventory);
		ClientMemory.Set ("SelectedItemCellNumToDrop", - 1);
		UIFunctions.RefreshInventoryPanelItems();
		UIFunctions.RefreshConstantInventory();
		WeaponController.instance.WearWeapon (GetSelectedConstantInventoryItem());
		UIFunctions.DoAmmoInfoText();
		UIFunctions.DoClothingWearButton();
	}
	
	/// <summary>
	/// Applies use damage to the item in the slot stored under SelectedConstantInventoryCellNum. An
	/// item with health 0 loses amount instead; for example, 30 with damage 1 leaves 29, and an
	/// amount below 1 empties the slot.
	/// </summary>
	public static void DamageUseInventoryItem(int _damage)
	{
		List<Inventory_Item> inventory = GetInventoryItems ();
		int cellNum = ClientMemory.GetInt("SelectedConstantInventoryCellNum");
		Inventory_Item item = inventory[cellNum];
		
		if (item.CurrentHealth == 0)//meaning it doesnt have health... thus an ammo type
		{
			item.ItemAmount = item.ItemAmount - _damage;
			if (item.ItemAmount < 1)
			{
				item = new Inventory_Empty();
			}
		}
		else
		{
			item.CurrentHealth = item.CurrentHealth - _damage;
			// Health below 1 breaks the item. It becomes its ItemAfterUsedUp item when one is set, or
			// an empty slot otherwise. For example, health 5 with damage 7 gives -2, so it breaks.
			if (item.CurrentHealth < 1)
			{
				if(item.ItemAfterUsedUp == null)
				{
					item = new Inventory_Empty();
				}
				else
				{
					item = item.ItemAfterUsedUp;
				}
			}
		}
		
		inventory[cellNum] = item;
		// GetInventoryItems still parses the stored string here, because SetInventoryItems has not
		// yet overwritten it, so ItemDegradable is read from the item as it was before damage. If
		// this check ran after SetInventoryItems, it would read the new slot instead.
		if (item.ItemName == "empty" && GetInventoryItems()[cellNum].ItemDegradable)
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Your item has broke") + ".");
		}
		SetInventoryItems (inventory);
		UIFunctions.RefreshInventoryPanelItems();
		UIFunctions.RefreshConstantInventory();
		GameObject.Find("_Controllers").GetComponent<WeaponController>().WearWeapon (GetSelectedConstantInventoryItem());
    }
	
	/// <summary>
	/// Replaces the slot outright, keeping nothing of the old item, then stores the inventory and
	/// refreshes both views.
	/// </summary>
	public static void ChangeItemToNewFromCellNum(int _fromCellNum, Inventory_Item _toItem)
	{
		List<Inventory_Item> inventory = GetInventoryItems ();
		inventory[_fromCellNum] = _toItem;
		SetInventoryItems (inventory);
		UIFunctions.RefreshInventoryPanelItems();
		UIFunctions.RefreshConstantInventory();
	}
	
	/// <summary>
	/// Lowers UsesLeft on the parsed item. Only when it falls below 1 is one unit removed from the
	/// slot and the inventory stored.
	/// </summary>
	public static void UseItem(int cellNum, int _numUses)
	{
		List<Inventory_Item> inventory = GetInventoryItems ();
		Inventory_Item item = inventory[cellNum];
		item.UsesLeft = item.UsesLeft - _numUses;
		if (inventory[cellNum].UsesLeft < 1)
		{
			inventory = RemoveInventoryItemAtSlotNumber(inventory, cellNum, 1);
			SetInventoryItems(inventory);
		}
	}
	
	public static bool DoesInventoryContainAnyItems(List<Inventory_Item> _items)
	{
		for (int i = 0; i < _items.Count; i++) 
		{
			if (_items[i].ItemName != "empty")
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns -1 when no GameObject named ConstantInventory exists.
	/// GetSelectedConstantInventoryItem turns that -1 into an Inventory_Club.
	/// </summary>
	public static int GetSelectedConstantInventoryCellNum()
	{
		if (GameObject.Find ("ConstantInventory") == null)
		{
			return - 1;
		}
		else
		{
			return GameObject.Find ("ConstantInventory").GetComponent <ConstantInventoryPrefab>().SelectedCellNum;
		}
	}
	
	public static Inventory_Item GetSelectedConstantInventoryItem()
	{
		int _slotNum = GetSelectedConstantInventoryCellNum();
		if (_slotNum == - 1)
		{
			return new Inventory_Club();
		}
		else
		{
			return GetInventoryItems()[_slotNum];
		}
	}

    /// <summary>
    /// Returns the first slot whose ItemAmmoType matches, or a new Inventory_Empty when none does.
    /// </summary>
    public static Inventory_Item CheckForFirstItemByItemAmmoType(Inventory_Item.InventoryAmmoType _type)
    {
        List<Inventory_Item> _invItems = GetInventoryItems();
        for (int i = 0; i < _invItems.Count; i++)
        {
            if (_invItems[i].ItemAmmoType == _type)
            {
                return _invItems[i];
            }
        }
        return new Inventory_Empty();
    }

	public static Inventory_Item CheckForFirstItemByItem(string _itemName)
	{
		List<Inventory_Item> _invItems = GetInventoryItems();
		for (int i = 0; i < _invItems.Count; i++)
		{
			if (_invItems[i].ItemName == _itemName)
			{
				return _invItems[i];
			}
		}
		return new Inventory_Empty();
	}
	
	/// <summary>
	/// Works like CheckForFirstItemByItem but returns the slot index, or -1 when no slot matches.
	/// </summary>
	public static int CheckForFirstItemByItemReturnCellNum(string _itemName)
	{
		List<Inventory_Item> _invItems = GetInventoryItems();
		for (int i = 0; i < _invItems.Count; i++)
		{
			if (_invItems[i].ItemName == _itemName)
			{
				return i;
			}
		}
		return - 1;
	}
	
	/// <summary>
	/// Deducts only from the first slot with that name, even when amount is larger than what the
	/// slot holds, and a slot below 1 becomes empty. When no slot matches, it returns false and
	/// stores nothing.
	/// </summary>
	public static bool DeductAnItem(string _itemName, int amount = 1)
	{
		List<Inventory_Item> _invItems = GetInventoryItems();
		for (int i = 0; i < _invItems.Count; i++)
		{
			if (_invItems[i].ItemName == _itemName)
			{
				Inventory_Item _item = _invItems[i];
				_item.ItemAmount = _item.ItemAmount - amount;
				if (_invItems[i].ItemAmount < 1)
				{
					_invItems[i] = new Inventory_Empty();
				}
				SetInventoryItems(_invItems);
				UIFunctions.RefreshConstantInventory();

				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Moves a whole player slot into the object named by the CurrentSelectedObjectName key. The
	/// crate's contents are read from the first element of that object's PhotonView
	/// instantiationData, in the same comma-separated format.
	/// </summary>
	public static void TakeItemFromPlayerToItemInventory(string crateName, int _fromCellNum)
	{
		List <Inventory_Item> inventory = GetInventoryItems ();
		
		object[] lootCrateInstantiationData = GameObject.Find ((ClientMemory.GetString("CurrentSelectedObjectName"))).GetComponent<PhotonView>().instantiationData;
		string loot = (string)lootCrateInstantiationData[0];
		List <Inventory_Item> lootItems = ParseInventoryItemsFromString(loot);
		
		// The crate gets an item built from the ID, with amount and health copied across.
		Inventory_Item itemToPutInLoot = InventoryItemList.getItemFromId(inventory[_fromCellNum].ItemID);
		itemToPutInLoot.ItemAmount = inventory[_fromCellNum].ItemAmount;
		itemToPutInLoot.CurrentHealth = inventory[_fromCellNum].CurrentHealth;
		
		lootItems = AddItemToCustomInventory(lootItems, itemToPutInLoot);
		if (lootItems == null)//if there was not empty space in inventory... then its null
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You can not store this item here.  No empty slots") + ".");
			UIFunctions.DoStatusBarWarning(Languages.instance.Translate("You can not store this item here.  No empty slots") + ".");
		}
		else
		{
			// The player slot is cleared only after the crate list accepted the item, so a full
			// crate leaves the player inventory unchanged.
			inventory = RemoveInventoryItemAtSlotNumber(inventory, _fromCellNum, inventory[_fromCellNum].ItemAmount);

			// The new crate contents are sent through RpcHandler.ChangeObjectLootContents to
			// PhotonTargets.All, which includes this client.
			GameObject.Find ("MULTIPLAYER").GetComponent <RpcHandler>().ChangeObjectLootContents(PhotonTargets.All, ClientMemory.GetString("CurrentSelectedObjectName"), ParseInventoryItemsToString(lootItems));
			MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(inventory);
			inventory = RemoveInventoryItemAtSlotNumber(inventory, _fromCellNum, 9999999);//this last command removes 9999999 of a item, no matter how much is left... effectively removing it.
				
			UIFunctions.RefreshInventoryPanelItems();
			UIFunctions.RefreshConstantInventory ();
			if (GameObject.FindWithTag ("ItemInventoryPanel") != null)
			{
				GameObject.FindWithTag ("ItemInventoryPanel").GetComponent <ItemInventoryPrefab>().UpdateInventoryView();
			}
			GameObject.Find ("_Manager").GetComponent <MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
		}
}
	
	public static List<Inventory_Item> GetEquipItems()
   	{
		return ParseInventoryItemsFromString (MultiplayerMemory.instance.PlayerEquip);
	}
	
	public static void SetEquipItems(List<Inventory_Item> _items)
   	{
		MultiplayerMemory.instance.PlayerEquip = ParseInventoryItemsToString(_items);
	}
	
	/// <summary>
	/// Moves one unit from an inventory slot into its clothing slot by fixed index: Head 0, Torso
	/// 1, Pants 2, Shoes 3, Mask 4, Vest 5. An item with none of these slots leaves _clothingSlot
	/// at -1, and nothing changes.
	/// </summary>
	public static void WearItem(int _slotNumToWearFrom)
   	{
		Inventory_Item itemToEquip = GetInvItemsAtSlotNumber(_slotNumToWearFrom);
		int _clothingSlot = -1;
		
		if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Head)
		{
			_clothingSlot = 0;
		}
		if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Torso)
		{
			_clothingSlot = 1;
		}
		if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Pants)
		{
			_clothingSlot = 2;
		}
		if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Shoes)
		{
			_clothingSlot = 3;
		}
		if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Mask)
		{
			_clothingSlot = 4;
		}
        if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Vest)
        {
            _clothingSlot = 5;
        }
		
		if (_clothingSlot > - 1)
		{
			// The worn item is read before the new one is written, so the old item can be put back
			// into the inventory further down.
			Inventory_Item itemAlreadyWorn = GetEquipItems()[_clothingSlot];
			List <Inventory_Item> invItems = GetEquipItems();
			invItems[_clothingSlot] = itemToEquip;

            if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Vest)//if we're equipping a vest... make sure we're not overlapping with something already worn
            {
                // The loop checks every equip slot, including index 5, which now holds the vest
                // being equipped. Any item whose CanWearVestTooWithThis is false makes the method
                // return before anything is stored.
                for (int i = 0; i < invItems.Count; i++)
                {
                    if (!invItems[i].CanWearVestTooWithThis)
                    {
                        ChatFunctions.AddChatMessage("game", "You can't wear this with your current torso slot.");
                        UIFunctions.DoStatusBarWarning("You can't wear this with your current torso slot.");
                        return;
                    }
                }
            }
            else if (itemToEquip.InventoryClothingItemSlot == Inventory_Item.InventoryClothingSlot.Torso && !itemToEquip.CanWearVestTooWithThis)
            {
                // Index 5 is the vest slot. A torso item that cannot be worn with a vest is
                // refused while that slot is not empty.
                if (invItems[5].ItemName != "empty")
                {
                    ChatFunctions.AddChatMessage("game", "Remove your vest before wearing this.");
                    UIFunctions.DoStatusBarWarning("Remove your vest before wearing this.");
                    return;
                }
            }

			// Equipment is stored first, then one unit is removed from the inventory slot. The old
			// item is added back after that removal, so a slot the removal emptied is free to take
			// it.
			SetEquipItems(invItems);
			List <Inventory_Item> playerInventory = RemoveInventoryItemAtSlotNumber (GetInventoryItems(), _slotNumToWearFrom, 1);
			MultiplayerMemory.instance.PlayerInventory = ParseInventoryItemsToString(playerInventory);
			
			ClientMemory.Set ("SelectedItemCellNumToDrop", - 1);
			if (itemAlreadyWorn.ItemName != "empty")
			{
				AddItemToInventory (itemAlreadyWorn);
			}
			UIFunctions.RefreshEquipInventory();
			UIFunctions.RefreshConstantInventory();
			UIFunctions.RefreshInventoryPanelItems();
			UIFunctions.DoClothingWearButton();
			GameObject.FindWithTag ("Player").transform.FindChild ("PlayerVisuals").transform.FindChild ("ClothingHolder").GetComponent <ClothesHolderHandler>().RefreshAllVisualClothing(null);//update players clothes visuals
		}
}

	/// <summary>
	/// Adds the worn item back to the inventory first, and clears the equip slot only when
	/// AddItemToInventory returns non-null. If there is no room, or the same gun is already held,
	/// the item stays worn.
	/// </summary>
	public static void UnwearItem(int _slotNumToRemove)
   	{
		Inventory_Item itemAlreadyWorn = GetEquipItems()[_slotNumToRemove];
        if (AddItemToInventory(itemAlreadyWorn) != null)
        {
			List <Inventory_Item> invItems = GetEquipItems();
			invItems[_slotNumToRemove] = new Inventory_Empty();
			SetEquipItems(invItems);
			UIFunctions.RefreshEquipInventory();
			UIFunctions.RefreshConstantInventory();
			UIFunctions.RefreshInventoryPanelItems();
			GameObject.FindWithTag ("Player").transform.FindChild ("PlayerVisuals").transform.FindChild ("ClothingHolder").GetComponent <ClothesHolderHandler>().RefreshAllVisualClothing(null);//update players clothes visuals
		}
	}
}
