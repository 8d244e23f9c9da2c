/*
 * Shows the craft details of the item stored under "CurrentSelectedCraftableItem" and starts
 * crafting it. UpdateDisplay reloads that item, resetting the quantity to 1 when it differs from
 * the item shown. SetupDisplay fills in the name, texture and quantity, either the recipe or the
 * effects view, and the craft time. The quantity and view buttons call ChangeQuantityToCraft and
 * ToggleDetailsRecipe, which change state and redraw. StartCraft deducts the recipe, stores the
 * craft item and its timestamps in ClientMemory, and hands over to the crafting widget and panel.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class CraftingItemDetailsPrefab : MonoBehaviour {
	public GameObject CraftQuantityButton;
	public GameObject CraftDetailsRecipeButton;
	public GameObject CraftStartButton;
	public GameObject CraftButtonQuantityChange;
	public GameObject NameText;
	public GameObject DescriptionText;
	public GameObject ItemTexture;
	public GameObject ItemWornTexture;
	public GameObject ItemCraftedAmountText;
	public Texture2D transparentTexture;
	public GameObject NegativePositiveEffectsParent;
	public GameObject RecipeParent;
	public GameObject TimeIcon;
	
	private Inventory_Item selectedItem;
	/// <summary>
	/// Either "Recipe" or "NegativePositiveEffects"; it picks which view SetupDisplay shows.
	/// </summary>
	private string currentlyViewing = "Recipe";
	
	/// <summary>
	/// Number of units to craft, kept between 1 and the selected item's ItemAmount by
	/// ChangeQuantityToCraft.
	/// </summary>
	public int currentAmountToCraft = 1;
	
	public GameObject PurchaseFullGameHolderObject;
	public GameObject AmountUsageHolderObject;

	
	// Use this for initialization
	void Start () {
		
		GameObject _button = GameObject.Find("CraftItemDetailsButton Craft");
		
		if(_button!=null){
			_button.GetComponentInChildren<GUIText> (). text = Languages.instance.Translate("Craft")+"!";
		}
	}
		
	
	public void UpdateDisplay(string _panelType){
		
		// On the first call selectedItem is null, so the quantity keeps its current value.
		if(selectedItem != null && selectedItem.ItemName != GetCraftableItemFromPlayerPrefsString ().ItemName){
			
			currentAmountToCraft = 1;
			
		}
		
		selectedItem = GetCraftableItemFromPlayerPrefsString ();
		
		SetupDisplay();
	}
	
	private void SetupDisplay(){
		
		if(selectedItem==null){
			return;
		}
		
		PurchaseFullGameHolderObject.SetActive(false);
		

		ItemTexture.GetComponent<GUITexture>().texture = selectedItem.ItemTexture;
		NameText.GetComponent<GUIText>().text = selectedItem.ItemName;
		DescriptionText.GetComponent<GUIText>().text = selectedItem.ItemDescription;
		
		
		ItemCraftedAmountText.GetComponent<GUIText>().text = (selectedItem.AmountCrafted*currentAmountToCraft).ToString();
		
		// With an amount below 1, the craft and quantity-change buttons are hidden and the
		// quantity reads 0.
		if((int)selectedItem.ItemAmount < 1){
			
			if(CraftQuantityButton.GetComponentInChildren<GUIText>()!=null)
				CraftQuantityButton.GetComponentInChildren<GUIText>().text = "0";
			
			CraftStartButton.SetActive(false);
			CraftButtonQuantityChange.SetActive(false);
		}
		else{
			
			CraftStartButton.SetActive(true);
			CraftButtonQuantityChange.SetActive(true);
			
			CraftQuantityButton.GetComponentInChildren<GUIText>().text = currentAmountToCraft.ToString();
			
		}
		
		// The view toggle appears only when the item has both positive and negative effects;
		// otherwise the view is forced back to the recipe.
		if(selectedItem.PositiveEffects.Count > 0 && selectedItem.NegativeEffects.Count > 0){
			CraftDetailsRecipeButton.SetActive(true);
			
			if(currentlyViewing == "Recipe"){
				CraftDetailsRecipeButton.GetComponentInChildren<GUIText>().text = "View Details";
			}else if(currentlyViewing == "NegativePositiveEffects") {
				
				CraftDetailsRecipeButton.GetComponentInChildren<GUIText>().text = "View Recipe";
			}
			
		}else{
			currentlyViewing = "Recipe";
			CraftDetailsRecipeButton.SetActive(false);
		}
		
		//RECIPE STUFF
		if(currentlyViewing == "Recipe"){
			
			RecipeParent.SetActive(true);
			
			//CLEAR FIRST
			for(int i=0;i<7;i++){
				
				// Blanking all seven rows keeps leftovers from an item with more ingredients from
				// showing.
				GameObject.Find("RecipeText "+i).GetComponent<GUIText>().text = string.Empty;
				GameObject.Find("RecipeIcon "+i).GetComponent<GUITexture>().texture = transparentTexture;
				
			}
			
			List<Inventory_Item> _usingItems = selectedItem.ItemsNeededToCraft;
			
			for(int i=0;i<_usingItems.Count;i++){
				
				// Per-unit need times quantity: 2 needed per craft and 3 crafts show 6.
				// Ingredients not deducted when crafted always show 1.
				int amountToDisplay = (int)_usingItems[i].ItemAmount * currentAmountToCraft;
				if(_usingItems[i].DoesDeductWhenCrafted == false) amountToDisplay = 1;
				
				GameObject.Find("RecipeText "+i).GetComponent<GUIText>().text = amountToDisplay+" "+_usingItems[i].ItemName;
				GameObject.Find("RecipeIcon "+i).GetComponent<GUITexture>().texture = _usingItems[i].ItemTexture;
				
				// A row turns red when the inventory holds less than the amount shown, and green
				// otherwise.
				if(InventoryItemFunctions.GetTotalItemAmountInInventory(_usingItems[i]) < amountToDisplay){
					
					GameObject.Find("RecipeText "+i).GetComponent<GUIText>().color = new Color(1f, 0.27f, 0.27f, 1f);
					
				}
				else{
					
					GameObject.Find("RecipeText "+i).GetComponent<GUIText>().color = new Color(0.27f, 1f, 0.454f, 1f);
					
				}
			}
			
			int _craftTime = (int)selectedItem.CraftTimePer * currentAmountToCraft;
			
			if(_craftTime > 0){

				// Integer arithmetic on the displayed value only: 50 becomes 50 − 2 + 1 = 49, 150
				// becomes 151, and 1 becomes −98, which is clamped to 1.
				_craftTime = _craftTime - 100/_craftTime + 1;
				if(_craftTime < 1) _craftTime = 1;
				
				TimeIcon.SetActive(true);
				GameObject.Find("CraftTimeText").GetComponent<GUIText>().text = _craftTime+" "+Languages.instance.Translate("seconds");
			}
			else {
				TimeIcon.SetActive(false);
			}
		}
		else {
			RecipeParent.SetActive(false);
		}
		//NEGATIVE POSITIVE EFFECT
		if(currentlyViewing == "NegativePositiveEffects"){
			NegativePositiveEffectsParent.SetActive(true);
			
			for(int i=0;i<5;i++){
				GameObject.Find("PositiveEffectItemText "+i).GetComponent<GUIText>().text = string.Empty;
				GameObject.Find("NegativeEffectItemText "+i).GetComponent<GUIText>().text = string.Empty;
			}
		}else{
			NegativePositiveEffectsParent.SetActive(false);
		}
		
		ItemWornTexture.GetComponent<GUITexture>().texture = transparentTexture;

		// The amount panel shows only for stackable items with an amount above zero.
		if(!selectedItem.ItemIsStackable){

			AmountUsageHolderObject.SetActive(false);

		}
		else if((int)selectedItem.ItemAmount > 0){
			

			AmountUsageHolderObject.SetActive(true);
		}
		else{
			
			AmountUsageHolderObject.SetActive(false);
		}
		
	}
	
	
	private Inventory_Item GetCraftableItemFromPlayerPrefsString(){
		
		string _gettingString = ClientMemory.GetString ("CurrentSelectedCraftableItem");
		
		List<Inventory_Item> _gettingItems = InventoryItemFunctions.ParseInventoryItemsFromString(_gettingString);
		
		// Expects the stored string to parse to at least one item; only the first item is used.
		return _gettingItems[0];
		
	}
	
	
	
	public void ToggleDetailsRecipe(){
		
		if(currentlyViewing == "Recipe"){
			currentlyViewing = "NegativePositiveEffects";
		}else if(currentlyViewing == "NegativePositiveEffects") {
			
			currentlyViewing = "Recipe";
		}
		
		UpdateDisplay(string.Empty);
		
		
	}
	
	public void ChangeQuantityToCraft(string _addRemove){
		
		if(selectedItem==null){
			return;
		}
		
		if(_addRemove == "AddQuantity"){
			// Non-stackable items stay at quantity 1. Example: with ItemAmount 3 and quantity 3,
			// adding leaves the quantity at 3.
			if(selectedItem.ItemIsStackable){
					
					
			
					currentAmountToCraft++;
					if(currentAmountToCraft > (int)selectedItem.ItemAmount ) currentAmountToCraft = (int)selectedItem.ItemAmount;
					UpdateDisplay(string.Empty);				
			}
		}
		else if(_addRemove == "RemoveQuantity"){
			
			currentAmountToCraft--;
			if(currentAmountToCraft < 1) currentAmountToCraft = 1;
			UpdateDisplay(string.Empty);
			
		}
		
	}
	
	
	//CRAFTING PROCESS
	
	public void StartCraft(){
		
		if(selectedItem == null){
			return;
		}
		
		// The item handed to the recipe deduction carries the chosen quantity as its amount.
		selectedItem.ItemAmount = currentAmountToCraft;
		
		// If the deduction fails, nothing is stored and the panel stays open.
		if(!CraftingRecipes.DeductItemRecipeFromInventory(selectedItem)){
			return;
		}
		
		
		string _craftingItemString = InventoryItemFunctions.ChangeItemAmountReturnItemString(selectedItem, currentAmountToCraft);
		
		
		int _currentTimestamp = TimeFunctions.GetUnixTimestamp();
		
		// Example: now 1000, CraftTimePer 30 and quantity 2 give a total of 60 and a finish of
		// 1060. This is the unadjusted time, not the one the panel displays.
		int _craftTime = (int)selectedItem.CraftTimePer * currentAmountToCraft;
		
		int _finishingTimestamp = _currentTimestamp + _craftTime;
		
		// These values are stored before StartCrafting and StartCraftingProgress run, so the craft
		// details are already in ClientMemory when those calls happen.
		ClientMemory.Set ("CurrentCraftingItem", _craftingItemString);
		ClientMemory.Set ("CraftingFinishTime", _finishingTimestamp);
		
		ClientMemory.Set ("CraftingStartTime", _currentTimestamp);
		ClientMemory.Set ("CraftingTotalTime", _craftTime);


        GameObject.Find("GameCrafting").GetComponent<GameCraftingWidget>().StartCrafting();
		
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
		GameObject.FindWithTag("CraftPanel").GetComponent<CraftingPanelPrefab>().StartCraftingProgress();
		
		
	}
}
