using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Each test starts from a fresh engine and fresh script statics (as a new run of the game has),
// with Random seeded so that a run repeats.
public static class Game
{
	// The statics as the scripts start them, read before any test runs a script (the runtime
	// does not run a type's initializer again, so they are put back from here).
	static readonly List<(FieldInfo field, object value)> initial = typeof(FallingMonkey).Assembly.GetTypes()
		.Where(type => !type.ContainsGenericParameters)
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(field => !field.IsLiteral && !field.IsInitOnly)
		.Select(field => (field, field.GetValue(null))).ToList();

	public static void Fresh()
	{
		Player.Reset();
		foreach (var (field, value) in initial) field.SetValue(null, value);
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
