using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Tab button; a click loads the tab whose index is written in this object's name.
/// </summary>
public class CraftingMainPanelTabEffect : MonoBehaviour {
	
	// Buttons
	public Rect thisButtonRect;
	private GUITexture thisGUITexture;




	/// <summary>
	/// The screen rect is captured once here and is not refreshed afterwards.
	/// </summary>
	private void Awake () {



		// Texture
		thisGUITexture = GetComponent<GUITexture>();
		
		
		// Button Rects
		thisButtonRect = thisGUITexture.GetScreenRect();
	
	}


	// Use this for initialization
	private void Start () {

	}


	// Update is called once per frame
	private void Update () {

		HandleInput();

	}


	private void HandleInput () {

		// button clicked
		if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)){

			// find out what button pressed
			string[] _parseButton = transform.name.Split(' ');

			// The object name must be "CraftTab <index>". int.Parse throws on a non-numeric second
			// part.
			if (_parseButton[0] == "CraftTab") {

				// load tab
				GameObject.FindWithTag("CraftingPanel").GetComponent<CraftingMainPanelPrefab>().LoadTab( int.Parse(_parseButton[1]) );

			}


		}

	}

}
