/*
 * Lets the player pick a language from flags for every language except the current one. Start
 * copies allLanguages into the static list languages, removes the stored CurrentLanguage, and sets
 * the flag textures in that order, so flag i stands for languages[i]. ChoseLanguage stores the
 * picked name, rebuilds the list, then updates translations, the main flag and the window.
 */
using UnityEngine;
using System.Collections;

public class LanguagePanel : MonoBehaviour 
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
	
	public GameObject[] flags;
	
	/// <summary>
	/// This order sets the order of the flags.
	/// </summary>
	private static System.Collections.ArrayList allLanguages = new System.Collections.ArrayList (new string[] {"English","French", "German", "Italian", "Japanese", "Polish", "Portuguese", "Russian", "Spanish", "Dutch", "Turkish", "Korean", "Romanian"});
	
	/// <summary>
	/// Static, so it is shared by every instance; Start clears and refills it.
	/// </summary>
	private static ArrayList languages = new ArrayList(new string[] {});

	void Start()
	{
		string originalLang = PlayerPrefs.GetString("CurrentLanguage");

		languages.Clear ();
		
		foreach(string l in allLanguages)
		{
			languages.Add (l);
		}
		
		// A stored name not in the list removes nothing, leaving all 13, so flags needs 13
		// entries.
		languages.Remove (originalLang);

		foreach(string l in languages)
		{
			UpdateDisplay();
		}
	}

	private void UpdateDisplay()
	{
		for(int i = 0; i < languages.Count; i++)
		{
			flags[i].GetComponent<GUITexture>().texture = GetTextureFromName(languages[i].ToString());
		}
	}

	/// <summary>
	/// An unknown name returns null, which leaves that flag without a texture.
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

	public void ChoseLanguage (int _flagNum)
	{
		// -1 stores nothing and only refreshes and closes the window.
		if(_flagNum != -1)
		{
			// With English current the list starts at French, so flag 0 selects French.
			PlayerPrefs.SetString("CurrentLanguage", languages[_flagNum].ToString());
		}
		
		// Start rebuilds the list without the language now current, then redraws the flags.
		Start();
		
		Languages.instance.UpdateLanguage();
		
		GameObject.Find("MainLanguageFlag").GetComponent<LanguageSelector>().RefreshLanguages();
		
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, 
		                         string.Empty, 
		                         "Back",
		                         string.Empty);
	}
}
