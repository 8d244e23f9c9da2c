/*
 * Sets the translated captions of the rate, website and email buttons once at start, adding an
 * exclamation mark to the rate caption.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ContactPanelPrefab : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		GameObject.Find("Button_Rate").GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Rate")+"!";
		GameObject.Find("Button_Website").GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Twitter");
		GameObject.Find("Button_Email").GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Contact");
		
	}

}
