using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Translates the game's English texts into the language stored under PlayerPrefs
/// "CurrentLanguage". The table is Resources/Languages.txt: a header line naming the languages,
/// then one line per text, columns separated by tabs, English first. Text that is not in the
/// table, or has no entry for the language, comes back unchanged.
/// </summary>
public class Languages {
	private static Languages _instance;

	/// <summary>
	/// Made and loaded on first use, so every scene can translate without a scene object.
	/// </summary>
	public static Languages instance {
		get {
			if (_instance == null) {
				_instance = new Languages();
				_instance.UpdateLanguage();
			}
			return _instance;
		}
	}

	private Dictionary<string, string> translations = new Dictionary<string, string>();

	private string currentLanguage = string.Empty;

	/// <summary>
	/// Reloads the table for the language now stored in PlayerPrefs. Called after the player
	/// chooses another language.
	/// </summary>
	public void UpdateLanguage() {
		translations.Clear();
		currentLanguage = PlayerPrefs.GetString("CurrentLanguage");

		TextAsset table = Resources.Load("Languages") as TextAsset;
		if (table == null) {
			Debug.Log("Languages: Resources/Languages not found, texts stay in English.");
			return;
		}

		string[] lines = table.text.Replace("\r", string.Empty).Split('\n');

		// Column 0 is English, the text callers pass in; a language not in the header keeps
		// column 0, so everything comes back unchanged.
		int column = 0;
		string[] header = lines[0].Split('\t');
		for (int i = 1; i < header.Length; i++) {
			if (header[i] == currentLanguage) {
				column = i;
			}
		}

		if (column == 0) {
			return;
		}

		for (int i = 1; i < lines.Length; i++) {
			string[] cells = lines[i].Split('\t');
			if (cells.Length > column && cells[0] != string.Empty && cells[column] != string.Empty) {
				translations[cells[0]] = cells[column];
			}
		}
	}

	public string Translate(string text) {
		string translated;
		if (text != null && translations.TryGetValue(text, out translated)) {
			return translated;
		}
		return text;
	}
}
