using System.Reflection;
using UnityEngine;

// Each test starts from a fresh engine and fresh script statics (as a new run of the game has),
// with Random seeded so that a run repeats.
public static class Game
{
	public static void Fresh()
	{
		Player.Reset();
		foreach (var type in typeof(FallingMonkey).Assembly.GetTypes())
		{
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
			type.TypeInitializer?.Invoke(null, null);
		}
		Random.seed = 1;
		Player.LoadScene = Scenes.Load;
	}

	// Loads a scene the way the engine does, from its builder.
	public static void Load(int level)
	{
		Fresh();
		Application.loadedLevel = level;
		Scenes.Load(level);
	}
}
