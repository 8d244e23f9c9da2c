/*
 * When pressed, reads the tab number from the second space-separated word of this object's name,
 * so a name such as "Tab 2" activates tab 2 on the ConfigPanel.
 */
using UnityEngine;

public class SettingsTabActionButton : MonoBehaviour
{
	Transform myTransform;

	// Use this for initialization
	void Start ()
	{
		this.myTransform = transform;
	}
	
	void ButtonAction ()
	{
		this.Action ();
	}
	
	public void Action ()
	{
		int tabNum = int.Parse (this.myTransform.name.Split (' ') [1]);
		GameObject.FindWithTag ("ConfigPanel").GetComponent<SettingsPanelPrefab> ().ActivateTab (tabNum);
	}
}
