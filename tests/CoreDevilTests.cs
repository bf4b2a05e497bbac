/*
 * Drives the core level's devil fight: its opening move, three fireball throws and fist pound, a
 * stun when hit, and its death sequence through to the next level. It also covers the rock
 * markers, whose third miss in a row costs the devil a life. Game.Load(4) starts each test afresh
 * and Player.Step runs frames. The static counters on TubeCliffRockHandler, DevilLivesScript and
 * CoreDevilScript are set or read directly between steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoreDevilTests
{
	[Fact]
	public void DevilOpensThenThrowsThreeFireballsAtTheRunnerThenPounds()
	{
		Game.Load(4);
		GameObject devil = Core.Devil, runner = Core.Runner;
		var handler = Core.Cliff.GetComponent<TubeCliffRockHandler>();
		float z = devil.transform.position.z;
		Player.Step(300);
		Assert.Equal(z + 3, devil.transform.position.z, 1);
		Assert.True(GameObject.Find("Swirl") == null);
		Vector3 centre = devil.transform.position;

		int throws = 0;
		// Each time the toss clip starts, the test blanks its name so the next step won't count it
		// again, and sends the clip's two events itself. The charge effect shows at once and the
		// held fireball after 72 steps. One step later the fireball flies, closes at least 20 on
		// the runner within 10 steps, and is gone within 91 more.
		while (devil.animation.playing != "FistPoundX")
		{
			Player.Step();
			if (devil.animation.playing != "FireballTossX") continue;
			throws++;
			devil.animation.playing = "";
			Assert.False(handler.smackDown);
			devil.SendMessage("CreateChargeEffect");
			devil.SendMessage("CreateFireball");
			Assert.True(GameObject.Find("ZyngaDevil/Hand/AtomEffect") != null);
			Player.Step(72);
			Assert.True(GameObject.Find("ZyngaDevil/Hand/HeldFireball") != null);
			Player.Step();
			Assert.True(GameObject.Find("ZyngaDevil/Hand/HeldFireball") == null);
			GameObject flying = GameObject.Find("FlyingFireball");
			float far = Vector3.Distance(flying.transform.position, runner.transform.position);
			Player.Step(10);
			// As in Unity, a destroyed object compares equal to null, so each null check here
			// means the fireball has been destroyed.
			Assert.True(flying == null || Vector3.Distance(flying.transform.position, runner.transform.position) < far - 20);
			Player.Step(81);
			Assert.True(flying == null);
		}
		Assert.Equal(3, throws);
		Assert.True(handler.smackDown);
		Assert.Equal(0, TubeCliffRockHandler.rockMissCounter);
		// Thirteen steps into the pound the devil is within 25 of the runner. Forty-three steps
		// later 20 vibrations are counted, three markers appear over the next 200 steps, and the
		// devil ends within 0.5 of where it stood.
		Player.Step(13);
		Assert.InRange(Vector3.Distance(devil.transform.position, runner.transform.position), 0, 25);
		Player.Step(43);
		Assert.Equal(20, Handheld.vibrations);
		Assert.Equal(3, Core.Seen("RockMarker", 200).Count);
		Assert.True(Vector3.Distance(centre, devil.transform.position) < 0.5f);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheCliffCarriesARunnerTurningEitherWayForwardIntoTheDevilsFireball()
	{
		foreach (var key in new[] { KeyCode.LeftArrow, KeyCode.RightArrow })
		{
			Game.Load(4);
			Input.held.Add(key);
			Player.Step(60);
			Assert.True(Core.Cliff.transform.up.x * Core.Runner.transform.forward.x < 0); // its top went back
			Player.Step(240);
			Core.Devil.SendMessage("CreateFireball");
			Player.Step(90);
			Assert.Contains("face02", GUI.drawn); // 100 less the small fireball's 20
			Assert.Contains(AudioSource.played, c => c.name == "boomSound"); // outlives the fireball
			Assert.Empty(Player.errors);
		}
	}

	[Fact]
	public void AHitStunsTheDevilFor150StepsAndItsClipEventsPlayTheirSounds()
	{
		Game.Load(4);
		Player.Step();
		GameObject devil = Core.Devil;
		devil.SendMessage("HitTheZyngaDevil");
		Assert.Equal(new[] { 1f, 3f }, Player.Objects.Where(o => o.name == "CircleOfStars" && o.transform.parent.name == "Head").Select(o => o.transform.localScale.x));
		// After 149 steps a throw is still refused and Ouch stays; on the 150th step the throw
		// goes through.
		Player.Step(149);
		devil.SendMessage("ThrowFireball");
		Assert.Equal("Ouch", devil.animation.playing);
		Player.Step();
		devil.SendMessage("ThrowFireball");
		Assert.Equal("FireballTossX", devil.animation.playing);

		foreach (var message in new[] { "PlayTheSwoosh", "PlayTheSlam", "PlayButtonPress", "PlayOpenDetonator", "PlayInitiation" })
			devil.SendMessage(message);
		Assert.Equal(new[] { "swoosh", "slam", "buttonNoise", "openDevice", "sequence" }, AudioSource.played.Select(c => c.name));
		Assert.False(devil.audio.mute);
		StatHolderScript.soundoff = true;
		devil.SendMessage("PlayTheSlam");
		Assert.True(devil.audio.mute);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void DeathSequenceShakesEasesToTheDeathCameraSinksFlushesAndLoadsTheWin()
	{
		Game.Load(4);
		Player.Step();
		GameObject devil = Core.Devil;
		devil.SendMessage("DeathSequence");
		Assert.True(CoreDevilScript.dying);
		Assert.Equal("deathHowl", AudioSource.played.Last().name);
		// Traced: 599 steps bring the camera and the jump, then 10 more steps sink the devil 1 a
		// step. After 169 more it is still level 4, so the 779th step after the message loads
		// level 5.
		Player.Step(599);
		Assert.Equal("Jump", Core.Runner.animation.playing);
		Assert.True(Vector3.Distance(GameObject.Find("DeathCamera").transform.position, Camera.main.transform.position) < 0.1f);
		float y = devil.transform.position.y;
		Player.Step(10);
		Assert.Equal(y - 10, devil.transform.position.y, 1);
		Assert.Single(AudioSource.played, c => c.name == "flush");
		Player.Step(169);
		Assert.Equal(4, Application.loadedLevel);
		Player.Step();
		Assert.Equal(5, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}

	// A rock marker put down by the test where the level would put one, and the steps for its rock.
	static GameObject Drop(Vector3 at, int steps)
	{
		var marker = (GameObject)Object.Instantiate(Core.Level.rockTarget, at, Quaternion.identity);
		Player.Step(steps);
		return marker;
	}

	[Fact]
	public void ThreeRocksMissingInARowThrowOneAtTheDevilWhoLosesALife()
	{
		Game.Load(4);
		Player.Step();
		var icons = new[] { "DevilLife01", "DevilLife02", "DevilLife03" }.Select(n => GameObject.Find("DevilLives/" + n)).ToArray();
		for (int i = 1; i <= 3; i++)
		{
			// The miss counter runs 1, 2, then 0: the third miss in a row resets it and throws a
			// rock at the devil. The devil's lives drop from 3 to 2 at once, but every icon stays
			// lit until the 60 steps after.
			GameObject marker = Drop(new Vector3(0, 27.16f, 9), 50);
			Assert.True(marker == null);
			Assert.Equal(i % 3, TubeCliffRockHandler.rockMissCounter);
		}
		Assert.Equal(2, DevilLivesScript.numberOfLives);
		Assert.Equal(1, Core.Count("Rock"));
		Assert.All(icons, icon => Assert.True(icon.renderer.enabled));
		Player.Step(60);
		Assert.True(icons[0] == null);
		Assert.Equal(1, Core.Count("BoomPoof"));
		Assert.Contains(AudioSource.played, c => c.name == "bing");
		Assert.Equal("Ouch", Core.Devil.animation.playing);
		Assert.Equal(4, Player.Objects.Count(o => o.name == "CircleOfStars"));
		Player.Step(60);
		Assert.False(icons[1].renderer.enabled);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void ARockOnTheRunnerBlowsUpWithItsMarkerAndEndsTheRunOfMisses()
	{
		Game.Load(4);
		Player.Step();
		// The counter is preset to 2, so a miss here would be the third; a rock on the runner
		// instead zeroes the run and spares the devil.
		TubeCliffRockHandler.rockMissCounter = 2;
		GameObject marker = Drop(Core.Runner.transform.position, 50);
		Assert.True(marker == null);
		Assert.Equal(0, TubeCliffRockHandler.rockMissCounter);
		Assert.Equal(1, Handheld.vibrations);
		Assert.Contains("face04", GUI.drawn);
		Assert.Equal(3, DevilLivesScript.numberOfLives);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheDevilsLastLifeGoneStartsItsDeath()
	{
		Game.Load(4);
		Player.Step();
		DevilLivesScript.numberOfLives = 0;
		// With lives at 0, the last icon is gone within 120 steps while the first remains, and
		// dying only starts on step 121.
		Player.Step(120);
		Assert.False(CoreDevilScript.dying);
		Assert.True(GameObject.Find("DevilLives/DevilLife03") == null);
		Assert.True(GameObject.Find("DevilLives/DevilLife01") != null);
		Player.Step();
		Assert.True(CoreDevilScript.dying);
		Assert.Empty(Player.errors);
	}
}
