/*
 * Builds the craftable-item list for a recipe category and checks or pays ingredient costs against
 * the player inventory. GetCraftableItems creates one item per recipe and stores in its ItemAmount
 * how many GetQuantityCanCraft says the inventory can make, so that field holds a count of
 * possible crafts, not a stack size. DeductItemRecipeFromInventory reads an item's ItemAmount as
 * the number being crafted, scales each ingredient by it and removes the deducting ones.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class CraftingRecipes : MonoBehaviour {
	
	
	/// <summary>
	/// Matching is exact and case-sensitive on tools, misc, building, weaponry and materials. Any
	/// other string, including the clothing category names, returns an empty list. List order is
	/// the order the entries appear on the crafting panel.
	/// </summary>
	public static List<Inventory_Item> GetCraftableItems(string _category) {
		
		List<Inventory_Item> _possibleCrafts = new List<Inventory_Item>();
		
		// tools section
		if (_category == "tools") {
			
			// stone hammer
			Inventory_StoneHammer _item0 = new Inventory_StoneHammer();
			// The count is taken from a separate fresh instance. A result of 0 makes the crafting
			// panel hide that entry's details button, and a recipe with no non-empty ingredients
			// yields -1.
			_item0.ItemAmount = GetQuantityCanCraft(new Inventory_StoneHammer());
			_possibleCrafts.Add(_item0);
			
			
			// iron hammer
			Inventory_IronHammer _item1 = new Inventory_IronHammer();
			_item1.ItemAmount = GetQuantityCanCraft(new Inventory_IronHammer());
			_possibleCrafts.Add(_item1);
			
			
			// steel hammer
			Inventory_SteelHammer _item2 = new Inventory_SteelHammer();
			_item2.ItemAmount = GetQuantityCanCraft(new Inventory_SteelHammer());
			_possibleCrafts.Add(_item2);
			
			
			
			// stone hatchet
			Inventory_StoneHatchet _item3 = new Inventory_StoneHatchet();
			_item3.ItemAmount = GetQuantityCanCraft(new Inventory_StoneHatchet());
			_possibleCrafts.Add(_item3);
			
			
			// iron hatchet
			Inventory_IronHatchet _item4 = new Inventory_IronHatchet();
			_item4.ItemAmount = GetQuantityCanCraft(new Inventory_IronHatchet());
			_possibleCrafts.Add(_item4);
			
			
			// steel hatchet
			Inventory_SteelHatchet _item5 = new Inventory_SteelHatchet();
			_item5.ItemAmount = GetQuantityCanCraft(new Inventory_SteelHatchet());
			_possibleCrafts.Add(_item5);
			
			
			
			// stone pickaxe
			Inventory_StonePickaxe _item6 = new Inventory_StonePickaxe();
			_item6.ItemAmount = GetQuantityCanCraft(new Inventory_StonePickaxe());
			_possibleCrafts.Add(_item6);
			
			
			// iron pickaxe
			Inventory_IronPickaxe _item7 = new Inventory_IronPickaxe();
			_item7.ItemAmount = GetQuantityCanCraft(new Inventory_IronPickaxe());
			_possibleCrafts.Add(_item7);
			
			
			// steel pickaxe
			Inventory_SteelPickaxe _item8 = new Inventory_SteelPickaxe();
			_item8.ItemAmount = GetQuantityCanCraft(new Inventory_SteelPickaxe());
			_possibleCrafts.Add(_item8);
			
			
			
			
			// misc section
		} else if (_category == "misc") {
			
			
			// wooden chest
			Inventory_WoodenChest _item0 = new Inventory_WoodenChest();
			_item0.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenChest());
			_possibleCrafts.Add(_item0);
			
			
			// torch
			Inventory_Torch _item1 = new Inventory_Torch();
			_item1.ItemAmount = GetQuantityCanCraft(new Inventory_Torch());
			_possibleCrafts.Add(_item1);
			
			
			// tiki torch
			Inventory_TikiTorch _item2 = new Inventory_TikiTorch();
			_item2.ItemAmount = GetQuantityCanCraft(new Inventory_TikiTorch());
			_possibleCrafts.Add(_item2);
			
			
			// firepit
			Inventory_Firepit _item3 = new Inventory_Firepit();
			_item3.ItemAmount = GetQuantityCanCraft(new Inventory_Firepit());
			_possibleCrafts.Add(_item3);
			
			
			// forge
			Inventory_Forge _item4 = new Inventory_Forge();
			_item4.ItemAmount = GetQuantityCanCraft(new Inventory_Forge());
			_possibleCrafts.Add(_item4);



			// water well
			Inventory_WaterWell _item5 = new Inventory_WaterWell();
			_item5.ItemAmount = GetQuantityCanCraft(new Inventory_WaterWell());
			_possibleCrafts.Add(_item5);
			
			
			// anvil
			Inventory_Anvil _item6 = new Inventory_Anvil();
			_item6.ItemAmount = GetQuantityCanCraft(new Inventory_Anvil());
			_possibleCrafts.Add(_item6);
			
			
			
			
			// building section
		} else if (_category == "building") {
			
			
			
			//wood foundation
			Inventory_WoodenFoundation _item0 = new Inventory_WoodenFoundation();
			_item0.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenFoundation());
			_possibleCrafts.Add(_item0);
			
			
			//wood panel
			Inventory_WoodenPanel _item1 = new Inventory_WoodenPanel();
			_item1.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenPanel());
			_possibleCrafts.Add(_item1);
			
			
			//wood wall
			Inventory_WoodenWall _item2 = new Inventory_WoodenWall();
			_item2.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenWall());
			_possibleCrafts.Add(_item2);
			
			
			//wood low wall
			Inventory_WoodenLowWall _item3 = new Inventory_WoodenLowWall();
			_item3.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenLowWall());
			_possibleCrafts.Add(_item3);
			
			
			// door
			Inventory_WoodenDoor _item4 = new Inventory_WoodenDoor();
			_item4.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenDoor());
			_possibleCrafts.Add(_item4);
			
			
			// door wall
			Inventory_WoodenDoorWall _item5 = new Inventory_WoodenDoorWall();
			_item5.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenDoorWall());
			_possibleCrafts.Add(_item5);
			
			
			// window wall
			Inventory_WoodenWindowWall _item6 = new Inventory_WoodenWindowWall();
			_item6.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenWindowWall());
			_possibleCrafts.Add(_item6);
			
			
			// slopes
			Inventory_WoodenSlopes _item7 = new Inventory_WoodenSlopes();
			_item7.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenSlopes());
			_possibleCrafts.Add(_item7);
			
			
			// Stairs
			Inventory_WoodenStairs _item8 = new Inventory_WoodenStairs();
			_item8.ItemAmount = GetQuantityCanCraft(new Inventory_WoodenStairs());
			_possibleCrafts.Add(_item8);
			
			
			// foundation steps
			Inventory_FoundationSteps _item9 = new Inventory_FoundationSteps();
			_item9.ItemAmount = GetQuantityCanCraft(new Inventory_FoundationSteps());
			_possibleCrafts.Add(_item9);
			
			
			
			
			// weaponry section
		} else if (_category == "weaponry") {
			
			// iron machete
			Inventory_IronMachete _item0 = new Inventory_IronMachete();
			_item0.ItemAmount = GetQuantityCanCraft(new Inventory_IronMachete());
			_possibleCrafts.Add(_item0);
			
			
			// steel machete
			Inventory_SteelMachete _item1 = new Inventory_SteelMachete();
			_item1.ItemAmount = GetQuantityCanCraft(new Inventory_SteelMachete());
			_possibleCrafts.Add(_item1);



			
			// material section
		} else if (_category == "materials") {
			
			// steel ore
			Inventory_SteelOre _item0 = new Inventory_SteelOre();
			_item0.ItemAmount = GetQuantityCanCraft(new Inventory_SteelOre());
			_possibleCrafts.Add(_item0);
			
		}
		
		return _possibleCrafts;
	}
	
	
	/// <summary>
	/// Gives the number of whole crafts the inventory supports. For each ingredient not named
	/// "empty", the held amount is divided by the per-craft amount and truncated, and the smallest
	/// of these is kept. Example: 3 wood and 2 stone per craft, with 10 wood and 5 stone held,
	/// gives 3 and 2, so the result is 2.
	/// </summary>
	public static int GetQuantityCanCraft(Inventory_Item _item) {
		
		
		List<Inventory_Item> _getCurrentInventory = InventoryItemFunctions.GetInventoryItems(0);
		
		// -1 marks that no ingredient has been counted yet; it is returned unchanged when the
		// recipe lists none or only "empty" ones.
		int _quantityCraftable = -1;
		
		
		// loop through crafting needed ingredients for item
		for(int i = 0; i < _item.ItemsNeededToCraft.Count; i++) {
			
			Inventory_Item _craftItem = _item.ItemsNeededToCraft[i];
			
			string _ingredientName = _craftItem.ItemName;
			
			// check if an item is available (could be 2-4 building requirements)
			if (_ingredientName != "empty") {
				
				int _quantityFromIngredient = 0;
				
				// pestle and mortar exception
				if (_ingredientName == "Pestle and mortar") {
					
					// This ingredient counts as if 1000 were held, whatever the inventory holds,
					// so needing 2 contributes 500.
					_quantityFromIngredient = 1000 / (int)_craftItem.ItemAmount;
					
					
				} else {
					
					// Integer division drops partial crafts: 7 held with 3 needed gives 2.
					_quantityFromIngredient = InventoryItemFunctions.GetTotalItemAmountInInventory(_craftItem) / (int)_craftItem.ItemAmount;
					
				}
				
				
				// get lowest amount for recipe that can be made
				if (_quantityCraftable == -1 || _quantityFromIngredient < _quantityCraftable) {
					
					// The scarcest ingredient bounds how many can be made, so only the smallest
					// count is kept.
					_quantityCraftable = _quantityFromIngredient;
					
				}
				
			}
			
			
		}
		
		
		
		return _quantityCraftable;
		
	}
	
	
	/// <summary>
	/// Returns true if the recipe was paid for. _item.ItemAmount is the number of items being
	/// crafted, and every ingredient's requirement is multiplied by it. Creative mode skips all
	/// checks and removals.
	/// </summary>
	public static bool DeductItemRecipeFromInventory(Inventory_Item _item) {
		
		
		// creative mode no deduction needed
		if (ClientMemory.GetString("CurrentMode") == "creative") {
			
			return true;
			
		}
		
		
		
		// nothing is taken unless every ingredient can be taken in full
		for(int i = 0; i < _item.ItemsNeededToCraft.Count; i++) {
			// A deducting ingredient must be held at its per-craft amount times the number of
			// crafts: 3 wood per craft for 4 crafts needs 12. Non-deducting ingredients are not
			// checked here.
			if (_item.ItemsNeededToCraft[i].DoesDeductWhenCrafted && InventoryItemFunctions.GetTotalItemAmountInInventory(_item.ItemsNeededToCraft[i]) < (int)_item.ItemsNeededToCraft[i].ItemAmount * (int)_item.ItemAmount) return false;
		}
		
		// start true
		bool _canAfford = true;
		
		
		
		// loop through crafting needed ingredients for item
		for(int i = 0; i < _item.ItemsNeededToCraft.Count; i++) {
			
			// Ingredients are class instances held in ItemsNeededToCraft, so the scaling below and
			// the reset to 1 change the recipe objects themselves. The object passed to the
			// removal call carries the scaled amount.
			Inventory_Item _craftItem = _item.ItemsNeededToCraft[i];
			
			
			
			// add quantity needed to make multiple crafted items		
			_craftItem.ItemAmount = (ObscuredInt)((int)_craftItem.ItemAmount * (int)_item.ItemAmount);
			
			
			
			// deduct this item from inventory
			if (!_item.ItemsNeededToCraft[i].DoesDeductWhenCrafted) {
				
				// not deducting anything, but it's there
				_item.ItemsNeededToCraft[i].ItemAmount = 1;
				
			} else {
				
				// item is taken from player inventory if they have it there
				if (!InventoryItemFunctions.RemovePlayerInventoryItem(_item.ItemsNeededToCraft[i], -1)) {
					
					// Stops at the first failed removal; ingredients removed earlier in the loop
					// stay removed, and false is returned.
					_canAfford = false;
					break;
				}
				
			}
			
		}
		
		
		
		// Runs after the deduction loop, whether or not it took everything.
		UIFunctions.RefreshConstantInventory();
		
		
		// This is false only when a removal failed after the pre-check passed.
		return _canAfford;
		
	}

	
}
