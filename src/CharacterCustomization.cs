/*
 * Runs the clothing gallery for the gender saved in PlayerPrefs key "CurrentGameGender". The
 * Switch methods step a per-gender cursor through masks, shirts or pants with wrap-around, preview
 * that item, and show a buy panel with its price unless it is free or already owned.
 * BuyCharacterItem spends coins through CoinsManager and marks ownership in ObscuredPrefs under
 * the item's GameObject name plus "_Owned". SaveCharacter writes the worn indices as
 * "mask,shirt,pants" to that gender's outfit key, and LoadClothing rebuilds the model from it.
 * Each category uses parallel arrays read at one shared index.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class CharacterCustomization : MonoBehaviour {
	public GameObject MaleHairObject;
	public GameObject MaleTorsoObject;
	/// <summary>
	/// MaleMasks, MaleMasksHideHair and MaleMaskPrices are read at the same index, so they need
	/// equal lengths; a null object entry means no mask.
	/// </summary>
	public GameObject[] MaleMasks;
	public bool[] MaleMasksHideHair;
	public int[] MaleMaskPrices;
	/// <summary>
	/// MaleShirts and MaleShirtsPrices are paired by index, as are MalePants and MalePantsPrices
	/// below.
	/// </summary>
	public GameObject[] MaleShirts;
	public int[] MaleShirtsPrices;
	public GameObject[] MalePants;
	public int[] MalePantsPrices;
	
	public GameObject FemaleHairObject;
	public GameObject FemaleArmsObject;
	public GameObject FemaleLegsObject;
	/// <summary>
	/// The female arrays follow the same index pairing; a null shirt or pants slot makes the bare
	/// arms or legs object visible.
	/// </summary>
	public GameObject[] FemaleMasks;
	public bool[] FemaleMasksHideHair;
	public int[] FemaleMaskPrices;
	public GameObject[] FemaleShirts;
	public int[] FemaleShirtsPrices;
	public GameObject[] FemalePants;
	public int[] FemalePantsPrices;

	//variables managing player selection from galleries
	int currentMaskSelectedMale, currentShirtSelectedMale, currentPantsSelectedMale;
	/// <summary>
	/// Gallery cursors, one per category and gender, start at 0 and are kept within 0..Length-1 by
	/// the Switch methods.
	/// </summary>
	int currentMaskSelectedFemale, currentShirtSelectedFemale, currentPantsSelectedFemale;
	
	//gui objects
	public GameObject BuyMaskHolder;
	public GUIText BuyMaskText;
	public GameObject BuyShirtHolder;
	public GUIText BuyShirtText;
	public GameObject BuyPantsHolder;
	public GUIText BuyPantsText;
	
	//variables managing clothing worn currently, in gender separate inventories
	int CurrentMaskWorn, CurrentShirtWorn, CurrentPantsWorn;
	
	/// <summary>
	/// Buys the item under the current cursor for itemType "mask", "pants" or "shirt". Price and
	/// save name come from the parallel arrays at that cursor. The balance is read from
	/// ObscuredPrefs "GameCoins" and reduced by passing the negated price to CoinsManager. On
	/// success the ownership flag is set, the buy panel is hidden and the item becomes worn, but
	/// the outfit is stored only by a later SaveCharacter.
	/// </summary>
	public void BuyCharacterItem(string itemType){
		if(PlayerPrefs.GetString("CurrentGameGender") == "male"){
			int itemSelected = -1;
			int itemPrice = -1;
			string saveName = string.Empty;
			if(itemType == "mask"){
				itemSelected = currentMaskSelectedMale;
				itemPrice = MaleMaskPrices[itemSelected];
				saveName = MaleMasks[itemSelected].transform.name;
			}else if(itemType == "pants"){
				itemSelected = currentPantsSelectedMale;
				itemPrice = MalePantsPrices[itemSelected];
				saveName = MalePants[itemSelected].transform.name;
			}else if(itemType == "shirt"){
				itemSelected = currentShirtSelectedMale;
				itemPrice = MaleShirtsPrices[itemSelected];
				saveName = MaleShirts[itemSelected].transform.name;
			}	
			
			// An equal balance is enough: with 100 coins an item priced 100 is bought and leaves
			// 0.
			if(ObscuredPrefs.GetInt("GameCoins") >= itemPrice){
				//if player has enough coins
				GameObject.Find("Coins").GetComponent<CoinsManager>().AddRemoveCoins(-itemPrice);
				// Ownership is keyed by the GameObject name, so items with the same name share one
				// flag; the Switch methods read this same key.
				ObscuredPrefs.SetInt(saveName + "_Owned", 1);
				
				if(itemType == "mask"){
					BuyMaskHolder.SetActive(false);
				}else if(itemType == "shirt"){
					BuyShirtHolder.SetActive(false);
				}else if(itemType == "pants"){
					BuyPantsHolder.SetActive(false);
				}
				
				//AUTOWEAR CODE - set clothing item to worn.
				if(itemType == "mask"){
					CurrentMaskWorn = itemSelected; 
				}else if(itemType == "pants"){
					CurrentPantsWorn = itemSelected;
				}else if(itemType == "shirt"){
					CurrentShirtWorn = itemSelected;
				}
			}else{
				// With too few coins nothing else changes: no coins, ownership flag, panel or worn
				// index.
				UIFunctions.DoStatusBarWarning("Not enough coins for this item.");
			}
		}else if(PlayerPrefs.GetString("CurrentGameGender") == "female"){
			int itemSelected = -1;
			int itemPrice = -1;
			string saveName = string.Empty;
			if(itemType == "mask"){
				itemSelected = currentMaskSelectedFemale;
				itemPrice = FemaleMaskPrices[itemSelected];
				saveName = FemaleMasks[itemSelected].transform.name;
			}else if(itemType == "pants"){
				itemSelected = currentPantsSelectedFemale;
				itemPrice = FemalePantsPrices[itemSelected];
				saveName = FemalePants[itemSelected].transform.name;
			}else if(itemType == "shirt"){
				itemSelected = currentShirtSelectedFemale;
				itemPrice = FemaleShirtsPrices[itemSelected];
				saveName = FemaleShirts[itemSelected].transform.name;
			}	
			
			if(ObscuredPrefs.GetInt("GameCoins") >= itemPrice){
				//if player has enough coins
				GameObject.Find("Coins").GetComponent<CoinsManager>().AddRemoveCoins(-itemPrice);
				ObscuredPrefs.SetInt(saveName + "_Owned", 1);
				
				if(itemType == "mask"){
					BuyMaskHolder.SetActive(false);
				}else if(itemType == "shirt"){
					BuyShirtHolder.SetActive(false);
				}else if(itemType == "pants"){
					BuyPantsHolder.SetActive(false);
				}
				
				if(itemType == "mask"){
					CurrentMaskWorn = itemSelected;
				}else if(itemType == "pants"){
					CurrentPantsWorn = itemSelected;
				}else if(itemType == "shirt"){
					CurrentShirtWorn = itemSelected;
				}
			}else{
				UIFunctions.DoStatusBarWarning("Not enough coins for this item.");
			}
		}
	}
	/// <summary>
	/// Any direction other than "right" steps left. Wrap example with 5 masks: left from 0 gives
	/// -1, reset to 4; right from 4 gives 5, reset to 0. Every mask is hidden before the selected
	/// one is shown, so at most one is visible.
	/// </summary>
	public void SwitchMask(string direction){
		if(PlayerPrefs.GetString("CurrentGameGender") == "male"){
			int directionType = -1;
			if(direction == "right"){
				directionType = 1;
			}
			
			currentMaskSelectedMale = currentMaskSelectedMale + directionType;
			if(currentMaskSelectedMale < 0){
				currentMaskSelectedMale = MaleMasks.Length - 1;
			}else if(currentMaskSelectedMale >= MaleMasks.Length){
				currentMaskSelectedMale = 0;
			}
			for(int i = 0; i < MaleMasks.Length; i++){
				if(MaleMasks[i] != null){
					MaleMasks[i].SetActive(false);
				}
			}
			if(MaleMasks[currentMaskSelectedMale] != null){
				MaleMasks[currentMaskSelectedMale].SetActive(true);
			}
			// The hide-hair flag at the same index decides whether the hair object is shown with
			// this mask.
			if(MaleMasksHideHair[currentMaskSelectedMale]){
				MaleHairObject.SetActive(false);
			}else{
				MaleHairObject.SetActive(true);
			}
			
			int priceMask = MaleMaskPrices[currentMaskSelectedMale];
			// The || skips the name lookup when the price is 0, so a null slot needs price 0 or
			// reading its name fails. Free or owned items become worn at once; others are only
			// previewed and CurrentMaskWorn keeps its earlier value.
			if(priceMask == 0 || ObscuredPrefs.GetInt(MaleMasks[currentMaskSelectedMale].transform.name + "_Owned") == 1){
				CurrentMaskWorn = currentMaskSelectedMale;
				BuyMaskHolder.SetActive(false);
			}else{
				BuyMaskHolder.SetActive(true);
				// The buy panel shows the raw price as plain text, e.g. "250".
				BuyMaskText.text = priceMask.ToString();
			}
			
		}else if(PlayerPrefs.GetString("CurrentGameGender") == "female"){
			int directionType = -1;
			if(direction == "right"){
				directionType = 1;
			}
			currentMaskSelectedFemale = currentMaskSelectedFemale + directionType;
			if(currentMaskSelectedFemale < 0){
				currentMaskSelectedFemale = FemaleMasks.Length - 1;
			}else if(currentMaskSelectedFemale >= FemaleMasks.Length){
				currentMaskSelectedFemale = 0;
			}
			for(int i = 0; i < FemaleMasks.Length; i++){
				if(FemaleMasks[i] != null){
					FemaleMasks[i].SetActive(false);
				}
			}
			if(FemaleMasks[currentMaskSelectedFemale] != null){
				FemaleMasks[currentMaskSelectedFemale].SetActive(true);
			}
			if(FemaleMasksHideHair[currentMaskSelectedFemale]){
				FemaleHairObject.SetActive(false);
			}else{
				FemaleHairObject.SetActive(true);
			}
			
			int priceMask = FemaleMaskPrices[currentMaskSelectedFemale];
			if(priceMask == 0 || ObscuredPrefs.GetInt(FemaleMasks[currentMaskSelectedFemale].transform.name + "_Owned") == 1){
				CurrentMaskWorn = currentMaskSelectedFemale;
				BuyMaskHolder.SetActive(false);
			}else{
				BuyMaskHolder.SetActive(true);
				BuyMaskText.text = priceMask.ToString();
			}
		}
	}
	
	/// <summary>
	/// Same stepping, wrap-around and free-or-owned check as SwitchMask over the shirt arrays; a
	/// null shirt slot shows the bare torso (male) or arms (female).
	/// </summary>
	public void SwitchShirt(string direction){
		if(PlayerPrefs.GetString("CurrentGameGender") == "male"){
			int directionType = -1;
			if(direction == "right"){
				directionType = 1;
			}
			currentShirtSelectedMale = currentShirtSelectedMale + directionType;
			if(currentShirtSelectedMale < 0){
				currentShirtSelectedMale = MaleShirts.Length - 1;
			}else if(currentShirtSelectedMale >= MaleShirts.Length){
				currentShirtSelectedMale = 0;
			}
			for(int i = 0; i < MaleShirts.Length; i++){
				if(MaleShirts[i] != null){
					MaleShirts[i].SetActive(false);
				}
			}
			if(MaleShirts[currentShirtSelectedMale] != null){
				MaleTorsoObject.SetActive(false);
				MaleShirts[currentShirtSelectedMale].SetActive(true);
			}else{
				MaleTorsoObject.SetActive(true);
			}
			

			int priceShirt = MaleShirtsPrices[currentShirtSelectedMale];
			if(priceShirt == 0 || ObscuredPrefs.GetInt(MaleShirts[currentShirtSelectedMale].transform.name + "_Owned") == 1){
				CurrentShirtWorn = currentShirtSelectedMale;
				BuyShirtHolder.SetActive(false);
			}else{
				BuyShirtHolder.SetActive(true);
				BuyShirtText.text = priceShirt.ToString();
			}
		}else if(PlayerPrefs.GetString("CurrentGameGender") == "female"){
			int directionType = -1;
			if(direction == "right"){
				directionType = 1;
			}
			currentShirtSelectedFemale = currentShirtSelectedFemale + directionType;
			if(currentShirtSelectedFemale < 0){
				currentShirtSelectedFemale = FemaleShirts.Length - 1;
			}else if(currentShirtSelectedFemale >= FemaleShirts.Length){
				currentShirtSelectedFemale = 0;
			}
			for(int i = 0; i < FemaleShirts.Length; i++){
				if(FemaleShirts[i] != null){
					FemaleShirts[i].SetActive(false);
				}
			}
			if(FemaleShirts[currentShirtSelectedFemale] != null){
				FemaleArmsObject.SetActive(false);
				FemaleShirts[currentShirtSelectedFemale].SetActive(true);
			}else{
				FemaleArmsObject.SetActive(true);
			}
			
			int priceShirt = FemaleShirtsPrices[currentShirtSelectedFemale];
			if(priceShirt == 0 || ObscuredPrefs.GetInt(FemaleShirts[currentShirtSelectedFemale].transform.name + "_Owned") == 1){
				CurrentShirtWorn = currentShirtSelectedFemale;
				BuyShirtHolder.SetActive(false);
			}else{
				BuyShirtHolder.SetActive(true);
				BuyShirtText.text = priceShirt.ToString();
			}
		}
	}
	
	/// <summary>
	/// Same pattern over pants; the male branch toggles no body part, while the female branch hides
	/// the legs object whenever real pants are shown.
	/// </summary>
	public void SwitchPants(string direction){
		if(PlayerPrefs.GetString("CurrentGameGender") == "male"){
			int directionType = -1;
			if(direction == "right"){
				directionType = 1;
			}
			currentPantsSelectedMale = currentPantsSelectedMale + directionType;
			if(currentPantsSelectedMale < 0){
				currentPantsSelectedMale = MalePants.Length - 1;
			}else if(currentPantsSelectedMale >= MalePants.Length){
				currentPantsSelectedMale = 0;
			}
			for(int i = 0; i < MalePants.Length; i++){
				if(MalePants[i] != null){
					MalePants[i].SetActive(false);
				}
			}
			if(MalePants[currentPantsSelectedMale] != null){
				MalePants[currentPantsSelectedMale].SetActive(true);
			}
			
			int pricePants = MalePantsPrices[currentPantsSelectedMale];
			if(pricePants == 0 || ObscuredPrefs.GetInt(MalePants[currentPantsSelectedMale].transform.name + "_Owned") == 1){
				CurrentPantsWorn = currentPantsSelectedMale;
				BuyPantsHolder.SetActive(false);
			}else{
				BuyPantsHolder.SetActive(true);
				BuyPantsText.text = pricePants.ToString();
			}
		}else if(PlayerPrefs.GetString("CurrentGameGender") == "female"){
			int directionType = -1;
			if(direction == "right"){
				directionType = 1;
			}
			currentPantsSelectedFemale = currentPantsSelectedFemale + directionType;
			if(currentPantsSelectedFemale < 0){
				currentPantsSelectedFemale = FemalePants.Length - 1;
			}else if(currentPantsSelectedFemale >= FemalePants.Length){
				currentPantsSelectedFemale = 0;
			}
			for(int i = 0; i < FemalePants.Length; i++){
				if(FemalePants[i] != null){
					FemalePants[i].SetActive(false);
				}
			}
			if(FemalePants[currentPantsSelectedFemale] != null){
				FemaleLegsObject.SetActive(false);
				FemalePants[currentPantsSelectedFemale].SetActive(true);
			}else{
				FemaleLegsObject.SetActive(true);
			}
			
			int pricePants = FemalePantsPrices[currentPantsSelectedFemale];
			if(pricePants == 0 || ObscuredPrefs.GetInt(FemalePants[currentPantsSelectedFemale].transform.name + "_Owned") == 1){
				CurrentPantsWorn = currentPantsSelectedFemale;
				BuyPantsHolder.SetActive(false);
			}else{
				BuyPantsHolder.SetActive(true);
				BuyPantsText.text = pricePants.ToString();
			}
		}
	}
	/// <summary>
	/// The worn indices are written under whichever gender is current. LoadClothing reads them from
	/// that gender's saved outfit, and they change only when browsing onto a free or owned item, or on
	/// a purchase.
	/// </summary>
	public void SaveCharacter(){
		if(PlayerPrefs.GetString("CurrentGameGender") == "male"){
			// Example: worn mask 2, shirt 0, pants 1 are stored as "2,0,1".
			string maleOutfit = CurrentMaskWorn.ToString() + "," + CurrentShirtWorn.ToString() + "," + CurrentPantsWorn.ToString();
			ObscuredPrefs.SetString("MaleOutfit", maleOutfit);
		}else if(PlayerPrefs.GetString("CurrentGameGender") == "female"){
			string femaleOutfit = CurrentMaskWorn.ToString() + "," + CurrentShirtWorn.ToString() + "," + CurrentPantsWorn.ToString();
			ObscuredPrefs.SetString("FemaleOutfit", femaleOutfit);
		}
		// Reloading straight after saving rebuilds the model from the stored string, which
		// replaces any preview of an item that was not bought.
		LoadClothing();
	}
	
	/// <summary>
	/// Hides every item in the current gender's three categories, then parses that gender's outfit
	/// string, shows the listed items and copies the indices into the worn fields so a following
	/// SaveCharacter keeps them. The gallery cursors are left unchanged.
	/// </summary>
	public void LoadClothing(){
		// Seeding both keys with "0,0,0" ensures the Split below yields three parts on first use.
		if(ObscuredPrefs.GetString("FemaleOutfit") == string.Empty){
			ObscuredPrefs.SetString("FemaleOutfit", "0,0,0");
		}
		if(ObscuredPrefs.GetString("MaleOutfit") == string.Empty){
			ObscuredPrefs.SetString("MaleOutfit", "0,0,0");
		}
		
		if(PlayerPrefs.GetString("CurrentGameGender") == "male"){
			for(int i = 0; i < MaleMasks.Length; i++){
				if(MaleMasks[i] != null){
					MaleMasks[i].SetActive(false);
				}
			}
			for(int i = 0; i < MaleShirts.Length; i++){
				if(MaleShirts[i] != null){
					MaleShirts[i].SetActive(false);
				}
			}
			for(int i = 0; i < MalePants.Length; i++){
				if(MalePants[i] != null){
					MalePants[i].SetActive(false);
				}
			}
			string maleOutfit = ObscuredPrefs.GetString("MaleOutfit");
			string[] maleSavedItems = maleOutfit.Split(',');
			// int.Parse throws on non-numeric text, and an index at or beyond an array's length
			// throws when used below.
			int modelNoMask = int.Parse(maleSavedItems[0]);
			int modelNoShirt = int.Parse(maleSavedItems[1]);
			int modelNoPants = int.Parse(maleSavedItems[2]);
			CurrentMaskWorn = modelNoMask;
			CurrentShirtWorn = modelNoShirt;
			CurrentPantsWorn = modelNoPants;
			if(MaleMasks[modelNoMask] != null){
				MaleMasks[modelNoMask].SetActive(true);
			}
			// The mask's hide-hair flag is applied even when the mask slot is null.
			if(MaleMasksHideHair[modelNoMask]){
				MaleHairObject.SetActive(false);
			}else{
				MaleHairObject.SetActive(true);
			}
			// A real shirt replaces the bare torso object; a null slot shows the torso.
			if(MaleShirts[modelNoShirt] != null){
				MaleTorsoObject.SetActive(false);
				MaleShirts[modelNoShirt].SetActive(true);
			}else{
				MaleTorsoObject.SetActive(true);
			}
			if(MalePants[modelNoPants] != null){
				MalePants[modelNoPants].SetActive(true);
			}
		}else if(PlayerPrefs.GetString("CurrentGameGender") == "female"){
			for(int i = 0; i < FemaleMasks.Length; i++){
				if(FemaleMasks[i] != null){
					FemaleMasks[i].SetActive(false);
				}
			}
			for(int i = 0; i < FemaleShirts.Length; i++){
				if(FemaleShirts[i] != null){
					FemaleShirts[i].SetActive(false);
				}
			}
			for(int i = 0; i < FemalePants.Length; i++){
				if(FemalePants[i] != null){
					FemalePants[i].SetActive(false);
				}
			}
			string femaleOutfit = ObscuredPrefs.GetString("FemaleOutfit");
			string[] femaleSavedItems = femaleOutfit.Split(',');
			int modelNoMask = int.Parse(femaleSavedItems[0]);
			int modelNoShirt = int.Parse(femaleSavedItems[1]);
			int modelNoPants = int.Parse(femaleSavedItems[2]);
			CurrentMaskWorn = modelNoMask;
			CurrentShirtWorn = modelNoShirt;
			CurrentPantsWorn = modelNoPants;
			if(FemaleMasks[modelNoMask] != null){
				FemaleMasks[modelNoMask].SetActive(true);
			}
			if(FemaleMasksHideHair[modelNoMask]){
				FemaleHairObject.SetActive(false);
			}else{
				FemaleHairObject.SetActive(true);
			}
			if(FemaleShirts[modelNoShirt] != null){
				FemaleArmsObject.SetActive(false);
				FemaleShirts[modelNoShirt].SetActive(true);
			}else{
				FemaleArmsObject.SetActive(true);
			}
			Debug.Log("pantsID:" + modelNoPants);
			if(FemalePants[modelNoPants] != null){
				Debug.Log("pantsID:" + modelNoPants);
				// Real pants hide the bare legs object; a null pants slot shows the legs instead.
				FemaleLegsObject.SetActive(false);
				FemalePants[modelNoPants].SetActive(true);
			}else{
				FemaleLegsObject.SetActive(true);
			}
		}
	}
}
