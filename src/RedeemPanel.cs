/*
 * Checks an entered key against two stored codes and an expiry time taken from an online clock. It
 * then hides the input holder and shows a finish message. A valid key stores the expiry value
 * under UnlimitedPlays.
 */
using UnityEngine;
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;

public class RedeemPanel : MonoBehaviour
{
    // holders
	public Text RedeemCodeText;
	public InputField RedeemCodeTextField;

	public GameObject RedeemHolder;
	public GameObject FinishHolder;

    // after redeem
	public GUIText FinishMessageText;

    // keys
	private string code1 = "<REDEEM_CODE_1>";
	private string code2 = "<REDEEM_CODE_2>";
	private int expiryDate = 1506660790;

	public void SubmitCode()
    {
		// The input is upper-cased before comparing, so a lowercase entry can match an uppercase
		// code.
		string pinText = RedeemCodeTextField.text.ToUpper();
		bool pass = false;
		string failText = string.Empty;

        // A result of -1 is treated as no network access; the time is fetched again for the expiry
        // check.
        if (TimeOnlineFunctions.GetOnlineUnixTime() == -1)
        {
            failText = "Failed.  No internet access.";
            pass = false;
        }
        else if (TimeOnlineFunctions.GetOnlineUnixTime() > expiryDate)
        {
            failText = "Failed.  Expired key.";
            pass = false;
        }
        else if (pinText == code1 || pinText == code2)
		{
			failText = "Success.  Free unlimited plays until 29th Septemember!";
			pass = true;
		}
		else
		{
			failText = "Failed.  Invalid key.";
			pass = false;
		}



		RedeemHolder.SetActive(false);
		FinishHolder.SetActive(true);

		FinishMessageText.text = failText;

		if (pass)
		{
            // store fact that this dude has a unlimited game for now
            ObscuredPrefs.SetInt("UnlimitedPlays", expiryDate);
        }
    }
}
