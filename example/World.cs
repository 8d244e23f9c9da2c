using System;
using UnityEngine;

/// <summary>The world objects of the match scene (LOBBY) that the jobs use, one of each.</summary>
public static partial class Scenes {

	/// <summary>Called by the match scene's builder after the player and the HUD are made.</summary>
	public static void BuildWorld () {
	}
}
