using UnityEngine;

public static partial class Scenes
{
	// Scene 1.
	public static void Falling()
	{
	}
}
