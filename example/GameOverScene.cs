using UnityEngine;

public static partial class Scenes
{
	// Scene 2: the stats, the name field and four buttons in a row at the bottom. GameOverScreen
	// is the plainer game-over script (same labels, no name or sharing, stats read live): the two
	// draw over each other, so a scene holds one of them; plain builds it in Welvavel's place.
	public static void GameOver(bool plain = false)
	{
		StatHolder();
		MainCamera(new Vector3(0, 0, -10));
		Buttons(-10);
		var screen = Make("GameOverScreen", Vector3.zero);
		if (plain) { Add<GameOverScreen>(screen); return; }
		screen.AddComponent<GUIText>();
		var over = Add<GameOverScreenWelvavel>(screen);
		ScoreUrls(ref over.addScoreUrl, ref over.highscoreUrl);
	}

	// Replay, Menu, Share and Tweet in a row 6 units ahead of a camera at z, y −1.8.
	static GameObject[] Buttons(float z)
	{
		string[] tags = { "ReplayButton", "MenuButton", "ShareButton", "TweetShare" };
		var made = new GameObject[4];
		for (int i = 0; i < 4; i++) made[i] = Clickable(tags[i], new Vector3(2 * i - 3, -1.8f, z + 6));
		return made;
	}

	// The score pages of the scripts' defaults, on the score server's address.
	static void ScoreUrls(ref string add, ref string list)
	{
		add = scoreAddress + add.Substring(add.LastIndexOf('/') + 1);
		list = scoreAddress + list.Substring(list.LastIndexOf('/') + 1);
	}
}
