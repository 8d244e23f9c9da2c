/*
 * On a touch begin or mouse press over this GUITexture, it first closes any open crafting or equip
 * item details panel through the main menu's Back action. Then, by this object's name, it opens
 * the craft or equip view of the crafting panel found by tag in Awake.
 */
using UnityEngine;

public class CraftEquipToggleButton : MonoBehaviour {
	
	private CraftingPanelPrefab craftPanel;
	
	void Awake()
	{
		//Prepare for caching
		craftPanel = GameObject.FindWithTag("CraftPanel").GetComponent<CraftingPanelPrefab>();
	}
	
	// Update is called once per frame
	void Update () {
	
		HandleInput();
	}
	
	void HandleInput()
	{
		// Single push
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began) {
				if (GetComponent<GUITexture>().HitTest(touch.position)) 
				{
					//Do action
					ClickButton();
				}
			}
		}
		// Mouse detection
		else if (Input.GetMouseButtonDown(0)) {
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
			{
				//Do action
				ClickButton();
			}
		}
	}
	
	void ClickButton()
	{
		//Back
		if(GameObject.FindWithTag("CraftingItemDetailsPanel") != null)
		{
			GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
		}
		
		//Back
		else if(GameObject.FindWithTag("EquipItemDetailsPanel") != null)
		{			
			GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
		}
		
		// This check is apart from the Back chain above, so the view switch runs whether or not a
		// details panel was closed first; other names only get the Back step.
		if(transform.name == "CraftingPanelBtn")
		{
			craftPanel.OpenCraftingOrEquipPanel("craft");	
		}else
		if(transform.name == "EquipPanelBtn")
		{
			craftPanel.OpenCraftingOrEquipPanel("equip");	
		}
	}
}
