using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

/// <summary>
/// Shows the selected tab's craftable items in 12 slots, starting at startFromItemNumber. The
/// redraw is deferred to Update through the refreshingItems flag.
/// </summary>
public class CraftingMainPanelPrefab : MonoBehaviour {

	public GameObject TabTypeText;

	// up and down arrows
	public GameObject UpScrollArrow;
	public GameObject DownScrollArrow;

	// tabs object array
	public GameObject[] TabsObjects;

	// tabs object array string
	private string[] tabNames = new string[] { "Tools", "Miscellaneous", "Building", "Weaponry", "Materials", "Male Clothing", "Female Clothing" };

	// tab textures
	public Texture2D InactiveTabTexture;
	public Texture2D ActiveTabTexture;

	// craftable items
	private List<Inventory_Item> currentTabCraftableItems;
	private List<Inventory_Item> currentVisibleTabCraftableItems;
	public GameObject[] CraftableItems;
	private int startFromItemNumber = 0;

	// sometimes tab not loaded in
	private bool refreshingItems = false;

	// tab number, default set to 0
	private int currentTab = 0;

	// clothing gender textures
	public Texture2D TransparentTexture;
	public Texture2D MaleTexture;
	public Texture2D FemaleTexture;


	// Use this for initialization
	private void Start () {

		// Any stored value below 1, including negatives, is written back as 0.
		if (ClientMemory.GetInt("CurrentSelectedCraftingTab") < 1) {
			ClientMemory.Set("CurrentSelectedCraftingTab", 0);
		}

		// load tab
		LoadTab(0);

	}


	// loads new tab types
	public void LoadTab (int _currentTab) {

		// update the current crafting tab
		currentTab = _currentTab;

		// start from 0 on any new tab
		startFromItemNumber = 0;

		// change tab color
		for(int i = 0; i < TabsObjects.Length; i++) {

			// Every tab is reset to inactive first, so only the selected one ends up highlighted.
			// _currentTab must be a valid index into TabsObjects or the highlight line throws.
			TabsObjects[i].GetComponent<GUITexture>().texture = InactiveTabTexture;

		}

		// change tab color of selected tab more
		TabsObjects[_currentTab].GetComponent<GUITexture>().texture = ActiveTabTexture;


		// calculate possible recipes in tab
		CalculatePossibleRecipesFromInventory(_currentTab);


	}


