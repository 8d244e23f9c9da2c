using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Shows the single timed craft kept in ClientMemory: CurrentCraftingItem, CraftingFinishTime (Unix
/// seconds, -1 when done) and CraftingTotalTime.
/// </summary>
public class CraftingProgressPrefab : MonoBehaviour {
	
	private Inventory_Item currentCraftingItem;

	// gui objects
	public GameObject ItemAmountCrafting;
	public GameObject ItemTextureCrafting;
	public GameObject ItemTextureWornIcon;
	public GameObject ItemNameCrafting;
	public GameObject ItemDescriptionCrafting;
	public GameObject ItemTimeLeftTextObject;
	public GameObject HealthBarParent;
	public GameObject PivotBarObject;
	public GameObject TakeButtonObject;
	
	/// <summary>
	/// The bar's x scale when full. It is multiplied by the remaining fraction: with 30 of 120 s
	/// left, 0.25 × 0.0491675 ≈ 0.0123.
	/// </summary>
	private float healthbarFullSize = 0.0491675f;

	// wear textures
	public Texture2D helmetIconTexture;
	public Texture2D neckIconTexture;
	public Texture2D chestIconTexture;
	public Texture2D legsIconTexture;
	public Texture2D footIconTexture;
	public Texture2D swordIconTexture;
	public Texture2D shieldIconTexture;
	public Texture2D transparentTexture;


	// sometimes it says the crafting is done 2 or 3 times in a row, this is a work around
	private bool finishedCrafting = false;


	// Use this for initialization
	private void Start () {

		// load in the stored crafting item
		currentCraftingItem = InventoryItemFunctions.ParseInventoryItemsFromString(ClientMemory.GetString("CurrentCraftingItem"))[0];
		
		// set if done or not
		if (ClientMemory.GetInt("CraftingFinishTime") < TimeFunctions.GetUnixTimestamp()) {

			// A stored finish time of -1 or 0 is also below the current timestamp, so reopening
			// after completion puts the panel back into its finished state.
			FinishedCrafting();

		}



		UpdateDisplay();

		
	
	}

	
	/// <summary>
	/// Re-reads the stored item because Start runs only once, while each new craft stores a fresh
	/// item before this is called. The parsed string must yield at least one item, or the [0] index
	/// throws.
	/// </summary>
	public void Restart () {

		// load in the stored crafting item
		currentCraftingItem = InventoryItemFunctions.ParseInventoryItemsFromString(ClientMemory.GetString("CurrentCraftingItem"))[0];
		
		// set if done or not
		if (ClientMemory.GetInt("CraftingFinishTime") < TimeFunctions.GetUnixTimestamp()) {
			
			FinishedCrafting();
			
		}


		UpdateDisplay();

	}


	
	/// <summary>
	/// Guarded by finishedCrafting, so the finished item is saved and the inventory refreshed only
	/// once. This holds even when several frames report zero time left.
	/// </summary>
	private void FinishedCrafting() {

		// done crafting?
		if (!finishedCrafting) {

			// set the crafted item for taking the item
			ClientMemory.Set("CurrentCraftingItemFinished", InventoryItemFunctions.GetThisInventoryItemString(currentCraftingItem) );

			// show done crafting message
			ClientMemory.Set("CraftingFinishTime", -1);

			// turn health bar off
			HealthBarParent.SetActive(false);

			// show take button
			ActivateTakeButton();

		
			// not going to do this again
			finishedCrafting = true;

			// refresh so item shows up in inventory
			UIFunctions.RefreshInventoryPanelItems();

		}

	}


	/// <summary>
	/// Adds the finished item only if the inventory has room. Otherwise only a warning is shown,
	/// and the stored craft stays in place for a later try.
	/// </summary>
	public void TakeCraftedItemsToInventory() {

		// check if item can be added to inventory first
		if (InventoryItemFunctions.CheckIfInventoryItemCanBeAddedToPlayerInventory(currentCraftingItem)) {

			// add crafted amount
			if (currentCraftingItem.AmountCrafted > 1) {

				// Scales the amount to the crafted batch. An amount of 2 with AmountCrafted 3
				// becomes 6.
				currentCraftingItem.ItemAmount = (ObscuredInt)(currentCraftingItem.AmountCrafted * (int)currentCraftingItem.ItemAmount);

			}

			// add new inventory item for tool
			if (InventoryItemFunctions.AddItemToInventory(currentCraftingItem, true) != null) {

				// remove old crafting item memory
				ClientMemory.Set("CurrentCraftingItem", string.Empty);
				// Zeroing the finish time makes CraftingPanelPrefab treat this as "nothing
				// crafting" on its next Start.
				ClientMemory.Set("CraftingFinishTime", 0);
				ClientMemory.Set("CraftingStartTime", 0);
				ClientMemory.Set ("CraftingTotalTime", 0);

				// crafting is done (work around variable)
				finishedCrafting = false;
				
				// show crafting recipe panel
				GameObject.FindWithTag("CraftPanel").GetComponent<CraftingPanelPrefab>().StopCraftingProgress();
				
				// add to chat
				int _itemAmount = (int)currentCraftingItem.ItemAmount;
				string _itemName = string.Empty;
				
				// The singular name is used only for exactly 1. Every other amount uses
				// PluralName.
				if (_itemAmount == 1) {
					
					_itemName = currentCraftingItem.ItemName;
					
					
				} else {
					
					_itemName = currentCraftingItem.PluralName;
					
				}
				
				
				// add chat message
				ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Successfully took crafted") + " " + _itemAmount.ToString() + " " + _itemName + ".");

				
				// stop crafting on GameCrafting panel (if open)
				if (GameObject.Find("GameCrafting") != null) {
					
					// The GameCrafting widget may not be open, hence the null check before use.
					GameObject.Find("GameCrafting").GetComponent<GameCraftingWidget>().StopCrafting();
					
				}

				
			}
			
		} else {

			UIFunctions.DoStatusBarWarning(Languages.instance.Translate("You have no empty slots in inventory to take this item") + ".");

		}

	}


	
	/// <summary>
	/// Syncs the take button or progress bar, the texts and the worn-slot icon to the current
	/// state. The amount shown is ItemAmount × AmountCrafted.
	/// </summary>
	public void UpdateDisplay() {

		// done crafting?
		if (finishedCrafting) {
			
			// turn health bar off
			HealthBarParent.SetActive(false);

			// show take button
			ActivateTakeButton();
			
			
			// in progress
		} else {
			
			// show health bar
			HealthBarParent.SetActive(true);

			// hide take button
			TakeButtonObject.SetActive(false);
			
		}
		
		// crafted item amount
		ItemAmountCrafting.GetComponent<GUIText>().text = ( (int)currentCraftingItem.ItemAmount * currentCraftingItem.AmountCrafted ).ToString();
		
		// texture of crafted item
		ItemTextureCrafting.GetComponent<GUITexture>().texture = currentCraftingItem.ItemTexture;
		
		// name of crafted item
		ItemNameCrafting.GetComponent<GUIText>().text = currentCraftingItem.ItemName;
		
		// description of crafted item
		ItemDescriptionCrafting.GetComponent<GUIText>().text = Languages.instance.Translate( currentCraftingItem.ItemDescription );


		// Worn texture item
		if (currentCraftingItem.ItemWearable) {

			// ItemWornOn must match one of these exact strings. Any other value shows the
			// transparent icon.
			if (currentCraftingItem.ItemWornOn == "Head") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = helmetIconTexture;
				
			} else if (currentCraftingItem.ItemWornOn == "Neck") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = neckIconTexture;
				
			} else if (currentCraftingItem.ItemWornOn == "Chest") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = chestIconTexture;
				
			} else if (currentCraftingItem.ItemWornOn == "Legs") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = legsIconTexture;
				
			} else if (currentCraftingItem.ItemWornOn == "Feet") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = footIconTexture;
				
			} else if (currentCraftingItem.ItemWornOn == "LeftHand") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = shieldIconTexture;
				
			} else if (currentCraftingItem.ItemWornOn == "RightHand") {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = swordIconTexture;
				
			} else {
				
				ItemTextureWornIcon.GetComponent<GUITexture>().texture = transparentTexture;
				
			}			
			

		// no need for wear icon
		} else {

			ItemTextureWornIcon.GetComponent<GUITexture>().texture = transparentTexture;

		}


		// change time if still crafting
		if (!finishedCrafting) {
			
			// Time left is negative once the finish time has passed.
			int _timeLeft = ClientMemory.GetInt ("CraftingFinishTime") - TimeFunctions.GetUnixTimestamp();
			ItemTimeLeftTextObject.GetComponent<GUIText>().text = TimeFunctions.GetMinsAndSecsFromSecs(_timeLeft);
			
			
			// change the pivot health bar
			float _timeLeftFraction = (float)_timeLeft / (float)ClientMemory.GetInt ("CraftingTotalTime");
			
			PivotBarObject.SetActive(true);
			PivotBarObject.transform.localScale = new Vector3(_timeLeftFraction * healthbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
			
		}
		
	}


	/// <summary>
	/// Refreshes the timer and bar every frame until the craft is finished. Finishing fires when
	/// fewer than 1 second remains, and only once because of the flag.
	/// </summary>
	private void Update () {

		// a finished craft keeps its finished display
		if (finishedCrafting) return;

		// currently crafting, update
		int _timeCraftingLeftSecs = ClientMemory.GetInt ("CraftingFinishTime") - TimeFunctions.GetUnixTimestamp();

		ItemTimeLeftTextObject.GetComponent<GUIText>().text = TimeFunctions.GetMinsAndSecsFromSecs(_timeCraftingLeftSecs);
		

		// change health bar length of pivot bar
		float _timeLeftFraction = (float)_timeCraftingLeftSecs / (float)ClientMemory.GetInt ("CraftingTotalTime");
		
		PivotBarObject.SetActive(true);
		PivotBarObject.transform.localScale = new Vector3(_timeLeftFraction * healthbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
		



		// done crafting?
		if (_timeCraftingLeftSecs < 1 && !finishedCrafting) {

			FinishedCrafting();

		}


	}
	
	
	private void ActivateTakeButton() {
		
		TakeButtonObject.SetActive(true);
		// The label is re-translated each time the button is shown.
		TakeButtonObject.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Take");
		
	}

}
