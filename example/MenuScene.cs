using UnityEngine;

public static partial class Scenes
{
	// Scene 0.
	public static void Menu()
	{
	}
}