	/// <summary>
	/// Maps tab index 0–6 to the category string GetCraftableItems expects. Any other index leaves
	/// the previous tab's list in place but still triggers a redraw. The two clothing categories
	/// have no branch in GetCraftableItems, so they come back as empty lists.
	/// </summary>
	private void CalculatePossibleRecipesFromInventory(int _currentTab) {

		// tools tab
		if (_currentTab == 0) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("tools");


				
			// miscellaneous tab
		} else if (_currentTab == 1) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("misc");


			
			// building tab
		} else if (_currentTab == 2) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("building");

			
			// weaponry tab
		} else if (_currentTab == 3) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("weaponry");

			
			
			// materials tab
		} else if (_currentTab == 4) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("materials");


			
			// male clothing
		} else if (_currentTab == 5) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("male clothing");

			
			
			// female clothing
		} else if (_currentTab == 6) {

			currentTabCraftableItems = CraftingRecipes.GetCraftableItems("female clothing");

		}

		// refresh buttons
		refreshingItems = true;

	}


	/// <summary>
	/// Rebuilds the slots only when refreshingItems is set, then clears the flag, so at most one
	/// redraw happens per frame.
	/// </summary>
	private void Update() {

		// update tab display
		if (refreshingItems) {

			// gui item number
			int _currentTabDisplayItemNumber = 0;

			// item shown in panel
			currentVisibleTabCraftableItems = new List<Inventory_Item>();

			// turn all craftable items on to start with (they can be off if last tab had less crafting items)
			for(int i = 0; i < 12; i++) {

				// Guards slots beyond the CraftableItems array, in case fewer than 12 are assigned
				// in the inspector.
				if (i < CraftableItems.Length) {

					CraftableItems[i].SetActive(true);

				}

			}


			// update the craftable item display
			for (int i = startFromItemNumber; i < currentTabCraftableItems.Count; i++){

				// Shows a window of at most 12 items. With 20 items and a start of 8, items 8–19
				// fill slots 0–11.
				if (i < startFromItemNumber+12) {


					// add to item shown
					currentVisibleTabCraftableItems.Add( currentTabCraftableItems[i] );


					// update item texture
					GameObject.Find("CraftItemImage " + _currentTabDisplayItemNumber.ToString()).GetComponent<GUITexture>().texture = currentTabCraftableItems[i].ItemTexture; 

					// hide detail button if not craftable
					if ((int)currentTabCraftableItems[i].ItemAmount == 0) {

						// Slots are found by name, so scene objects must be called "CraftItem N"
						// (with matching image, gender and slot-text names) for N = 0–11.
						// ItemAmount here is the quantity craftable, so 0 means the ingredients
						// are missing. A -1 from a recipe with no listed ingredients leaves the
						// button shown.
						GameObject.Find("CraftItem " + _currentTabDisplayItemNumber.ToString()).GetComponent<CraftingMainPanelItemDetailsButton>().SetActive(false);

					}

					// clothing shows the gender of the item
					if (currentTabCraftableItems[i].InventoryItemTypeObject == Inventory_Item.InventoryItemType.Clothing) {

						// Any clothing type other than Male gets the female icon.
						if (currentTabCraftableItems[i].InventoryClothingItemType == Inventory_Item.InventoryClothingType.Male) {

							// show male clothing icon
							GameObject.Find ("GenderItemImage " + _currentTabDisplayItemNumber.ToString()).GetComponent<GUITexture>().texture = MaleTexture;

						} else {

							// show female clothing icon
							GameObject.Find ("GenderItemImage " + _currentTabDisplayItemNumber.ToString()).GetComponent<GUITexture>().texture = FemaleTexture;

						}

						// show clothing slot
						GameObject.Find ("ClothingSlotText " + _currentTabDisplayItemNumber.ToString()).GetComponent<GUIText>().text = currentTabCraftableItems[i].InventoryClothingItemSlot.ToString();


						// hide if it is not clothing
					} else {

						// hide image
						GameObject.Find ("GenderItemImage " + _currentTabDisplayItemNumber.ToString()).GetComponent<GUITexture>().texture = TransparentTexture;

						// hide wear slot text
						GameObject.Find ("ClothingSlotText " + _currentTabDisplayItemNumber.ToString()).GetComponent<GUIText>().text = string.Empty;

					}


					// incerement tab items shown
					_currentTabDisplayItemNumber++;

				}


			}


			// turn off item displays that are not needed
			if (_currentTabDisplayItemNumber < 12) {

				// Disables the unused slots after the last shown item. With 5 items, slots 5–11
				// are turned off.
				for(int i = _currentTabDisplayItemNumber; i < 12; i++) {

					CraftableItems[i].SetActive(false);

				}

			}


			// hide or show title text
			if (startFromItemNumber == 0) {

				// top of scroll
				UpScrollArrow.SetActive(false);

				// show tab text
				TabTypeText.SetActive(true);
				// The title is only shown at the top of the list, because it sits behind the icons
				// once scrolled.
				TabTypeText.GetComponent<GUIText>().text = Languages.instance.Translate( tabNames[currentTab] );


			} else {

				// top of scroll
				UpScrollArrow.SetActive(true);

				// hide text because it will hide behind icon images
				TabTypeText.SetActive(false);

			}


			// is bottom of scroll?
			if (startFromItemNumber+12 < currentTabCraftableItems.Count) {

				// not bottom of scroll
				DownScrollArrow.SetActive(true);


			} else {

				// bottom of scroll
				DownScrollArrow.SetActive(false);

			}


			// turn updating off
			refreshingItems = false;

		}

	}


	/// <summary>
	/// Moves the window by 4 items. _dir must be exactly "Up" or "Down"; anything else only
	/// redraws. With 20 items, Down goes 0 → 4 → 8. At 8, 8+12 is no longer below 20, so the down
	/// arrow hides.
	/// </summary>
	public void ScrollItems(string _dir) {

		// up
		if (_dir == "Up") {

			// inc start point
			startFromItemNumber -= 4;


			// keep in limits
			if (startFromItemNumber < 0) {

				startFromItemNumber = 0;

			}


			// down
		} else if (_dir == "Down") {

			// inc start point
			startFromItemNumber += 4;


			// keep in limits
			if (startFromItemNumber > currentTabCraftableItems.Count) {

				startFromItemNumber = currentTabCraftableItems.Count;

			}


		}


		// update icons
		refreshingItems = true;

	}


	/// <summary>
	/// _buttonNumber is the slot index, not the list index; it must be below the number of visible
	/// items. The result is "ID;amount;health", where amount is the craftable quantity set by
	/// GetCraftableItems.
	/// </summary>
	public string GetThisInventoryItemString (int _buttonNumber) {

		Inventory_Item _item = currentVisibleTabCraftableItems[_buttonNumber];

		return _item.ItemID.ToString() + ';' +
			_item.ItemAmount.ToString() + ';' +
				_item.CurrentHealth.ToString();

	}

}
