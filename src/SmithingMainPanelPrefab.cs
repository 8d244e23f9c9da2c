/*
 * Fills the twelve-cell smithing grid with the recipes of the current tab. LoadTab marks the
 * chosen tab, resets scrolling and asks SmithingRecipes for the tab's items, whose ItemAmount is
 * how many can be smithed. ScrollItems moves the window by four. Both only set refreshingItems;
 * Update does the redraw on the next frame, filling cells from startFromItemNumber and switching
 * the arrows and tab title. GetThisInventoryItemString maps a clicked cell back to its item
 * through the list of visible items.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class SmithingMainPanelPrefab : MonoBehaviour {
	public GameObject TabTypeText;

	public GameObject UpScrollArrow;
	public GameObject DownScrollArrow;
	public Texture2D InactiveTabTexture;
	public Texture2D ActiveTabTexture;
	public GameObject[] TabsObjects;
	
	public GameObject[] SmithableItems;

	/// <summary>
	/// Full recipe list for the tab; currentVisibleTabSmithableItems holds the up to twelve items
	/// shown, in cell order.
	/// </summary>
	private List<Inventory_Item> currentTabSmithableItems;
	private List<Inventory_Item> currentVisibleTabSmithableItems;
	private int startFromItemNumber;

	/// <summary>
	/// Set by LoadTab and ScrollItems; Update redraws once and clears it.
	/// </summary>
	private bool refreshingItems = false;

	private int currentTab;

	/// <summary>
	/// Titles indexed by tab number, translated when shown.
	/// </summary>
	private string[] tabNames = new string[] {"Iron", "Steel"};

	private void Start()
	{
		// Whatever is stored, the panel opens on tab 0.
		if (ClientMemory.GetInt("CurrentSelectedSmithingTab") < 1) {
			ClientMemory.Set ("CurrentSelectedSmithingTab", 0);
		}
		LoadTab (0);
	}

	public void LoadTab(int _currentTab)
	{
		currentTab = _currentTab;
		startFromItemNumber = 0;
		foreach (GameObject tmpGO in TabsObjects) {
			tmpGO.GetComponent<GUITexture>().texture = InactiveTabTexture;
		}
		TabsObjects [_currentTab].GetComponent<GUITexture> ().texture = ActiveTabTexture;

		CalculatePossibleRecipesFromInventory (_currentTab);
	}

	private void CalculatePossibleRecipesFromInventory(int _currentTab) {
		// Tab 0 is iron and tab 1 is steel; any other index keeps the previous list.
		if (_currentTab == 0) {
			currentTabSmithableItems = SmithingRecipes.GetSmithableItems ("iron");
		} else if (_currentTab == 1) {
			currentTabSmithableItems = SmithingRecipes.GetSmithableItems ("steel");
		}

		refreshingItems = true;
	}

	private void Update() {
		if (refreshingItems) {
			int tmpCountNumber = 0;
			currentVisibleTabSmithableItems = new List<Inventory_Item>();
			// All cells are re-enabled first, and cells without an item are hidden again below.
			for (int i = 0; i < 12; i++) {
				if (i < SmithableItems.Length) {
					SmithableItems[i].SetActive(true);
				}
			}
			// Shows at most twelve items from the scroll offset, e.g. with 20 items and offset 4,
			// items 4 to 15 fill cells 0 to 11.
			for (int k = startFromItemNumber; k < currentTabSmithableItems.Count && k < (startFromItemNumber+12); k++) {
				currentVisibleTabSmithableItems.Add(currentTabSmithableItems[k]);
				//Load the item texture
				GameObject.Find("SmithItemImage " + tmpCountNumber.ToString()).GetComponent<GUITexture>().texture = currentTabSmithableItems[k].ItemTexture;
				if (currentTabSmithableItems [k].ItemAmount == 0) {
					GameObject.Find("SmithItem " + tmpCountNumber.ToString()).GetComponent<SmithingMainPanelItemDetailsButton> ().SetActive (false);
				}
				tmpCountNumber++;
			}
			if (tmpCountNumber < 12) {
				for (int j = tmpCountNumber; j < 12; j++) {
					SmithableItems[j].SetActive(false);
				}
			}
			
			//Up/Down scroll arrows (to scroll through more items if exist)
			if (startFromItemNumber == 0) {
				UpScrollArrow.SetActive (false);
				TabTypeText.SetActive (true);
				TabTypeText.GetComponent<GUIText>().text = Languages.instance.Translate(tabNames[currentTab]);
			} else {
				UpScrollArrow.SetActive (true);
				TabTypeText.SetActive(false);
			}
			
			// The down arrow shows only while items remain past the last cell. With 20 items,
			// offset 4 shows it (16 < 20) and offset 8 hides it (20 is not less than 20).
			if ((startFromItemNumber+12) < currentTabSmithableItems.Count) {
				DownScrollArrow.SetActive (true);
			} else {
				DownScrollArrow.SetActive (false);
			}
			
			refreshingItems = false;
		}
	}

	public void ScrollItems(string _dir) {
		if (_dir == "Up") {
			startFromItemNumber -= 4;
			if (startFromItemNumber < 0) {
				startFromItemNumber = 0;
			}
		} else if (_dir == "Down") {
			startFromItemNumber += 4;
			// Scrolling down is clamped to the item count, just as scrolling up is clamped to 0.
			if (startFromItemNumber > currentTabSmithableItems.Count) {
				startFromItemNumber = currentTabSmithableItems.Count;
			}
		}
		refreshingItems = true;
	}

	public string GetThisInventoryItemString(int _buttonNumber) {
		// Indexes the visible list, so the cell number maps to the right item at any scroll
		// offset; the result has the form ID;amount;health.
		Inventory_Item ChosenInvItem = currentVisibleTabSmithableItems [_buttonNumber];
		return ChosenInvItem.ItemID.ToString () + ';' + ChosenInvItem.ItemAmount.ToString () + ';' + ChosenInvItem.CurrentHealth.ToString ();
	}
}
