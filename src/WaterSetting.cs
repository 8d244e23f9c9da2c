/*
 * Keeps a two-box water choice, Low then High, in ClientMemory under WaterSetting. ChangeSetting
 * stores and ticks the choice and flags it. The next LateUpdate sets the water component on a
 * Water-tagged object to Simple for Low and Refractive for any other value. Start only restores
 * the ticks, so the stored choice reaches the water only after a change.
 */
using UnityEngine;

public class WaterSetting : MonoBehaviour
{
	public GameObject[] Checkboxes;
	public string currentSetting = string.Empty;

	private bool isDueSettingChange;

	// Use this for initialization
	void Start ()
	{
		this.DoCheckboxes (ClientMemory.GetString ("WaterSetting"));
	}

	public void ChangeSetting (string setting)
	{
		this.currentSetting = setting;
		this.DoCheckboxes (this.currentSetting);
		isDueSettingChange = true;
	}

	void LateUpdate ()
	{
		if (!isDueSettingChange) {
			return;
		}
		isDueSettingChange = false;
		// With no Water-tagged object the flag is still cleared, so the choice waits for the next
		// change.
		if (GameObject.FindWithTag ("Water") != null) {
			if (this.currentSetting == "Low") {
				GameObject.FindWithTag ("Water").GetComponent<UnityStandardAssets.Water.Water> ().waterMode = UnityStandardAssets.Water.Water.WaterMode.Simple;
			} else {
				GameObject.FindWithTag ("Water").GetComponent<UnityStandardAssets.Water.Water> ().waterMode = UnityStandardAssets.Water.Water.WaterMode.Refractive;
			}
		}
	}
	
	void DoCheckboxes (string currentSetting)
	{
		for (int i = 0; i < this.Checkboxes.Length; i++) {
			this.Checkboxes [i].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = false;
		}
		// An empty or unknown stored value leaves both boxes unticked and stores nothing.
		if (currentSetting == "Low") {
			ClientMemory.Set ("WaterSetting", "Low");
			this.Checkboxes [0].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "High") {
			ClientMemory.Set ("WaterSetting", "High");
			this.Checkboxes [1].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		}
	}
}
