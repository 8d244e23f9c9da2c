// Stand-in for CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt/ObscuredString hold the
// plain value and convert implicitly to and from the plain types; ObscuredPrefs stores values through
// UnityEngine.PlayerPrefs under the plain key (a bool as the int 1 or 0).
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int value;

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { value = value }; }
		public static implicit operator int(ObscuredInt value) { return value.value; }

		public override string ToString() { return value.ToString(); }
	}

	public sealed class ObscuredString
	{
		string value;

		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString { value = value }; }
		public static implicit operator string(ObscuredString value) { return value == null ? null : value.value; }
	}

	public static class ObscuredPrefs
	{
		public static void SetInt(string key, int value) { UnityEngine.PlayerPrefs.SetInt(key, value); }

		public static int GetInt(string key) { return UnityEngine.PlayerPrefs.GetInt(key); }

		public static void SetString(string key, string value) { UnityEngine.PlayerPrefs.SetString(key, value); }

		public static string GetString(string key) { return UnityEngine.PlayerPrefs.GetString(key); }

		public static void SetBool(string key, bool value) { UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0); }

		public static bool GetBool(string key) { return UnityEngine.PlayerPrefs.GetInt(key) == 1; }
	}
}
