/*
 * Shows the details of the currently selected inventory item and runs the action the player picks
 * for it. UpdateDisplay records which panel asked, parses the item from the ClientMemory key
 * CurrentSelectedItemDetails, and fills the icon, name, description, amount, effect lines and
 * health bar. It then labels the usage buttons for that panel and item type.
 * ItemDetailsButtonFired reads the pressed button's label back and dispatches on it, so the label
 * strings set in SetupDisplay must match the ones compared there. Every action reads the cell
 * number from CurrentSelectedItemDetailsCellNum.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDetailsPrefab : MonoBehaviour 
{
	/// <summary>
	/// Set by UpdateDisplay and read by SetupDisplay; both of them run together on each refresh.
	/// </summary>
	private Inventory_Item selectedItem;
	
	public GameObject ThisHealthBar;
	public GameObject ThisWornIcon;
	
	/// <summary>
	/// "InventoryPanel" and "ItemInventoryPanel" choose the button layout; any other value, such as
	/// the empty string passed from Update, leaves the buttons unchanged.
	/// </summary>
	public string currentPanel;
	
	public Texture2D transparentTexture;
	/// <summary>
	/// Indexed by the number in the pressed button's name; indices 0 to 2 are used.
	/// </summary>
	public GameObject[] UsageButtons;
	
	public enum CurrentStates
	{    
		None, 
		Menu,
		Game    
	}
	
	public CurrentStates CurrentState = CurrentStates.None;
	
	/// <summary>
	/// X scale of a full health bar; for example, 30 of 60 health gives 0.5 × 0.0491675 =
	/// 0.02458375.
	/// </summary>
	private float _progressBarFullSize = 0.0491675f;

	private bool hasLoaded = false;

	void Update()
	{
		if(!hasLoaded)
		{
			// While the name text is still empty, the display is filled with no panel type, so
			// only the item fields are set and the buttons are left alone.
			if(GameObject.Find("ItemDetailsNameText").GetComponent<GUIText>().text == string.Empty)
			{
				UpdateDisplay(string.Empty);
			}
		}
	}
	
	public void UpdateDisplay(string _panelType)
	{	
		currentPanel = _panelType;
		
		selectedItem = GetInventoryItemFromPlayerPrefsString();
		
		SetupDisplay();
	}
	
	private void SetupDisplay()
	{	
		GameObject.Find("ItemDetailsImageIcon").GetComponent<GUITexture>().texture = selectedItem.ItemTexture;

		string healthStr = string.Empty;

		// Non-degradable items with health show it after the name, such as "(30)"; degradable
		// items show it as the bar below instead.
		if(!selectedItem.ItemDegradable && selectedItem.CurrentHealth > 0)
		{
			healthStr = "(" + selectedItem.CurrentHealth + ")";
		}
		
		GameObject.Find("ItemDetailsNameText").GetComponent<GUIText>().text = selectedItem.ItemName + healthStr;
		
		GameObject.Find("ItemDetailsDescriptionText").GetComponent<GUIText>().text = Languages.instance.Translate(selectedItem.ItemDescription);

		// An amount of one or less shows no number.
		if(selectedItem.ItemAmount > 1)
		{
			GameObject.Find("ItemDetailsAmountText").GetComponent<GUIText>().text = selectedItem.ItemAmount.ToString();
		}
		else
		{
			GameObject.Find("ItemDetailsAmountText").GetComponent<GUIText>().text = string.Empty;
		}

		// All five lines on each side are cleared first, so lines from an item shown earlier don't
		// remain.
		for(int i = 0; i < 5; i++)
		{
			GameObject.Find("PositiveEffectItemText " + i).GetComponent<GUIText>().text = string.Empty;
			GameObject.Find("NegativeEffectItemText " + i).GetComponent<GUIText>().text = string.Empty;
		}

		// Effects are flat pairs: even index is the name, the next index the value, and pair i/2
		// fills line i/2, so ["Health", 10] shows "+10 Health".
		for(int i = 0; i < selectedItem.PositiveEffects.Count; i+=2)
		{
			GameObject.Find("PositiveEffectItemText " + (i/2)).GetComponent<GUIText>().text = "+" + selectedItem.PositiveEffects[i+1] + " " +
				selectedItem.PositiveEffects[i];
		}
		
		for(int i = 0; i < selectedItem.NegativeEffects.Count; i+=2)
		{
			GameObject.Find("NegativeEffectItemText " + (i/2)).GetComponent<GUIText>().text = "-" + selectedItem.NegativeEffects[i+1] + " " +
				selectedItem.NegativeEffects[i];
		}

		if(selectedItem.ItemDegradable)
		{
			ThisHealthBar.SetActive(true);
			float healthPerc = (float)selectedItem.CurrentHealth/(float)selectedItem.ItemMaxHealth;
			Transform healthBar = GameObject.Find("CellHealthBARItemDetails").transform;
			healthBar.localScale = new Vector3(healthPerc*_progressBarFullSize, healthBar.localScale.y, healthBar.localScale.z);		
		}
		else
		{
			ThisHealthBar.SetActive(false);
		}
		
		// The worn icon is reset to the transparent texture on every refresh.
		ThisWornIcon.GetComponent<GUITexture>().texture = transparentTexture;
		
		if(currentPanel == "InventoryPanel")
			
		{
			// The first two buttons are set only when button 1 is inactive. With a container panel
			// (tagged ItemInventoryPanel) open they offer Drop and Store; otherwise they offer
			// Move and Drop.
			if(!UsageButtons[1].activeInHierarchy)
			{
				if(GameObject.FindWithTag("ItemInventoryPanel") != null)
				{
					UsageButtons[0].SetActive(true);
					UsageButtons[0].GetComponentInChildren<GUIText>().text = "Drop";
					UsageButtons[1].SetActive(true);
					UsageButtons[1].GetComponentInChildren<GUIText>().text = "Store";
				}
				else
				{
					UsageButtons[0].SetActive(true);
					UsageButtons[0].GetComponentInChildren<GUIText>().text = "Move";
					UsageButtons[1].SetActive(true);
					UsageButtons[1].GetComponentInChildren<GUIText>().text = "Drop";
				}
			}
			
			if(selectedItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Clothing)
			{
				UsageButtons[2].SetActive(false);
				UsageButtons[2].SetActive(true);
				UsageButtons[2].GetComponentInChildren<GUIText>().text = "Wear";
			}
			else
			{
				// Clearing the label as well as hiding the button makes it match no action in
				// ItemDetailsButtonFired.
				if(UsageButtons[2].activeInHierarchy)
				{
					UsageButtons[2].GetComponentInChildren<GUIText>().text = string.Empty;
					UsageButtons[2].SetActive(false);
				}
			}
		}
		else if(currentPanel == "ItemInventoryPanel")
		{		    
			// Items shown from a container always get Move and Take.
			UsageButtons[0].SetActive(true);
			UsageButtons[0].GetComponentInChildren<GUIText>().text = "Move";
			UsageButtons[1].SetActive(true);
			UsageButtons[1].GetComponentInChildren<GUIText>().text = "Take";
			
			if(selectedItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Clothing)
			{
				UsageButtons[2].SetActive(false);
				
				// Clothing in a container offers Wear only when no object tagged
				// ItemInventoryPanel is found.
				if(GameObject.FindWithTag("ItemInventoryPanel") == null)
				{
					UsageButtons[2].SetActive(true);
					UsageButtons[2].GetComponentInChildren<GUIText>().text = "Wear";
				}
			} 
			else 
			{
				if(UsageButtons[2].activeInHierarchy)
				{
					UsageButtons[2].GetComponentInChildren<GUIText>().text = string.Empty;
					UsageButtons[2].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Only the first parsed item is used; an empty selection is read as the empty item.
	/// </summary>
	private Inventory_Item GetInventoryItemFromPlayerPrefsString()
	{
		string itemString = ClientMemory.GetString("CurrentSelectedItemDetails");
		if (itemString == string.Empty) itemString = "0";

		List<Inventory_Item> itemDetailsItem = InventoryItemFunctions.ParseInventoryItemsFromString(itemString);

		return itemDetailsItem[0];
	}
	
	public void ItemDetailsButtonFired(string _buttonName)
	{
		// A button named "Button 2" gives index 2; its label text then selects the action.
		int buttonNum = int.Parse(_buttonName.Split(' ')[1]);
		
		string functionName = UsageButtons[buttonNum].GetComponentInChildren<GUIText>().text;
		
		if(functionName == "Drop")
		{	
			// Drop only records the cell under SelectedItemCellNumToDrop and opens the
			// ConfirmDropItem window, keeping the manager's current left, right and window
			// strings.
			int itemCellNum = ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum");
			
			ClientMemory.Set("SelectedItemCellNumToDrop", itemCellNum);
			
			MainMenuManager mmScript = GameObject.Find("_Manager").GetComponent<MainMenuManager>();
			
			mmScript.ToggleWindowPanel(mmScript.LeftPanelString, 
			                           mmScript.RightPanelString, 
			                           mmScript.WindowString, 
			                           "ConfirmDropItem");
		}
		else if(functionName == "Wear")
		{
			int itemCellNum = ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum");
			
			InventoryItemFunctions.WearItem(itemCellNum);
		
			// After wearing, the window is toggled with "Back".
			GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, 
			                         string.Empty, 
			                         "Back",
			                         string.Empty);			
		}
		else if(functionName == "Move")
		{
			// Move only starts the move in the panel named by currentPanel; the destination cell
			// is given later to that panel's MoveInventoryItem.
			if(currentPanel == "InventoryPanel")
			{
				int itemCellNum = ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum");
				
				PlayerInventoryPrefab pip = GameObject.FindWithTag("InventoryPanel").GetComponent<PlayerInventoryPrefab>();
				
				pip.StartMovingInventoryItem(itemCellNum);
			}
			else if(currentPanel == "ItemInventoryPanel")
			{
				int itemCellNum = ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum");
				
				ItemInventoryPrefab iip = GameObject.FindWithTag("ItemInventoryPanel").GetComponent<ItemInventoryPrefab>();
				
				iip.StartMovingInventoryItem(itemCellNum);
			}
		}
		else if(functionName == "Take")
		{
			// Take copies the container cell into the player's inventory.
			int itemCellNum = ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum");
			ItemInventoryPrefab iip = GameObject.FindWithTag("ItemInventoryPanel").GetComponent<ItemInventoryPrefab>();
			iip.TakeItemFromItemToPlayerInventory(itemCellNum);
		}
		else if(functionName == "Store")
		{
			int itemCellNum = ClientMemory.GetInt("CurrentSelectedItemDetailsCellNum");
			
			Item_Crate itemCrate = null;
			
			itemCrate = GameObject.Find(ClientMemory.GetString("CurrentSelectedObjectName")).GetComponent<Item_Crate>();
			
			// Store moves the player's cell into the object named by CurrentSelectedObjectName.
			InventoryItemFunctions.TakeItemFromPlayerToItemInventory(ClientMemory.GetString("CurrentSelectedObjectName"), itemCellNum);
		}
	}
}
