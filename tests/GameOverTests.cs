/*
 * Builds scene 2 after a finished run and checks the score screen, its Replay and Menu buttons,
 * Escape, and a replay into a core level after both a loss and a win. Build gives Player.LoadScene
 * a loader that does nothing, so a button's load changes only Application.loadedLevel.
 * Game.Load(4) puts the real loader back, so the replays in the last test build real scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests
{
	// Scene 2 after a run of 500 feet and 12 coins, one frame played.
	static void Build(bool plain = false)
	{
		Game.Fresh();
		StatHolderScript.gameOn = true;
		StatHolderScript.totalFeet = 500;
		StatHolderScript.totalCoins = 12;
		Player.LoadScene = n => { };
		Application.loadedLevel = 2;
		Scenes.GameOver(plain);
		Player.Step();
	}

	[Fact]
	public void TheScreenShowsTheScoreAndMenuDropsTheStatHolder()
	{
		Build();
		// 6000 is the total expected for 500 feet and 12 coins.
		foreach (string shown in new[] { "500", "12", "6000", "Feet Fallen:", "Coins Collected:", "Total Score:", "Your name:" })
			Assert.Contains(shown, GUI.drawn);
		// The run's totals are cleared once the screen has them.
		Assert.Equal(0, StatHolderScript.totalFeet + StatHolderScript.totalCoins);
		GameObject holder = GameObject.Find("StatHolder");
		Screens.Click(300, 420);
		Assert.True(holder == null);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void ReplayAndMenuAnswerAClickAndEscapeQuits(bool plain)
	{
		Build(plain);
		Assert.Contains("6000", GUI.drawn);
		FallingMonkey.level = 4;
		StatHolderScript.totalFeet = 7;
		Screens.Hold(KeyCode.Escape, 1);
		Assert.True(Application.quitRequested);
		// Replay goes to scene 1; with the plain build the level and feet go back to 1 and 0,
		// otherwise they keep the 4 and 7 set above.
		Screens.Click(100, 420);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(plain ? (1, 0) : (4, 7), (FallingMonkey.level, StatHolderScript.totalFeet));
		Assert.False(StatHolderScript.gameOn); // the next load of scene 1 is a new game
		Build(plain);
		Screens.Click(300, 420);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(StatHolderScript.gameOn);
		Assert.Empty(Player.errors);
	}

	// A core level loaded from a replayed game, played until it would have failed.
	static void PlayTheCoreLevel()
	{
		Screens.Click(100, 420);
		Assert.Equal(1, Application.loadedLevel);
		Player.Step();
		// Goes from scene 1 straight to scene 4, the core level.
		Application.LoadLevel(4);
		Player.Step();
		Vector3 turn = Core.Cliff.transform.eulerAngles;
		// Forty frames of left arrow must turn the cliff more than 10 degrees.
		Screens.Hold(KeyCode.LeftArrow, 40);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Contains("face01", GUI.drawn);
		Assert.Equal(4, GUI.drawn.Count(d => d == "lifeShroom"));
		Assert.Equal((3, false), (DevilLivesScript.numberOfLives, CoreDevilScript.dying));
		Assert.True(Vector3.Distance(turn, Core.Cliff.transform.eulerAngles) > 10);
	}

	[Fact]
	public void ReplayAfterAGameOverOrAWinPlaysANewCoreLevel()
	{
		Game.Load(4);
		StatHolderScript.numberOfLives = 1;
		Player.Step();
		// Three rock hits with one life left lead to scene 2 within 28 frames.
		Core.Hit("Rock");
		Core.Hit("Rock");
		Core.Hit("Rock");
		Player.Step(28);
		Assert.Equal(2, Application.loadedLevel);
		PlayTheCoreLevel();
		// With the devil out of lives, 910 frames lead to scene 5.
		DevilLivesScript.numberOfLives = 0;
		Player.Step(910);
		Assert.Equal(5, Application.loadedLevel);
		PlayTheCoreLevel();
		Assert.Empty(Player.errors);
	}
}
