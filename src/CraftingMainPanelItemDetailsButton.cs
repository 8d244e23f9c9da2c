/*
 * Opens the craft details window for the clicked crafting cell. The object's name, such as
 * "CraftItem 3", gives the cell number. A click stores that number and the cell's item string in
 * ClientMemory, switches the window panel and has the details panel redraw.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CraftingMainPanelItemDetailsButton : MonoBehaviour {
	
	public Rect thisButtonRect;
	GUITexture thisGUITexture;
	
	void Awake(){
		thisGUITexture = gameObject.GetComponent<GUITexture>();
		thisButtonRect = thisGUITexture.GetScreenRect();
	}
	
	void Start(){
	}

		
	void Update () {
		HandleInput();
	}
	
	public void SetActive(bool active){
		
	}
	
	
	void HandleInput() {
		if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			
			string[] transformNameArray = transform.name.Split(' ');
			
			if(transformNameArray[0] == "CraftItem"){

				// Both values are stored before UpdateDisplay, which reads the item string back.
				// int.Parse throws if the second part of the name is not a number.
				ClientMemory.Set ("CurrentSelectedCraftItemDetailsCellNum", int.Parse (transformNameArray [1]));
				ClientMemory.Set("CurrentSelectedCraftableItem", GameObject.FindWithTag("CraftingPanel").GetComponent<CraftingMainPanelPrefab>().GetThisInventoryItemString(int.Parse(transformNameArray[1])));
				GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel("ItemDetails Craft", "Crafting", string.Empty, string.Empty);
				GameObject.FindWithTag("CraftingItemDetailsPanel").GetComponent<CraftingItemDetailsPrefab>().UpdateDisplay("ItemDetailsCraft");
				 
			}
			
		} 
	}
}
