/*
 * Turns a click on a smithable item cell into opening the details window. The cell's number comes
 * from its object name, and the chosen item is stored in ClientMemory. The window is then
 * switched, and the details panel redraws from what was stored.
 */
using UnityEngine;

public class SmithingMainPanelItemDetailsButton : MonoBehaviour {

	public Rect thisButtonRect;
	private GUITexture thisGUITexture;

	void Awake () {
		thisGUITexture = GetComponent<GUITexture>();
		thisButtonRect = thisGUITexture.GetScreenRect();
	}
	
	
	void Start () {
		
	}
	
	void Update () {
		HandleInput ();
	}

	public void SetActive(bool active) {
	}

	void HandleInput() {
		if (Input.GetMouseButtonDown (0)) {
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
				
				// Object names are expected as "SmithItem N", where N is the cell index within the
				// visible grid.
				string[] tmpStringSplit = transform.name.Split(' ');
				if (tmpStringSplit[0] == "SmithItem") {
					ClientMemory.Set("CurrentSelectedSmithItemDetailsCellNum", int.Parse (tmpStringSplit [1]));
					ClientMemory.Set("CurrentSelectedSmithableItem", GameObject.FindWithTag("SmithingPanel").GetComponent<SmithingMainPanelPrefab>().GetThisInventoryItemString(int.Parse (tmpStringSplit [1])));
					GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().ToggleWindowPanel ("ItemDetails Smith", "Smithing", string.Empty, string.Empty);
					// Must run after the Set calls above, because UpdateDisplay reads the item
					// string back from ClientMemory.
					GameObject.FindWithTag ("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab>().UpdateDisplay("ItemDetailsSmith");
				}
			}
		}
	}
}
