/*
 * Switches the character preview between male and female and saves the choice in PlayerPrefs under
 * "CurrentGender". Start shows the saved value, and each button action flips it. ShowGender swaps
 * the texture and the active objects and writes the value back.
 */
using UnityEngine;

public class ToggleGenderButton : MonoBehaviour {
	// Use this for initialization

	private string currentGender;
	public GameObject GenderImage;

	public Texture2D MaleImageTexture;
	public Texture2D FemaleImageTexture;

	public GameObject MaleObject;
	public GameObject FemaleObject;
		
	void Start () {
		
		currentGender = PlayerPrefs.GetString("CurrentGender");
		
		ShowGender(currentGender);
	}
	
	void ButtonAction(){
		
		Action();
		
	}


	private void Action(){
		
		ToggleGender(currentGender);
		
	}
	
	private void ToggleGender(string _currGender){
		
		if(_currGender == "male"){
			currentGender = "female";
		}
		else{
			currentGender = "male";
		}
		
		ShowGender(currentGender);
		
	}
	
	private void ShowGender(string _gender){
		
		// Any value other than "male", including no saved value yet, shows and saves female.
		if(_gender == "male"){
			GenderImage.GetComponent<GUITexture>().texture = MaleImageTexture;	
			FemaleObject.SetActive(false);
			MaleObject.SetActive(true);
			PlayerPrefs.SetString("CurrentGender", "male");
		}
		else{
			GenderImage.GetComponent<GUITexture>().texture = FemaleImageTexture;
			MaleObject.SetActive(false);
			FemaleObject.SetActive(true);
			PlayerPrefs.SetString("CurrentGender", "female");
		}
		
	}
	
}
