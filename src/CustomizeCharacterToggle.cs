using UnityEngine;

public class CustomizeCharacterToggle : MonoBehaviour {
	
	public GameObject ClothingCustomizer;
	
	private GUITexture myTexture;
	public Texture2D shirtIconTexture;
	public bool isShowingCustomization = false;
	private GameObject genderButton;
	
	void Start()
	{
		myTexture = GetComponent<GUITexture>();
	}
	
	void ButtonAction()
	{
		Action();
	}
	
	/// <summary>
	/// The first tap opens the panel; the next closes it, shows the gender button again (kept, as
	/// once hidden Gender can no longer be found by GameObject.Find) and saves the outfit.
	/// </summary>
	public void Action()
	{
		//If the customization panel is invisible
		if (isShowingCustomization == false)
		{
			//Set bool to true
			isShowingCustomization = true;

			//Show the customization panel overlay
			ClothingCustomizer.SetActive(true);
			
			//Hide the buy buttons
			CharacterCustomization _charCustomizationInfo = GameObject.Find("Customization").GetComponent<CharacterCustomization>();
			_charCustomizationInfo.BuyMaskHolder.SetActive(false);
			_charCustomizationInfo.BuyShirtHolder.SetActive(false);
			_charCustomizationInfo.BuyPantsHolder.SetActive(false);
			
			//Start from the current gender's saved outfit
			_charCustomizationInfo.LoadClothing();
			
			//Hide the gender button, Male, Female etc
			genderButton = GameObject.Find("Gender");
			genderButton.SetActive(false);
			
			//Clear the icon texture
			myTexture.texture = null;
		}
		else
		{
			isShowingCustomization = false;
			GameObject.Find("Customization").GetComponent<CharacterCustomization>().SaveCharacter();
			ClothingCustomizer.SetActive(false);
			genderButton.SetActive(true);
			myTexture.texture = shirtIconTexture;
		}
	}
}
