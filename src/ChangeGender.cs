/*
 * Shows the male or female character model and dresses it from the outfit saved for that gender.
 * Start reads the gender from PlayerPrefs key "CurrentGameGender", stores and uses "male" when
 * nothing is saved, then calls SwitchGender. SwitchGender either reapplies the current gender or,
 * when called with no argument, toggles and saves it; both paths end in LoadClothing. LoadClothing
 * indexes the item arrays of the CharacterCustomization component found on the scene object named
 * "Customization".
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChangeGender : MonoBehaviour {
	public GameObject MaleCharacterObject;
	public GameObject FemaleCharacterObject;
	/// <summary>
	/// Only "male" and "female" reach any branch here; any other non-empty stored value leaves both
	/// models and all clothing untouched.
	/// </summary>
	private string CurrentGenderSelected = "male";
	private CharacterCustomization customization;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object has this name, so GetComponent would then
		// throw and the rest of Start would not run.
		customization = GameObject.Find("Customization").GetComponent<CharacterCustomization>();
		// PlayerPrefs.GetString returns an empty string for a missing key, which the next check
		// treats as no saved choice.
		CurrentGenderSelected = PlayerPrefs.GetString("CurrentGameGender");
		if(CurrentGenderSelected == string.Empty){
			CurrentGenderSelected = "male";
			PlayerPrefs.SetString("CurrentGameGender", "male");
		}
		
		// The stored value is non-empty at this point, so this call reapplies it without toggling.
		SwitchGender(CurrentGenderSelected);
	}
	public void SwitchGender(string gender = ""){
		Debug.Log("got2:" + gender);
		// A non-empty argument only selects the reapply path; the argument's text is not compared,
		// so the model shown follows CurrentGenderSelected.
		if(gender != string.Empty){
			if(CurrentGenderSelected == "male"){
				MaleCharacterObject.SetActive(true);
				FemaleCharacterObject.SetActive(false);
			}else if(CurrentGenderSelected == "female"){
				MaleCharacterObject.SetActive(false);
				FemaleCharacterObject.SetActive(true);
			}
		}else{
			// With no argument the gender flips and the new value is saved, e.g. "male" becomes
			// "female" and only FemaleCharacterObject stays active.
			if(CurrentGenderSelected == "male"){
				CurrentGenderSelected = "female";
				MaleCharacterObject.SetActive(false);
				FemaleCharacterObject.SetActive(true);
				PlayerPrefs.SetString("CurrentGameGender", CurrentGenderSelected);
			}else if (CurrentGenderSelected == "female"){
				CurrentGenderSelected = "male";
				MaleCharacterObject.SetActive(true);
				FemaleCharacterObject.SetActive(false);
				PlayerPrefs.SetString("CurrentGameGender", CurrentGenderSelected);
			}
		}
		// Runs on both paths so the model now shown gets its own saved outfit.
		LoadClothing();
	}
	/// <summary>
	/// Outfits are stored as "mask,shirt,pants" index strings; a missing key is seeded with "0,0,0"
	/// so Split always yields three parts.
	/// </summary>
	public void LoadClothing(){
		if(ObscuredPrefs.GetString("FemaleOutfit") == string.Empty){
			ObscuredPrefs.SetString("FemaleOutfit", "0,0,0");
		}
		if(ObscuredPrefs.GetString("MaleOutfit") == string.Empty){
			ObscuredPrefs.SetString("MaleOutfit", "0,0,0");
		}

		if(CurrentGenderSelected == "male"){
			string maleOutfit = ObscuredPrefs.GetString("MaleOutfit");
			string[] maleSavedItems = maleOutfit.Split(',');
			// int.Parse throws on text that is not a number, and each index is used directly, so
			// an index beyond any array's length throws IndexOutOfRangeException.
			int modelNoMask = int.Parse(maleSavedItems[0]);
			int modelNoShirt = int.Parse(maleSavedItems[1]);
			int modelNoPants = int.Parse(maleSavedItems[2]);
			// A null slot means nothing is worn in that category; the hide-hair flag for masks is
			// still read at the same index.
			if(customization.MaleMasks[modelNoMask] != null){
				customization.MaleMasks[modelNoMask].SetActive(true);
			}
			if(customization.MaleMasksHideHair[modelNoMask]){
				customization.MaleHairObject.SetActive(false);
			}else{
				customization.MaleHairObject.SetActive(true);
			}
			// A real shirt replaces the bare torso object; a null shirt slot shows the torso
			// instead.
			if(customization.MaleShirts[modelNoShirt] != null){
				customization.MaleTorsoObject.SetActive(false);
				customization.MaleShirts[modelNoShirt].SetActive(true);
			}else{
				customization.MaleTorsoObject.SetActive(true);
			}
			if(customization.MalePants[modelNoPants] != null){
				customization.MalePants[modelNoPants].SetActive(true);
			}
		}else if(CurrentGenderSelected == "female"){
			string femaleOutfit = ObscuredPrefs.GetString("FemaleOutfit");
			string[] femaleSavedItems = femaleOutfit.Split(',');
			int modelNoMask = int.Parse(femaleSavedItems[0]);
			int modelNoShirt = int.Parse(femaleSavedItems[1]);
			int modelNoPants = int.Parse(femaleSavedItems[2]);
			if(customization.FemaleMasks[modelNoMask] != null){
				customization.FemaleMasks[modelNoMask].SetActive(true);
			}
			if(customization.FemaleMasksHideHair[modelNoMask]){
				customization.FemaleHairObject.SetActive(false);
			}else{
				customization.FemaleHairObject.SetActive(true);
			}
			// For the female model a shirt hides the arms object and real pants hide the legs
			// object.
			if(customization.FemaleShirts[modelNoShirt] != null){
				customization.FemaleArmsObject.SetActive(false);
				customization.FemaleShirts[modelNoShirt].SetActive(true);
			}else{
				customization.FemaleArmsObject.SetActive(true);
			}
			if(customization.FemalePants[modelNoPants] != null){
				customization.FemaleLegsObject.SetActive(false);
				customization.FemalePants[modelNoPants].SetActive(true);
			}else{
				customization.FemaleLegsObject.SetActive(true);
			}
		}
	}
}
