// Stand-in for the PlayerPrefsX helper: a bool is stored through UnityEngine.PlayerPrefs as the int 1 or 0.
public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value)
	{
		UnityEngine.PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static bool GetBool(string name)
	{
		return UnityEngine.PlayerPrefs.GetInt(name) == 1;
	}
}
