using UnityEngine;

public static partial class Scenes
{
	// Scene 4.
	public static void Core()
	{
	}
}
