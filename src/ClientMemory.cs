/*
 * Keeps named string, int and float values in three static dictionaries that act as an in-memory
 * layer over PlayerPrefs. Set writes only to memory. A Get call returns the cached value, or on a
 * miss reads PlayerPrefs and caches the result. Update calls SyncStorage about 10 seconds after
 * Start and then every 60 seconds, copying every cached entry back to PlayerPrefs. Each type has
 * its own dictionary, so one name can hold a string, an int and a float at the same time.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClientMemory : MonoBehaviour {

	private float nextSyncTime = 0f;

	/// <summary>
	/// Static, so every instance and every caller shares one cache, and it outlives any single
	/// ClientMemory component.
	/// </summary>
	public static Dictionary<string, string> stringVariables = new Dictionary<string, string>();
	public static Dictionary<string, int> intVariables = new Dictionary<string, int>();
	public static Dictionary<string, float> floatVariables = new Dictionary<string, float>();

	void Start(){

		// Sets the first sync for 10 seconds after Start; Update then spaces later syncs 60
		// seconds apart.
		nextSyncTime = Time.time + 10f;

	}

	/// <summary>
	/// Adds or overwrites the value in memory only; PlayerPrefs sees it at the next SyncStorage.
	/// </summary>
	public static void Set(string _variableName, string _value){

		if (ClientMemory.stringVariables.ContainsKey (_variableName)) {
			ClientMemory.stringVariables[_variableName] = _value;
		} else {
			ClientMemory.stringVariables.Add(_variableName, _value);
		}

	}

	public static void Set(string _variableName, int _value){

		if (ClientMemory.intVariables.ContainsKey (_variableName)) {
			ClientMemory.intVariables[_variableName] = _value;
		} else {
			ClientMemory.intVariables.Add(_variableName, _value);
		}
		
	}

	public static void Set(string _variableName, float _value){
		
		if (ClientMemory.floatVariables.ContainsKey (_variableName)) {
			ClientMemory.floatVariables[_variableName] = _value;
		} else {
			ClientMemory.floatVariables.Add(_variableName, _value);
		}
		
	}

	/// <summary>
	/// On a miss, the PlayerPrefs value is cached even when the key was never stored there, so
	/// PlayerPrefs' default is returned and later written back by SyncStorage.
	/// </summary>
	public static string GetString(string _variableName){

		string _variableValue;

		if (ClientMemory.stringVariables.TryGetValue (_variableName, out _variableValue)) {
 			return _variableValue;
		} else {
			_variableValue = PlayerPrefs.GetString(_variableName);
			ClientMemory.stringVariables.Add (_variableName, _variableValue);
			return _variableValue;
		}

	}

	/// <summary>
	/// Same as GetString; a key absent from PlayerPrefs yields 0, and that 0 is cached.
	/// </summary>
	public static int GetInt(string _variableName){

		int _variableValue;

		if (ClientMemory.intVariables.TryGetValue (_variableName, out _variableValue)) {
			return _variableValue;
		} else {
			_variableValue = PlayerPrefs.GetInt(_variableName);
			ClientMemory.intVariables.Add (_variableName, _variableValue);
			return _variableValue;
		}
		
	}

	public static float GetFloat(string _variableName){

		float _variableValue;

		if (ClientMemory.floatVariables.TryGetValue (_variableName, out _variableValue)) {
			return _variableValue;
		} else {
			_variableValue = PlayerPrefs.GetFloat(_variableName);
			ClientMemory.floatVariables.Add (_variableName, _variableValue);
			return _variableValue;
		}
		
	}

	void Update(){
		if(Time.time > nextSyncTime){

			SyncStorage();
			//Reset the timer
			nextSyncTime = Time.time + 60f;

		}
	}

	/// <summary>
	/// Writes every cached entry, including ones that were only read, so read-only keys are created
	/// in PlayerPrefs too; it can also be called directly to flush immediately.
	/// </summary>
	public static void SyncStorage(){

		#region save strings

		foreach (KeyValuePair<string, string> _value in ClientMemory.stringVariables)
		{
			PlayerPrefs.SetString(_value.Key, _value.Value);
		}

		#endregion

		#region save ints

		foreach (KeyValuePair<string, int> _value in ClientMemory.intVariables)
		{
			PlayerPrefs.SetInt(_value.Key, _value.Value);
		}

		#endregion

		#region save floats

		foreach (KeyValuePair<string, float> _value in ClientMemory.floatVariables)
		{
			PlayerPrefs.SetFloat(_value.Key, _value.Value);
		}

		#endregion

	}

}
