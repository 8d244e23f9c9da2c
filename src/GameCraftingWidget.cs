/*
 * Shows one crafting job's progress and lets the player collect its result. The job lives in
 * ClientMemory: Start treats a positive "CraftingFinishTime" as a running job's end timestamp, 0
 * as idle and -1 as finished but not taken, with "CraftingTotalTime" and "CurrentCraftingItem"
 * beside it. Update counts down and shrinks the bar until FinishedCrafting switches to the take
 * prompt. TryTake moves the item into the inventory and clears the keys.
 */
using UnityEngine;

public class GameCraftingWidget : MonoBehaviour
{
	public GameObject PivotBarObject;
	public GameObject ItemTimeLeftTextObject;
	public GameObject TakeTextObject;
	public GameObject WidgetItemIconObject;
	private bool isCrafting;
	private bool finishedCrafting;
	public GameObject WidgetHolder;
	/// <summary>
	/// Local X scale of the bar when all the time remains; Update multiplies it by the fraction
	/// still left.
	/// </summary>
	private float healthbarFullSize = 0.01116925f;

	private string takeText = string.Empty;

	void Awake ()
	{
		// On devices that are not handheld the widget sits at its parent's origin.
		if (SystemInfo.deviceType != DeviceType.Handheld) {
			transform.localPosition = Vector3.zero;
		}
	}
	
	void Start ()
	{
		if (SystemInfo.deviceType != DeviceType.Handheld) {
			takeText += " (F)";
		}
		// Negative values other than -1 match no branch and leave the widget as it was.
		int finishTime = ClientMemory.GetInt("CraftingFinishTime");
		if (finishTime == 0) { //not in progress
			isCrafting = false;
			finishedCrafting = false;
			ShowWidget(false);
			//do nothing
		}else if (finishTime > 0) { //in progress
			isCrafting = true;
			finishedCrafting = false;
			ShowWidget(true);
			StartCrafting();
			//show widget, start if from current timer				
		}else if (finishTime == -1) { //finished, not taken
			isCrafting = false;
			finishedCrafting = true;
			ShowWidget(true);
			FinishedCrafting();
			//show widget, completed crafting
		}
		
	}
	
	public void StartCrafting ()
	{
		isCrafting = true;
		finishedCrafting = false;
		ShowWidget(true);
		TakeTextObject.SetActive(false);
		ItemTimeLeftTextObject.SetActive(true);
		
		// Uses the first item parsed from "CurrentCraftingItem", so that key must hold at least
		// one item when crafting starts.
		WidgetItemIconObject.GetComponent<GUITexture>().texture = InventoryItemFunctions.ParseInventoryItemsFromString(ClientMemory.GetString("CurrentCraftingItem"))[0].ItemTexture;
	}
	
	public void StopCrafting ()
	{
		isCrafting = false;
		finishedCrafting = false;
		TakeTextObject.SetActive(false);
		ItemTimeLeftTextObject.SetActive(false);
		ShowWidget(false);
	}
	
	private void ShowWidget(bool isShown)
	{
		WidgetHolder.SetActive(isShown);
	}
	
	private void Update ()
	{
		if (isCrafting && !finishedCrafting) {
			// Example: finish 1000, now 970, total 60 gives 30 seconds left, a fraction of 0.5 and
			// a half-width bar. The text is written before a negative remainder is clamped to 0.
			int timeLeft = ClientMemory.GetInt("CraftingFinishTime") - TimeFunctions.GetUnixTimestamp();
			ItemTimeLeftTextObject.GetComponent<GUIText>().text = TimeFunctions.GetMinsAndSecsFromSecs(timeLeft); 
			if (timeLeft < 1) timeLeft = 0;
			float timeLeftFraction = (float)timeLeft / (float)ClientMemory.GetInt("CraftingTotalTime");
			PivotBarObject.SetActive(true);
			PivotBarObject.transform.localScale = new Vector3(timeLeftFraction * healthbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
			
			// Finishing clears isCrafting, so Update stops the countdown after this frame.
			if (timeLeft < 1 && !finishedCrafting) {
				FinishedCrafting();
			}
		}
	}
	
	private void FinishedCrafting ()
	{
		isCrafting = false;
		finishedCrafting = true;
		ItemTimeLeftTextObject.SetActive(false);
		TakeTextObject.SetActive(true);
		TakeTextObject.GetComponent<GUIText>().text = "Take " + takeText;
	}
	
	public void TryTake()
	{
		// Taking only works once the countdown has finished.
		if (finishedCrafting) {
			TakeCraftedItemsToInventory();
		}
	}
	
	public void TakeCraftedItemsToInventory ()
	{
		Inventory_Item item = InventoryItemFunctions.ParseInventoryItemsFromString(ClientMemory.GetString("CurrentCraftingItem"))[0];
		// The keys are cleared only when the space check passes and AddItemToInventory returns
		// non-null, so a failed add leaves the finished job to be taken later.
		if (InventoryItemFunctions.CheckIfInventoryItemCanBeAddedToPlayerInventory(item)) {
			if (InventoryItemFunctions.AddItemToInventory(item, true) != null) {
				//everything succeeded, reset variables.
				ClientMemory.Set("CurrentCraftingItem", string.Empty);
				ClientMemory.Set("CraftingFinishTime", 0);
				ClientMemory.Set("CraftingStartTime", 0);
				ClientMemory.Set("CraftingTotalTime", 0);
				finishedCrafting = false;
				isCrafting = false;
				ShowWidget(false);
				
				// An open crafting panel, found by tag, is told that crafting has stopped.
				if (GameObject.FindWithTag ("CraftPanel") != null) {
					GameObject.FindWithTag ("CraftPanel").GetComponent<CraftingPanelPrefab> ().StopCraftingProgress ();
				}
	
				// Any amount other than 1, including 0, uses PluralName.
				int amountCrafted = (int)item.ItemAmount;
				string itemName = string.Empty;
				if (amountCrafted == 1) {
					itemName = item.ItemName;
				}else {
					itemName = item.PluralName;
				}
				ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Successfully took crafted") + " " + amountCrafted.ToString() + " " + itemName + ".");
			}
		} else {
			UIFunctions.DoStatusBarWarning(Languages.instance.Translate("You have no empty slots in inventory to take this item") + ".");
		}
	}
}
