/*
 * Checks the runner's side of the core level: what each tagged hit does to the HUD face, the lives
 * and the coins. It also checks how a lost life comes back, how losing the last one ends the game,
 * and how the Escape quit box works. Core.Hit puts a tagged body on the runner and steps twice,
 * and GUI.drawn then holds what the HUD drew.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CorePlayerTests
{
	[Fact]
	public void HitsAndPickupsByTagChangeTheHudAndALostLifeComesBackWithAPoof()
	{
		Game.Load(4);
		Player.Step();
		TubeCliffRockHandler.rockMissCounter = 2;
		Core.Hit("Rock");
		Assert.Equal(0, TubeCliffRockHandler.rockMissCounter);
		Assert.Contains("face04", GUI.drawn);
		Assert.Single(AudioSource.played, c => c.name.StartsWith("ouch"));
		Core.Hit("Banana");
		Core.Hit("Coin");
		Assert.Contains("face02", GUI.drawn);
		Assert.Equal("1", GUI.drawn[4]);
		Core.Hit("FireBall");
		Assert.Contains("face05", GUI.drawn);
		Core.Hit("SmallFireball");
		Assert.Contains("face07", GUI.drawn);
		Core.Hit("Lifeobject");
		Assert.Contains("face02", GUI.drawn);
		Assert.Equal(4, GUI.drawn.Count(d => d == "lifeShroom"));
		// Two bone snakes in a row leave the face at face02, but one more after 30 steps gives
		// face03, and getOff plays twice over the three hits.
		Core.Hit("BoneSnake");
		Core.Hit("BoneSnake");
		Assert.Contains("face02", GUI.drawn);
		Player.Step(30);
		Core.Hit("BoneSnake");
		Assert.Contains("face03", GUI.drawn);
		Assert.Equal(2, AudioSource.played.Count(c => c.name == "getOff"));

		// Two rocks cost one of the four lives. The runner shrinks to 0.001 beside a skeleton, and
		// 170 steps later a poof and the zhoom bring it back at full size.
		Core.Hit("Rock");
		Core.Hit("Rock");
		Assert.Equal(3, StatHolderScript.numberOfLives);
		Assert.Equal(1, Core.Count("PingSkeleton"));
		Assert.Equal(0.001f, Core.Runner.transform.localScale.x);
		Player.Step(170);
		Assert.Equal(1, Core.Count("Poof"));
		Assert.Contains(AudioSource.played, c => c.name == "zhoom");
		Assert.Equal(Vector3.one, Core.Runner.transform.localScale);
		Assert.Equal(3, GUI.drawn.Count(d => d == "lifeShroom"));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void LosingTheLastLifeGrowsTheSkullAndLoadsGameOverWithTheStatsSaved()
	{
		Game.Load(4);
		StatHolderScript.numberOfLives = 1;
		StatHolderScript.totalCoins = 7;
		Player.Step();
		Core.Hit("Coin");
		// With one life, three rocks end it. The skull grows for 27 steps and level 2 loads on the
		// next step, with this run's coin saved for a total of 8.
		Core.Hit("Rock");
		Core.Hit("Rock");
		Core.Hit("Rock");
		GameObject skull = GameObject.Find("DeathSkull");
		Player.Step(27);
		Assert.True(skull.renderer.enabled);
		Assert.InRange(skull.transform.localScale.x, 10, 20);
		Assert.Equal(4, Application.loadedLevel);
		Player.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal((0, 8), (StatHolderScript.numberOfLives, StatHolderScript.totalCoins));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void EscapeOpensTheQuitBoxAndStopsTimeNoResumesYesQuits()
	{
		Game.Load(4);
		Input.held.Add(KeyCode.Escape);
		Player.Step();
		Input.held.Clear();
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Yes", GUI.drawn);
		float z = Core.Cliff.transform.eulerAngles.z;
		Input.held.Add(KeyCode.RightArrow);
		Player.Step(5);
		Assert.Equal(z, Core.Cliff.transform.eulerAngles.z);
		// The click at (475, 245) lands on No and resumes the game; the click at (325, 245) lands
		// on Yes and quits.
		GUI.click = new Vector2(475, 245);
		Player.Step();
		Assert.Equal(1, Time.timeScale);
		Player.Step();
		Assert.DoesNotContain("Yes", GUI.drawn);
		Input.held.Add(KeyCode.Escape);
		Player.Step();
		GUI.click = new Vector2(325, 245);
		Player.Step();
		Assert.True(Application.quitRequested);
		Assert.Empty(Player.errors);
	}
}
