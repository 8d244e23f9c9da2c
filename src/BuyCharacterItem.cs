/*
 * Relays ButtonAction to Action, which asks the Customization object's CharacterCustomization to
 * buy the item named by itemType.
 */
using UnityEngine;

public class BuyCharacterItem : MonoBehaviour {
	
	public string itemType = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void ButtonAction()
	{
		Action();
	}
	
	public void Action()
	{
		GameObject.Find("Customization").GetComponent<CharacterCustomization>().BuyCharacterItem(itemType);
	}
}
