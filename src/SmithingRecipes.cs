/*
 * Defines the smithable items per category and the inventory math behind them. GetSmithableItems
 * builds the iron or steel items and sets each ItemAmount to GetQuantityCanSmith, the number of
 * whole batches the inventory covers. DeductItemRecipeFromInventory removes the ingredients for
 * the batch count held in the item's ItemAmount. In creative mode neither reads the inventory: the
 * quantity is 10 and deduction reports success.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Xml.Serialization;

public class SmithingRecipes : MonoBehaviour
{
	//Get all of the recipe items you need
	public static List<Inventory_Item> GetSmithableItems(string _category) {
		// Any category other than "iron" or "steel" gives an empty list.
		List<Inventory_Item> tmpItems = new List<Inventory_Item>();
		if (_category == "iron") {
			Inventory_IronMacheteBlade tmpItem1 = new Inventory_IronMacheteBlade();
			tmpItem1.ItemAmount = GetQuantityCanSmith(new Inventory_IronMacheteBlade());
			tmpItems.Add(tmpItem1);
			Inventory_IronHammerHead tmpItem2 = new Inventory_IronHammerHead();
			tmpItem2.ItemAmount = GetQuantityCanSmith(new Inventory_IronHammerHead());
			tmpItems.Add(tmpItem2);
			Inventory_IronHatchetHead tmpItem3 = new Inventory_IronHatchetHead();
			tmpItem3.ItemAmount = GetQuantityCanSmith(new Inventory_IronHatchetHead());
			tmpItems.Add(tmpItem3);
			Inventory_IronPickaxeHead tmpItem4 = new Inventory_IronPickaxeHead();
			tmpItem4.ItemAmount = GetQuantityCanSmith(new Inventory_IronPickaxeHead());
			tmpItems.Add(tmpItem4);
		} else if (_category == "steel") {
			Inventory_SteelMacheteBlade tmpItem1 = new Inventory_SteelMacheteBlade();
			tmpItem1.ItemAmount = GetQuantityCanSmith(new Inventory_SteelMacheteBlade());
			tmpItems.Add(tmpItem1);
			Inventory_SteelHammerHead tmpItem2 = new Inventory_SteelHammerHead();
			tmpItem2.ItemAmount = GetQuantityCanSmith(new Inventory_SteelHammerHead());
			tmpItems.Add(tmpItem2);
			Inventory_SteelHatchetHead tmpItem3 = new Inventory_SteelHatchetHead();
			tmpItem3.ItemAmount =  GetQuantityCanSmith(new Inventory_SteelHatchetHead());
			tmpItems.Add(tmpItem3);
			Inventory_SteelPickaxeHead tmpItem4 = new Inventory_SteelPickaxeHead();
			tmpItem4.ItemAmount = GetQuantityCanSmith(new Inventory_SteelPickaxeHead());
			tmpItems.Add(tmpItem4);
		}
		return tmpItems;
	}

	//Get the quantity of this item that can be smithed
	public static int GetQuantityCanSmith(Inventory_Item _item) {
		// Creative mode allows 10 at a time regardless of inventory.
		if (ClientMemory.GetString ("CurrentMode") == "creative") {
			return 10;
		}
		//By default, we dont know
		int tmpCountToCraft = -1;
		//-loop through needed items
		for (int i = 0; i < _item.ItemsNeededToCraft.Count; i++) {
			Inventory_Item tmpInvItem = _item.ItemsNeededToCraft [i];
			string tmpNeededItemName = tmpInvItem.ItemName;
			// Ingredients named "empty" are ignored. The result is the smallest whole number of
			// batches over the rest, and stays -1 when there is nothing to count.
			if (tmpNeededItemName != "empty") {
				int tmpHowManyFromMemory = 0;
				// Integer division per ingredient, e.g. 7 held with 2 needed gives 3; the minimum
				// across ingredients is kept, so results of 3 and 5 give 3.
				tmpHowManyFromMemory = InventoryItemFunctions.GetTotalItemAmountInInventory (tmpInvItem) / tmpInvItem.ItemAmount;
				if (tmpCountToCraft == -1 || tmpHowManyFromMemory < tmpCountToCraft) {
					tmpCountToCraft = tmpHowManyFromMemory;
				}
			}
		}
		return tmpCountToCraft;
	}

	public static bool DeductItemRecipeFromInventory(Inventory_Item _item) {
		//If in creative mode, dont deduct any items
		if (ClientMemory.GetString ("CurrentMode") == "creative") {
			return true;
		}
		bool tmpSuccessfullyCrafted = true;
		for (int i = 0; i < _item.ItemsNeededToCraft.Count; i++) {
			Inventory_Item tmpDeductInvItem = _item.ItemsNeededToCraft[i];
			// Scales the per-batch amount by the batch count in place on the item's ingredient
			// list, e.g. 2 per batch × 3 = 6 removed.
			tmpDeductInvItem.ItemAmount = tmpDeductInvItem.ItemAmount * _item.ItemAmount;

			// The loop stops at the first removal that fails and returns false.
			if (!InventoryItemFunctions.RemovePlayerInventoryItem(_item.ItemsNeededToCraft[i], -1)) {
				tmpSuccessfullyCrafted = false;
				break;
			}
		}
		return tmpSuccessfullyCrafted;
	}
}
