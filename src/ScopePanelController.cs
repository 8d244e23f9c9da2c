/*
 * Shows buttons for the red-dot, holographic and 4x scopes the player carries, and attaches the
 * chosen one to the gun in the selected constant inventory slot. TryAttachScope checks that the
 * scope is carried and allowed on that gun. It then either takes one scope out of the inventory or
 * swaps it for the scope already on the gun, and records the change through GunAmmoManager.
 * Finally it refreshes the ScopeSelected display, these buttons and the constant inventory.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScopePanelController : MonoBehaviour
{
	public GameObject redDotScope;
	public GameObject holographicScope;
	public GameObject fourXScope;
	private ScopeDisplayController scopeDisplay;
	GunAmmoManager gunManager;

	// Use this for initialization
	void Start ()
	{
		this.scopeDisplay = GameObject.Find ("ScopeSelected").GetComponent<ScopeDisplayController> ();
		this.gunManager = GameObject.Find ("_Controllers").GetComponent<GunAmmoManager> ();

		this.RefreshDisplay ();
	}
	
	/// <summary>
	/// A scope counts as carried when FindItemInInventory returns an item whose name isn't "empty";
	/// each button is shown only while its scope is carried.
	/// </summary>
	void RefreshDisplay ()
	{
		bool hasRedDot = false;
		bool hasHolographic = false;
		bool hasFourX = false;

		if (InventoryItemFunctions.FindItemInInventory (new Inventory_RedDotScope ()).ItemName != "empty") {
			hasRedDot = true;
		}
		if (InventoryItemFunctions.FindItemInInventory (new Inventory_HolographicScope ()).ItemName != "empty") {
			hasHolographic = true;
		}
		if (InventoryItemFunctions.FindItemInInventory (new Inventory_4xScope ()).ItemName != "empty") {
			hasFourX = true;
		}

		if (hasRedDot) {
			this.redDotScope.SetActive (true);
		} else {
			this.redDotScope.SetActive (false);
		}
		if (hasHolographic) {
			this.holographicScope.SetActive (true);
		} else {
			this.holographicScope.SetActive (false);
		}
		if (hasFourX) {
			this.fourXScope.SetActive (true);
		} else {
			this.fourXScope.SetActive (false);
		}
	}
	
	/// <summary>
	/// number picks the scope: 0 red dot, 1 holographic, 2 4x; any other number keeps the
	/// Inventory_Empty placeholder.
	/// </summary>
	public void TryAttachScope (int number)
	{
		Inventory_Item heldItem = InventoryItemFunctions.GetSelectedConstantInventoryItem ();
		Debug.Log ("num: " + number);
		Inventory_Item currentScope = new Inventory_Empty ();

		if (number == 0) {
			currentScope = new Inventory_RedDotScope ();
		} else if (number == 1) {
			currentScope = new Inventory_HolographicScope ();
		} else if (number == 2) {
			currentScope = new Inventory_4xScope ();
		}

		if (InventoryItemFunctions.FindItemInInventory (currentScope).ItemName != "empty") {
			Debug.Log ("x1");
			// The held item's ScopesAllowed list must contain the scope's name, otherwise a
			// warning is shown and nothing changes.
			if (heldItem.ScopesAllowed.Contains (currentScope.ItemName)) {
				Debug.Log ("x2");
				// The gun record from GunAmmoManager, not the selected inventory item, holds the
				// attached scope's name; an empty string means no scope.
				Inventory_Item thisItem = gunManager.FindGun (heldItem.ItemName);
				if (thisItem.CurrentScopeAttached == string.Empty) {
					Debug.Log ("x3");
					// With no scope attached, one scope is removed from the first cell holding it,
					// and the list is written back before the gun is changed.
					int firstCell = InventoryItemFunctions.CheckForFirstItemByItemReturnCellNum (currentScope.ItemName);
					Debug.Log ("firstCell: " + firstCell);
					List<Inventory_Item> tempItems = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber (InventoryItemFunctions.GetInventoryItems (Inventory.Mode.Constant), firstCell, 1);
					InventoryItemFunctions.SetInventoryItems (tempItems);
					Debug.Log ("currentScope.ItemName: " + currentScope.ItemName);
					gunManager.ChangeScopeOnGun (heldItem.ItemName, currentScope.ItemName);
				} else {
					Debug.Log ("already scope attached");
					// With a scope already on, the removed scope takes the chosen scope's place in
					// that same cell, so a swap needs no free slot, unless the cell holds more of the
					// chosen scope: then one is taken and the removed scope needs an empty cell.
					List<Inventory_Item> tempItems = InventoryItemFunctions.GetInventoryItems (Inventory.Mode.Constant);
					// The cell holding the chosen scope is the place the detached scope goes by
					// default.
					int firstCell = InventoryItemFunctions.CheckForFirstItemByItemReturnCellNum (currentScope.ItemName);
					Inventory_Item detachItem = InventoryItemList.getItemClass (thisItem.CurrentScopeAttached);
					// Example: cell 4 holds two holographic scopes and a red dot is attached; one
					// holographic is removed, leaving one in cell 4, so firstCell becomes whatever
					// GetFirstEmptyOrStackableInventorySlotNumber returns for the red dot, -1
					// meaning none.
					if (tempItems [firstCell].ItemAmount > 1) {
						tempItems = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber (tempItems, firstCell, 1);
						firstCell = InventoryItemFunctions.GetFirstEmptyOrStackableInventorySlotNumber (tempItems, detachItem);
						// With no slot for the removed scope the method returns before
						// ChangeScopeOnGun and SetInventoryItems are called.
						if (firstCell == -1) {
							UIFunctions.DoStatusBarWarning (Languages.instance.Translate ("You have no empty slots in inventory to take this item") + ".");
							return;
						}
					}
					// The detached scope replaces whatever object is in the chosen cell.
					tempItems [firstCell] = detachItem;
					gunManager.ChangeScopeOnGun (heldItem.ItemName, currentScope.ItemName);
					InventoryItemFunctions.SetInventoryItems (tempItems);
				}
				// Both branches end here, so the scope display, these buttons and the constant
				// inventory are all redrawn after either change.
				scopeDisplay.RefreshDisplay ();
				this.RefreshDisplay ();
				UIFunctions.RefreshConstantInventory ();
			} else {
				UIFunctions.DoStatusBarWarning ("This scope can't be attached to this gun.");
			}
		} else {
			Debug.Log ("empty");
		}
	}
}
