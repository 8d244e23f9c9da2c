// Stand-in for CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt/ObscuredString keep
// their value XOR-encoded in memory and convert implicitly to and from the plain types; ObscuredPrefs stores
// values encoded, under encoded keys, through UnityEngine.PlayerPrefs (apart from plain PlayerPrefs keys).
using System;
using System.Text;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	static class Crypto
	{
		static readonly Random random = new Random();

		// A fresh non-zero key; a default (all-zero) value has key 0 and so decodes to 0 / null.
		internal static int NewKey()
		{
			lock (random)
				return random.Next(1, int.MaxValue);
		}
	}

	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		int cryptoKey;
		int hiddenValue;

		ObscuredInt(int value)
		{
			cryptoKey = Crypto.NewKey();
			hiddenValue = value ^ cryptoKey;
		}

		int Decrypt() { return hiddenValue ^ cryptoKey; }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.Decrypt(); }

		public bool Equals(ObscuredInt other) { return Decrypt() == other.Decrypt(); }
		public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
		public override int GetHashCode() { return Decrypt().GetHashCode(); }
		public override string ToString() { return Decrypt().ToString(); }
	}

	public sealed class ObscuredString : IEquatable<ObscuredString>
	{
		readonly char cryptoKey;
		readonly char[] hiddenValue;

		ObscuredString(string value)
		{
			cryptoKey = (char)(Crypto.NewKey() % 0xFFFF + 1);
			hiddenValue = value.ToCharArray();
			for (int i = 0; i < hiddenValue.Length; i++)
				hiddenValue[i] ^= cryptoKey;
		}

		string Decrypt()
		{
			var chars = (char[])hiddenValue.Clone();
			for (int i = 0; i < chars.Length; i++)
				chars[i] ^= cryptoKey;
			return new string(chars);
		}

		public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
		public static implicit operator string(ObscuredString value) { return value == null ? null : value.Decrypt(); }

		public bool Equals(ObscuredString other) { return other != null && Decrypt() == other.Decrypt(); }
		public override bool Equals(object obj) { return Equals(obj as ObscuredString); }
		public override int GetHashCode() { return Decrypt().GetHashCode(); }
		public override string ToString() { return Decrypt(); }
	}

	public static class ObscuredPrefs
	{
		const string CryptoKey = "ObscuredPrefs stand-in";

		static string Encode(string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] ^= (byte)CryptoKey[i % CryptoKey.Length];
			return Convert.ToBase64String(bytes);
		}

		static string Decode(string text)
		{
			byte[] bytes;
			try {
				bytes = Convert.FromBase64String(text);
			} catch (FormatException) {
				return null;
			}
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] ^= (byte)CryptoKey[i % CryptoKey.Length];
			return Encoding.UTF8.GetString(bytes);
		}

		// Each value is stored as its type letter, ':' and its text, encoded, under the encoded key.
		static void Set(string key, char type, string value)
		{
			UnityEngine.PlayerPrefs.SetString(Encode(key), Encode(type + ":" + value));
		}

		// The stored text of a value of this type, or null when there is none (or it is of another type).
		static string Get(string key, char type)
		{
			string stored = Encode(key);
			if (!UnityEngine.PlayerPrefs.HasKey(stored))
				return null;
			string value = Decode(UnityEngine.PlayerPrefs.GetString(stored));
			if (value == null || value.Length < 2 || value[0] != type || value[1] != ':')
				return null;
			return value.Substring(2);
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(Get(key, 'i'), out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { Set(key, 's', value); }

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, 's') ?? defaultValue;
		}

		public static void SetBool(string key, bool value) { Set(key, 'b', value ? "1" : "0"); }

		public static bool GetBool(string key, bool defaultValue = false)
		{
			string value = Get(key, 'b');
			return value == null ? defaultValue : value == "1";
		}
	}
}
