using UnityEngine;

public static partial class Scenes
{
	// Scene 5.
	public static void Win()
	{
	}
}
