/*
 * Closes a panel by destroying this button's parent object and everything under it.
 */
using UnityEngine;

public class CloseStatPanelButton : Photon.MonoBehaviour 
{
	private void ButtonAction()
	{
		Destroy (transform.parent.gameObject);
	}
}
