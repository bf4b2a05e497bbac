/*
 * Plays win scene 5 after a 3000-foot, 20-coin run. The tests check the stats reset, the timed
 * earth destruction, the camera turning to the monkey and the score display. They also cover the
 * Replay, Menu and Escape controls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WinTests
{
	// Scene 5 after a run of 3000 feet and 20 coins, one frame played.
	static EarthDestructionScript Build()
	{
		Game.Fresh();
		StatHolderScript.totalFeet = 3000;
		StatHolderScript.totalCoins = 20;
		StatHolderScript.theLevel = 7;
		StatHolderScript.theLife = 50;
		Player.LoadScene = n => { };
		Application.loadedLevel = 5;
		Scenes.Win();
		Player.Step();
		return GameObject.Find("EarthDestruction").GetComponent<EarthDestructionScript>();
	}

	static int Count(string name) => Player.Objects.Count(o => o.name == name);

	[Fact]
	public void TheEarthBlowsUpTheMonkeyAppearsAndReplayStartsAgain()
	{
		EarthDestructionScript win = Build();
		GameObject earth = win.theEarth, cracks = win.theCracks, replay = win.replay;
		// The first frame clears the run's stats and puts the level back to 1.
		Assert.Equal((0, 0, 1, 0), (StatHolderScript.totalFeet, StatHolderScript.totalCoins, StatHolderScript.theLevel, StatHolderScript.theLife));
		Assert.False(replay.renderer.enabled);
		Player.Step(90);
		// After 91 frames the cracks have grown to 1.01 and the mini booms' sound has played.
		Assert.Equal(new Vector3(1.01f, 1.01f, 1.01f), cracks.transform.localScale);
		Assert.Equal(new[] { win.theMiniBooms }, AudioSource.played);
		Player.Step(29);
		// After 120 frames there are one RingBlast and five MiniBooms, and no PingDong yet.
		Assert.Equal((1, 5, 0), (Count("RingBlast"), Count("MiniBoom"), Count("PingDong")));
		Player.Step(60);
		Assert.True(earth == null && cracks == null);
		Assert.Equal(1, Count("Boom"));
		Assert.Equal(new Vector3(0, 0, -92), win.pingDong.transform.position);
		Assert.Equal(win.pingDong, Camera.main.GetComponent<FaceThePoint>().anObject);
		Camera.main.transform.position = new Vector3(0, 8, -100);
		Player.Step();
		// From (0,8,-100) toward PingDong at (0,0,-92), the direction is (0,-8,8), which
		// normalizes to (0,-1,1)/√2.
		Assert.True(Vector3.Distance(new Vector3(0, -1, 1).normalized, Camera.main.transform.forward) < 1e-4f);
		Camera.main.transform.position = new Vector3(0, 0, -100);
		Player.Step(58);
		// The score, 3000 times 20 = 60000, is missing on frame 239 and appears on frame 240.
		Assert.DoesNotContain("60000", GUI.drawn);
		Player.Step();
		foreach (string shown in new[] { "3000", "20", "60000", "Feet Fallen:", "Your name:" })
			Assert.Contains(shown, GUI.drawn);
		Player.Step(65);
		// Replay is still hidden at frame 305 and shown with Menu by 315.
		Assert.False(replay.renderer.enabled);
		Player.Step(10);
		Assert.True(replay.renderer.enabled && win.menu.renderer.enabled);
		Screens.Click(100, 420);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheEarthShakesAndMenuDropsTheStatHolderAndEscapeQuits()
	{
		EarthDestructionScript win = Build();
		// Over 20 frames the earth's tilt stays within 0 to 5 degrees and takes more than three
		// values.
		var tilts = Enumerable.Range(0, 20).Select(i => { Player.Step(); return win.theEarth.transform.eulerAngles.z; }).ToList();
		Assert.All(tilts, z => Assert.InRange(z, 0, 5));
		Assert.True(tilts.Distinct().Count() > 3);
		GameObject holder = GameObject.Find("StatHolder");
		Screens.Hold(KeyCode.Escape, 1);
		Assert.True(Application.quitRequested);
		// Escape requests a quit; the Menu button destroys the StatHolder and loads level 0.
		Screens.Click(300, 420);
		Assert.True(holder == null);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}
}
