using UnityEngine;

public static partial class Scenes
{
	// Scene 5: the earth ahead of the camera cracks and blows up; the monkey appears 8 units in
	// front of the camera, which turns to it; the buttons are shown once the banner has slid.
	public static void Win()
	{
		StatHolder();
		Camera camera = MainCamera(new Vector3(0, 0, -100));
		Add<FaceThePoint>(camera.gameObject).x90 = false;
		GameObject[] buttons = Buttons(-100);
		foreach (GameObject button in buttons) button.AddComponent<Renderer>();
		var end = Make("EarthDestruction", Vector3.zero);
		end.AddComponent<AudioSource>();
		end.AddComponent<GUIText>();
		var win = Add<EarthDestructionScript>(end);
		win.theEarth = Make("Earth", Vector3.zero);
		win.theCracks = Make("Cracks", Vector3.zero);
		win.ringPlaceHolder = Make("RingPlaceHolder", Vector3.zero);
		win.boom = Effect("Boom");
		win.miniBoom = Effect("MiniBoom");
		win.ringBlast = Effect("RingBlast");
		win.pingDong = Effect("PingDong");
		win.replay = buttons[0];
		win.menu = buttons[1];
		win.facebookbutton = buttons[2];
		win.tweetbutton = buttons[3];
		ScoreUrls(ref win.addScoreUrl, ref win.highscoreUrl);
	}
}
