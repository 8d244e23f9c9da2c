/*
 * Keeps a two-box fog choice, Off then On, in ClientMemory under FogSetting and applies it to the
 * engine's fog. Start only restores the ticks and the stored value; it leaves currentSetting empty
 * and does not touch fog. ChangeSetting, which a SettingCheckbox below this object reaches through
 * SendMessageUpwards, also raises a flag so the next LateUpdate turns fog on for On and off for
 * any other value.
 */
using UnityEngine;

public class FogSetting : MonoBehaviour
{
	public GameObject[] Checkboxes;
	public string currentSetting = string.Empty;

	private bool isDueSettingChange;

	// Use this for initialization
	void Start ()
	{
		this.DoCheckboxes (ClientMemory.GetString ("FogSetting"));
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
		if (this.currentSetting == "On") {
			RenderSettings.fog = true;
		} else {
			RenderSettings.fog = false;
		}
	}

	void DoCheckboxes (string currentSetting)
	{
		for (int i = 0; i < this.Checkboxes.Length; i++) {
			this.Checkboxes [i].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = false;
		}
		if (currentSetting == "Off") {
			ClientMemory.Set ("FogSetting", "Off");
			this.Checkboxes [0].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "On") {
			ClientMemory.Set ("FogSetting", "On");
			this.Checkboxes [1].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		}
	}
}
