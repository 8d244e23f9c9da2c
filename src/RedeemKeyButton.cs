/*
 * Forwards a button press to SubmitCode on the panel tagged RedeemKeyPanel.
 */
using UnityEngine;

public class RedeemKeyButton : MonoBehaviour
{
	void ButtonAction()
	{
		Action();
	}

	public void Action()
	{
		// redeem panel
		GameObject.FindWithTag("RedeemKeyPanel").GetComponent<RedeemPanel>().SubmitCode();
	}
}
