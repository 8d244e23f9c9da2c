using UnityEngine;

public class CustomizeCharacterToggle : MonoBehaviour {
	
	public GameObject ClothingCustomizer;
	
	private GUITexture myTexture;
	public Texture2D shirtIconTexture;
	public bool isShowingCustomization = false;
	
	void Start()
	{
		myTexture = GetComponent<GUITexture>();
	}
	
	void ButtonAction()
	{
		Action();
	}
	
	/// <summary>
	/// Only opens the panel: nothing here resets isShowingCustomization, so later taps do nothing.
	/// Once hidden, Gender can no longer be found by GameObject.Find.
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
			
			//Hide the gender button, Male, Female etc
			GameObject.Find("Gender").gameObject.SetActive(false);
			
			//Clear the icon texture
			myTexture.texture = null;
		}
	}
}
