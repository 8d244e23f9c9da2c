/*
 * Keeps a two-box particle choice, Off then On, in ClientMemory under ParticleSetting and ticks
 * the matching box; with no LateUpdate, the choice is only stored and shown here.
 */
using UnityEngine;

public class ParticleSetting : MonoBehaviour
{
	public GameObject[] Checkboxes;
	public string currentSetting = string.Empty;

	// Use this for initialization
	void Start ()
	{
		this.DoCheckboxes (ClientMemory.GetString ("ParticleSetting"));
	}

	public void ChangeSetting (string setting)
	{
		this.currentSetting = setting;
		this.DoCheckboxes (this.currentSetting);
	}

	void DoCheckboxes (string currentSetting)
	{
		for (int i = 0; i < this.Checkboxes.Length; i++) {
			this.Checkboxes [i].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = false;
		}
		// Any other value, such as an empty stored string, leaves every box unticked and stores
		// nothing.
		if (currentSetting == "Off") {
			ClientMemory.Set ("ParticleSetting", "Off");
			this.Checkboxes [0].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "On") {
			ClientMemory.Set ("ParticleSetting", "On");
			this.Checkboxes [1].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		}
	}
}
