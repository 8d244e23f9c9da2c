/*
 * Switches smithing tabs on click: an object named "SmithTab N" under the mouse loads tab N on the
 * smithing panel, which redraws its grid on the next frame.
 */
using UnityEngine;

public class SmithingMainPanelTabEffect : MonoBehaviour {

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

	void HandleInput() {
		if (Input.GetMouseButtonDown (0)) {
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
				
				string[] tmpStringSplit = transform.name.Split(' ');
				if (tmpStringSplit[0] == "SmithTab") {
					GameObject.FindWithTag("SmithingPanel").GetComponent<SmithingMainPanelPrefab>().LoadTab(int.Parse (tmpStringSplit [1]));
				}
			}
		}
	}
}
