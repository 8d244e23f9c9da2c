/*
 * Relays ButtonAction to Action, which passes directionSwitch to the CharacterCustomization switch
 * method for switchClothingType: mask, shirt or pants; any other type does nothing.
 */
using UnityEngine;

public class CustomizeCharacterSwitchItem : MonoBehaviour {
	
	public string switchClothingType;
	public string directionSwitch;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void ButtonAction()
	{
		Action();
	}
	
	public void Action()
	{
		if(switchClothingType == "mask")
		{
			GameObject.Find("Customization").GetComponent<CharacterCustomization>().SwitchMask(directionSwitch);
		}
		
		if(switchClothingType == "shirt")
		{		
			GameObject.Find("Customization").GetComponent<CharacterCustomization>().SwitchShirt(directionSwitch);
		}

		if(switchClothingType == "pants")
		{	
			GameObject.Find("Customization").GetComponent<CharacterCustomization>().SwitchPants(directionSwitch);
		}
	}
}
