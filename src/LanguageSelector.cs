/*
 * Shows the flag of the stored language and translates the main menu labels. Start sets
 * CurrentLanguage to English when it is empty and then refreshes; LanguagePanel.ChoseLanguage
 * calls RefreshLanguages after a pick.
 */
using UnityEngine;

public class LanguageSelector : MonoBehaviour 
{
	public Texture2D EnglishFlag;
	public Texture2D FrenchFlag;
	public Texture2D GermanFlag;
	public Texture2D ItalianFlag;
	public Texture2D JapaneseFlag;
	public Texture2D PolishFlag;
	public Texture2D PortugueseFlag;
	public Texture2D RussianFlag;
	public Texture2D SpanishFlag;
	public Texture2D DutchFlag;
	public Texture2D TurkishFlag;
	public Texture2D KoreanFlag;
	public Texture2D RomanianFlag;

	public void RefreshLanguages()
	{
		// A name that is not mapped gives a null texture.
		GetComponent<GUITexture>().texture = GetTextureFromName(PlayerPrefs.GetString("CurrentLanguage"));
		
		// Each label is set only if it exists, so scenes without some of these labels still
		// refresh.
		if(GameObject.Find("StartText") != null)
		{
			GameObject.Find("StartText").GetComponent<GUIText>().text = Languages.instance.Translate("Start Game");
		}

		if(GameObject.Find("SettingsText") != null)
		{
			GameObject.Find("SettingsText").GetComponent<GUIText>().text = Languages.instance.Translate("Settings");
		}

		if(GameObject.Find("ExitText") != null)
		{
			GameObject.Find("ExitText").GetComponent<GUIText>().text = Languages.instance.Translate("Exit Game");
		}

		if(GameObject.Find("BuyText") != null)
		{
			GameObject.Find("BuyText").GetComponent<GUIText>().text = Languages.instance.Translate("Buy");
		}
	}

	/// <summary>
	/// Same name-to-texture mapping as in LanguagePanel; an unknown name returns null.
	/// </summary>
	private Texture2D GetTextureFromName(string currLang)
	{
		if (currLang == "English")
		{
			return EnglishFlag;
		}
		else if (currLang == "French")
		{
			return FrenchFlag;
		}
		else if (currLang == "German")
		{
			return GermanFlag;
		}
		else if (currLang == "Italian")
		{
			return ItalianFlag;
		}
		else if (currLang == "Japanese")
		{
			return JapaneseFlag;
		}
		else if (currLang == "Polish")
		{
			return PolishFlag;
		}
		else if (currLang == "Portuguese")
		{
			return PortugueseFlag;
		}
		else if (currLang == "Russian")
		{
			return RussianFlag;
		}
		else if (currLang == "Spanish")
		{
			return SpanishFlag;
		}
		else if (currLang == "Dutch")
		{
			return DutchFlag;
		}
		else if (currLang == "Turkish")
		{
			return TurkishFlag;
		}
		else if (currLang == "Korean")
		{
			return KoreanFlag;
		}
		else if (currLang == "Romanian")
		{
			return RomanianFlag;
		}
		
		return null;
	}

	void Start()
	{
		// PlayerPrefs returns an empty string for a missing key, so this sets the default before
		// RefreshLanguages reads it.
		if(PlayerPrefs.GetString("CurrentLanguage") == string.Empty)
		{
			PlayerPrefs.SetString("CurrentLanguage", "English");
		}

		RefreshLanguages();
	}
}
