using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Each test starts from a fresh engine and fresh script statics (as a new run of the game has),
// with Random seeded so that a run repeats.
public static class Game
{
	// The statics' initial values, read once (reading runs the type initializers, which the
	// runtime will not run a second time).
	static List<(FieldInfo field, object value)> initial;

	public static void Fresh()
	{
		Player.Reset();
		initial ??= typeof(FallingMonkey).Assembly.GetTypes()
			.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(field => !field.IsLiteral && !field.IsInitOnly && !field.DeclaringType.ContainsGenericParameters)
			.Select(field => (field, field.GetValue(null))).ToList();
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
