using UnityEngine;
using Xunit;

public class GameOverTests
{
	// Scene 2 after a run of 500 feet and 12 coins, one frame played.
	static void Build(bool plain = false)
	{
		Game.Fresh();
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
		foreach (string shown in new[] { "500", "12", "6000", "Feet Fallen:", "Coins Collected:", "Total Score:", "Your name:" })
			Assert.Contains(shown, GUI.drawn);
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
		Screens.Click(100, 420);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(plain ? (1, 0) : (4, 7), (FallingMonkey.level, StatHolderScript.totalFeet));
		Build(plain);
		Screens.Click(300, 420);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}
}
