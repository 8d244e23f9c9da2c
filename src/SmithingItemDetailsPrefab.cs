/*
 * Shows the details of the one item chosen for smithing and starts the job. UpdateDisplay reads
 * the chosen item back from ClientMemory, where its ItemAmount holds how many can be smithed.
 * SetupDisplay then redraws the name, output count and quantity controls, plus either the recipe
 * list with a time estimate or the effects panel. ChangeQuantityToSmith and ToggleDetailsRecipe
 * change currentAmountToSmith or currentlyViewing and redraw through UpdateDisplay. StartSmith
 * deducts the recipe, writes the job item and its start, finish and total times to ClientMemory,
 * closes the window and tells the smithing panel to show progress.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class SmithingItemDetailsPrefab : MonoBehaviour {
	public GameObject SmithQuantityButton;
	public GameObject SmithDetailsRecipeButton;
	public GameObject SmithStartButton;
	public GameObject SmithButtonQuantityChange;

	public GameObject NameText;
	public GameObject DescriptionText;
	public GameObject ItemTexture;
	public GameObject ItemWornTexture;
	public GameObject ItemSmithedAmountText;
	public Texture2D transparentTexture;

	public GameObject NegativePositiveEffectsParent;
	public GameObject RecipeParent;
	public GameObject TimeIcon;
	private Inventory_Item selectedItem;

	public GameObject AmountUsageHolderObject;

	/// <summary>
	/// Holds either "Recipe" or "NegativePositiveEffects"; SetupDisplay forces it back to "Recipe"
	/// whenever the item lacks either kind of effect.
	/// </summary>
	private string currentlyViewing = "Recipe";
	/// <summary>
	/// Number of batches to smith. ChangeQuantityToSmith keeps it between 1 and the item's
	/// smithable amount, and UpdateDisplay resets it to 1 when a different item is opened.
	/// </summary>
	public int currentAmountToSmith = 1;

	private void Start()
	{
		GameObject smithButton = GameObject.Find ("SmithItemDetailsButton Smith");
		if (smithButton != null) {
			smithButton.GetComponentInChildren<GUIText> ().text = Languages.instance.Translate ("Smith") + "!";
		}
	}

	public void UpdateDisplay(string _panelType) {
		// Compares the old selection with the newly stored one before replacing it, so the chosen
		// quantity carries over only while the same item stays open.
		if (selectedItem != null && selectedItem.ItemName != GetSmithableItemFromPlayerPrefsString().ItemName) {
			currentAmountToSmith = 1;
		}
		selectedItem = GetSmithableItemFromPlayerPrefsString();
		SetupDisplay();
	}

	private void SetupDisplay() {
		if (selectedItem == null) {
			return;
		}

		//Item Texture
		ItemTexture.GetComponent<GUITexture> ().texture = selectedItem.ItemTexture;
		//Item Name
		NameText.GetComponent<GUIText> ().text = selectedItem.ItemName;
		//Item Description
		DescriptionText.GetComponent<GUIText> ().text = selectedItem.ItemDescription;
		//Item amount (text)
		ItemSmithedAmountText.GetComponent<GUIText> ().text = (selectedItem.AmountCrafted * currentAmountToSmith).ToString ();

		//Swap Quantity button
		if (selectedItem.ItemAmount < 1) {
			// An ItemAmount below 1 means the recipe cannot be afforded even once, so the quantity
			// shows 0 and both the start and quantity-change buttons are hidden.
			if (SmithQuantityButton.GetComponentInChildren<GUIText> () != null) {
				SmithQuantityButton.GetComponentInChildren<GUIText> ().text = "0";
			}
			SmithStartButton.SetActive (false);
			SmithButtonQuantityChange.SetActive (false);
		} else {
			SmithStartButton.SetActive (true);
			SmithButtonQuantityChange.SetActive (true);
			SmithQuantityButton.GetComponentInChildren<GUIText> ().text = currentAmountToSmith.ToString ();
		}

		//Recipe and Details button
		if (selectedItem.PositiveEffects.Count > 0 && selectedItem.NegativeEffects.Count > 0) {
			// The details toggle only appears when the item has both positive and negative
			// effects; its label names the view it will switch to.
			SmithDetailsRecipeButton.SetActive (true);
			if (currentlyViewing == "Recipe") {
				SmithDetailsRecipeButton.GetComponentInChildren<GUIText> ().text = "View Details";
			} else if (currentlyViewing == "NegativePositiveEffects") {
				SmithDetailsRecipeButton.GetComponentInChildren<GUIText> ().text = "View Recipe";
			}
		} else {
			// Without both effect lists there is nothing to switch to, so the recipe view is
			// forced.
			currentlyViewing = "Recipe";
			SmithDetailsRecipeButton.SetActive (false);
		}

		if (currentlyViewing == "Recipe") {
			RecipeParent.SetActive (true);
			// Clears all seven recipe slots first, so rows left over from a previously shown item
			// with more ingredients do not remain.
			for (int i = 0; i < 7; i++) {
				GameObject.Find ("RecipeText " + i.ToString ()).GetComponent<GUIText> ().text = string.Empty;
				GameObject.Find ("RecipeIcon " + i.ToString ()).GetComponent<GUITexture> ().texture = transparentTexture;
			}
			List<Inventory_Item> tmpList = selectedItem.ItemsNeededToCraft;
			for (int i = 0; i < tmpList.Count; i++) {
				// The needed amount scales with the chosen quantity, e.g. 2 per batch × 3 batches
				// = 6. Ingredients that are not deducted when crafted always show 1, however many
				// batches are made.
				int tmpItemAmountNeeded = tmpList [i].ItemAmount * currentAmountToSmith;
				if (!tmpList [i].DoesDeductWhenCrafted) {
					tmpItemAmountNeeded = 1;
				}
				GameObject.Find ("RecipeText " + i.ToString ()).GetComponent<GUIText> ().text = tmpItemAmountNeeded.ToString () + " " + tmpList [i].ItemName;
				GameObject.Find ("RecipeIcon " + i.ToString ()).GetComponent<GUITexture> ().texture = tmpList [i].ItemTexture;

				//Check if player has enough resources
				if (InventoryItemFunctions.GetTotalItemAmountInInventory (tmpList [i]) < tmpItemAmountNeeded) {
					// Red when the inventory holds fewer than the scaled amount, green otherwise.
					GameObject.Find ("RecipeText " + i.ToString ()).GetComponent<GUIText>().color = new Color (1f, 0.27f, 0.27f, 1f);
				} else {
					GameObject.Find ("RecipeText " + i.ToString ()).GetComponent<GUIText>().color = new Color (0.27f, 1f, 0.454f, 1f);
				}
			}

			// The estimate starts as t = CraftTimePer × quantity, truncated. It then becomes t −
			// 100/t + 1 with integer division, clamped to at least 1. For example, t = 50 gives 50
			// − 2 + 1 = 49, and t = 5 gives −14, shown as 1. A zero t hides the time icon instead.
			int tmpTimeEstimate = (int)(selectedItem.CraftTimePer * currentAmountToSmith);
			if (tmpTimeEstimate > 0) {
				tmpTimeEstimate = tmpTimeEstimate - 100/tmpTimeEstimate+1;
				if (tmpTimeEstimate < 1) {
					tmpTimeEstimate = 1;
				}
				TimeIcon.SetActive (true);
				GameObject.Find ("SmithTimeText").GetComponent<GUIText> ().text = tmpTimeEstimate.ToString () + " " + Languages.instance.Translate ("seconds");
			} else {
				TimeIcon.SetActive (false);
			}
		} else {
			RecipeParent.SetActive (false);
		}

		// The effects panel shows only in that view, which SetupDisplay keeps only when both
		// effect lists are non-empty.
		NegativePositiveEffectsParent.SetActive (currentlyViewing == "NegativePositiveEffects");

		//Worn Item texture
		ItemWornTexture.GetComponent<GUITexture> ().texture = transparentTexture;

		// The amount-usage holder is shown only for stackable items that can be smithed at least
		// once.
		if (!selectedItem.ItemIsStackable) {
			AmountUsageHolderObject.SetActive (false);
		} else if (selectedItem.ItemAmount > 0) {
			AmountUsageHolderObject.SetActive (true);
		} else {
			AmountUsageHolderObject.SetActive (false);
		}
	}

	/// <summary>
	/// Parses the stored string as an item list and takes the first entry. The main panel writes
	/// that string as ID;amount;health, so the parsed ItemAmount is the count the player can smith.
	/// </summary>
	private Inventory_Item GetSmithableItemFromPlayerPrefsString() {
		string tmpPlayerPrefString = ClientMemory.GetString ("CurrentSelectedSmithableItem");
		List<Inventory_Item> tmpNewInvItems = InventoryItemFunctions.ParseInventoryItemsFromString (tmpPlayerPrefString);
		return tmpNewInvItems [0];
	}

	/// <summary>
	/// Flips between the two views and redraws; the quantity is kept because the stored item is the
	/// same one.
	/// </summary>
	public void ToggleDetailsRecipe() {
		if (currentlyViewing == "Recipe") {
			currentlyViewing = "NegativePositiveEffects";
		} else if (currentlyViewing == "NegativePositiveEffects") {
			currentlyViewing = "Recipe";
		}
		UpdateDisplay (string.Empty);
	}

	public void ChangeQuantityToSmith (string _addRemove) {
		if (selectedItem == null) {
			return;
		}

		// Adding only works for stackable items, so a non-stackable item stays at quantity 1. The
		// upper bound is the smithable amount: with 3 affordable, pressing add at 3 leaves 3.
		if (_addRemove == "AddQuantity") {
			if (selectedItem.ItemIsStackable) {
				currentAmountToSmith++;
				if (currentAmountToSmith > selectedItem.ItemAmount) {
					currentAmountToSmith = selectedItem.ItemAmount;
				}
				UpdateDisplay (string.Empty);
			}
		} else if (_addRemove == "RemoveQuantity") {
			// Removing never goes below 1.
			currentAmountToSmith--;
			if (currentAmountToSmith < 1) {
				currentAmountToSmith = 1;
			}
			UpdateDisplay (string.Empty);
		}
	}

	public void StartSmith() {
		if (selectedItem == null) {
			return;
		}

		// ItemAmount is set to the batch count before deducting, because
		// DeductItemRecipeFromInventory multiplies each ingredient amount by it.
		selectedItem.ItemAmount = currentAmountToSmith;

		//Manage recipe and inventory
		if (!SmithingRecipes.DeductItemRecipeFromInventory (selectedItem)) {
			// Nothing is stored or started if an ingredient could not be removed.
			return;
		}
		// The job item is stored with the batch count as its amount; SmithingProgressPrefab
		// multiplies it by AmountCrafted when the items are taken.
		string tmpItemString = InventoryItemFunctions.ChangeItemAmountReturnItemString (selectedItem, currentAmountToSmith);
		int tmpUnixTimestamp = TimeFunctions.GetUnixTimestamp ();
		// The cast applies to CraftTimePer before multiplying, e.g. 2.5 per batch × 4 gives 2 × 4
		// = 8 seconds; the finish time is now plus that total.
		int tmpCraftTimeTotal = (int)selectedItem.CraftTimePer * currentAmountToSmith;
		int tmpCraftTimeEnd = tmpUnixTimestamp + tmpCraftTimeTotal;
		ClientMemory.Set ("CurrentSmithingItem", tmpItemString);
		// A positive finish time makes SmithingPanelPrefab open in the progress view on its next
		// start.
		ClientMemory.Set ("SmithingFinishTime", tmpCraftTimeEnd);
		ClientMemory.Set ("SmithingStartTime", tmpUnixTimestamp);
		ClientMemory.Set ("SmithingTotalTime", tmpCraftTimeTotal);

		//Close window
		GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "Back", string.Empty);
		// Runs after the values above are written, because the progress view's Restart reads them
		// from ClientMemory.
		GameObject.FindWithTag ("SmithPanel").GetComponent<SmithingPanelPrefab> ().StartSmithingProgress ();
	}
}
