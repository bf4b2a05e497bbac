using System;
using System.Reflection;
using UnityEngine;

// The scenes as the engine would load them, one builder each (index = Application.LoadLevel's
// n), and the small helpers that they share. Art and sound are blank placeholders named after
// the field they fill.
public static partial class Scenes
{
	// Where the score server listens; the host sets it before the first load.
	public static string scoreAddress = "http://127.0.0.1:8080/scores/";

	public static void Load(int level)
	{
		switch (level)
		{
			case 0: Menu(); break;
			case 1: Falling(); break;
			case 2: GameOver(); break;
			case 3: Transition(); break;
			case 4: Core(); break;
			case 5: Win(); break;
		}
	}

	// An object in the scene at a position, under a parent when one is given.
	public static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = position;
		if (parent != null) made.transform.parent = parent;
		return made;
	}

	// A behaviour on an object, its empty art, sound and style fields filled with placeholders.
	public static T Add<T>(GameObject on) where T : Component
	{
		T added = on.AddComponent<T>();
		if (added is MonoBehaviour) foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.GetValue(added) != null) continue;
			if (field.FieldType == typeof(Texture2D) || field.FieldType == typeof(Texture))
				field.SetValue(added, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(added, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GUIStyle))
				field.SetValue(added, new GUIStyle());
		}
		return added;
	}

	// A template that Instantiate copies: an object with that behaviour, out of the scene.
	public static T Prefab<T>(string name) where T : Component
	{
		var made = new GameObject(name);
		T added = Add<T>(made);
		Player.Prefab(made);
		return added;
	}

	// A blank effect or piece of art that Instantiate copies.
	public static GameObject Effect(string name) => Player.Prefab(new GameObject(name));

	// The main camera at a position, under a parent when one is given.
	public static Camera MainCamera(Vector3 position, Transform parent = null) =>
		Make("Main Camera", position, parent, "MainCamera").AddComponent<Camera>();
}
