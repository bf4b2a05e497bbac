using UnityEngine;

public static partial class Scenes
{
	// Scene 0: the camera looks along +z at the buttons (z 0, 100 pixels a unit), the monkey bobs
	// above them; the options script plays its sound and mutes the music holder.
	public static void Menu()
	{
		StatHolder();
		MainCamera(new Vector3(0, 0, -10));
		Clickable("PlayButton", new Vector3(0, -1.5f, 0));
		GameObject credits = Clickable("CreditsButton", new Vector3(-2.5f, -1.5f, 0));
		Clickable("OptionsButton", new Vector3(2.5f, -1.5f, 0));
		var music = Make("MusicHolder", Vector3.zero);
		music.AddComponent<AudioSource>();
		var options = Make("MenuOptions", Vector3.zero);
		options.AddComponent<AudioSource>();
		Add<FloatingMonkeyOptions>(options).musicholder = music;
		Add<FloatingMenuMonkey>(Make("FloatingMenuMonkey", new Vector3(0, 2, 0))).creditsbutton = credits;
	}

	// The StatHolder that the menu makes and every scene after keeps; made when it is not there
	// (a scene loaded on its own).
	static void StatHolder()
	{
		if (GameObject.Find("StatHolder") == null) Add<StatHolderScript>(Make("StatHolder", Vector3.zero));
	}

	// A button object that the scripts' rays find by its tag: a collider of radius 0.5.
	static GameObject Clickable(string tag, Vector3 position)
	{
		var button = Make(tag, position, null, tag);
		button.AddComponent<SphereCollider>();
		return button;
	}
}
