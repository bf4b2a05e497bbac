using UnityEngine;

public static partial class Scenes
{
	// Scene 2.
	public static void GameOver()
	{
	}
}
