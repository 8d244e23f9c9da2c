/*
 * Shows or hides a button by swapping its texture between ButtonTexture and transparentTexture and
 * setting the child label; ButtonAction on an object named ClothesWearButton wears the item in the
 * selected inventory cell.
 */
using UnityEngine;

public class GameScreenButtonDisplay : MonoBehaviour {
	
	public Texture2D transparentTexture;
	public Texture2D ButtonTexture;
	
	private GUITexture thisTexture;
	private GUIText thisText;
	
	// Use this for initialization
	void Start () {
		thisTexture = GetComponent<GUITexture>();
		
		//If this game object has a text child
		if(transform.FindChild("ThisButtonText") != null)
		{
			thisText = transform.FindChild("ThisButtonText").GetComponent<GUIText>();	
		}
	}
	
	public void DoButtonDisplay(bool isVisible, string btnText)
	{		
		if(isVisible)
		{
			thisTexture.texture = ButtonTexture;
			thisText.text = btnText;
		}else
		{			
			thisTexture.texture = transparentTexture;
			thisText.text = string.Empty;	
		}
	}
	
	void ButtonAction()
	{
		if(transform.name == "ClothesWearButton")
		{
			int _currentInventorySlot = InventoryItemFunctions.GetSelectedConstantInventoryCellNum();
			
			InventoryItemFunctions.WearItem(_currentInventorySlot);
		}
	}
}
