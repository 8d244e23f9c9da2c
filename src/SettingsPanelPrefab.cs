/*
 * Switches a settings panel between tabs: ActivateTab shows only the content object at the given
 * index and gives only the tab button at that index the active texture. An index outside the
 * arrays hides every content and marks every tab inactive.
 */
using UnityEngine;

public class SettingsPanelPrefab : MonoBehaviour
{
	public int CurrentSelectedTab = 0;
	public GameObject[] TabObjects;
	public Texture2D ActiveTabButtonImage;
	public Texture2D InactiveTabButtonImage;
	public GameObject[] TabContents;
	public GameObject CurrentActiveTabContent;

	public void ActivateTab (int _tabNum)
	{
		ActivateTabContent (_tabNum);
		SetTabColors (_tabNum);
	}

	void ActivateTabContent (int _tabNum)
	{
		for (int i = 0; i < TabContents.Length; i++) {
			if (_tabNum == i) {
				TabContents [i].SetActive (true);
			} else {
				TabContents [i].SetActive (false);
			}
		}
	}

	void SetTabColors (int _activeTab)
	{
		for (int i = 0; i < TabObjects.Length; i++) {
			if (i == _activeTab) {
				TabObjects [i].GetComponent<GUITexture> ().texture = this.ActiveTabButtonImage;
			} else {
				TabObjects [i].GetComponent<GUITexture> ().texture = this.InactiveTabButtonImage;
			}
		}
	}
}
