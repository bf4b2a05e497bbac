/*
 * Uses the Falling helpers to check the monkey's health. Death becomes a skeleton and then a
 * reload that carries the run over; with no lives left, death brings up the face of death and game
 * over. The tests also check armor and god mode against hits, the limits on health, armor and
 * lives, and KCountdown's drag tick. Near compares float pairs to within 0.001.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MonkeyHealthTests
{
	[Fact]
	public void AtNoHealthASkeletonTakesOverAndTheLevelReloadsWithTheRunKept()
	{
		FallingMonkey monkey = Falling.Load();
		monkey.AddCoin();
		monkey.AddCoin();
		monkey.AddArmor(5);
		// Two coins, some armor and level 2 are on the run before a hit of 100 with the armor
		// zeroed.
		Falling.FallTo(-501);
		monkey.monkeyArmor = 0;
		monkey.MinusLife(100);
		Player.Step();
		Assert.Equal(1, Falling.Count("Skeleton"));
		Assert.Equal("Skeleton", monkey.monkeyObject.name);
		Assert.False(GameObject.Find("PingDong/Box001").GetComponent<Renderer>().enabled);
		Falling.Press(KeyCode.LeftArrow);
		// The skeleton no longer answers a push: x velocity stays above -1.
		Assert.True(Falling.Root.GetComponent<Rigidbody>().velocity.x > -1);

		// The same monkey is there for 119 frames after the hit, and the 120th loads the scene
		// again.
		Player.Step(117);
		Assert.Same(monkey, Falling.Monkey);
		Player.Step();
		Assert.NotSame(monkey, Falling.Monkey);
		// The run carries 2 coins and level 2, with life refilled to 100 and one life fewer (4 to
		// 3).
		Assert.Equal((2, 2, 100, 3), (StatHolderScript.totalCoins, StatHolderScript.theLevel, StatHolderScript.theLife, StatHolderScript.numberOfLives));

		Player.Step();
		monkey = Falling.Monkey;
		// The reloaded monkey starts at 500 feet down.
		Assert.Equal((2, 100, -500), (FallingMonkey.level, monkey.monkeyLife, (int)Falling.Root.position.y));
		// The offset is level 2's own (44), then scrolls on by 0.1 a frame.
		Assert.Equal(44.1f, monkey.levelOffset, 3);
		Assert.Equal("2", GUI.drawn[4]);
		Assert.Equal(1, Falling.Played("lifeMushroom"));
		Player.Step(100);
		// After 100 frames three life icons are drawn.
		Assert.Equal(3, GUI.drawn.Count(d => d == "lifeShroom"));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void WithNoLivesLeftTheFaceOfDeathRisesAndTheGameIsOver()
	{
		// Zero lives left: the first frame after life hits 0 shows the face of death, scaled to
		// 1.1 and raised 0.3.
		FallingMonkey monkey = Falling.Resume(1, 0);
		Player.LoadScene = n => { };
		Transform face = GameObject.Find("FaceOfDeath").transform;
		float y = face.position.y;
		monkey.monkeyLife = 0;
		Player.Step();
		Assert.True(face.GetComponent<Renderer>().enabled);
		Assert.Equal((1.1f, y + 0.3f), (face.localScale.x, face.position.y), new Near());
		// Scene 2 loads on the 100th frame.
		Player.Step(98);
		Assert.Equal(1, Application.loadedLevel);
		Player.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void HitsPickupsAndLivesFollowTheirLimits()
	{
		FallingMonkey monkey = Falling.Load();
		monkey.monkeyArmor = 8;
		// Armor takes hits first: 8 minus 5 leaves 3; a hit of 10 on 3 armor zeroes it and leaves
		// life at 100; god mode stops life loss but armor still absorbs.
		monkey.MinusLife(5);
		Assert.Equal((3, 100), (monkey.monkeyArmor, monkey.monkeyLife));
		monkey.MinusLife(10);
		Assert.Equal((0, 100), (monkey.monkeyArmor, monkey.monkeyLife));
		monkey.MinusLife(10);
		Assert.Equal(90, monkey.monkeyLife);
		monkey.monkeygod = true;
		monkey.MinusLife(10);
		Assert.Equal(90, monkey.monkeyLife);
		monkey.monkeyArmor = 10;
		monkey.MinusLife(5);
		Assert.Equal((5, 90), (monkey.monkeyArmor, monkey.monkeyLife));

		// At 90, AddHealth changes nothing; at 83 it gives 93; at 0, neither AddHealth nor AddLife
		// revives.
		monkey.AddHealth();
		Assert.Equal(90, monkey.monkeyLife);
		monkey.monkeyLife = 83;
		monkey.AddHealth();
		Assert.Equal(93, monkey.monkeyLife);
		monkey.monkeyLife = 0;
		monkey.AddHealth();
		monkey.AddLife(1);
		Assert.Equal(0, monkey.monkeyLife);

		// Armor stops at 100.
		monkey.monkeyArmor = 98;
		monkey.AddArmor(5);
		Assert.Equal(100, monkey.monkeyArmor);
		monkey.AddArmor(5);
		Assert.Equal(100, monkey.monkeyArmor);

		monkey.AddCoin();
		Assert.Equal(1, StatHolderScript.totalCoins);

		// With 3 lives, AddLife gives a 4th and raises life from 50 to 84; a second call keeps 4
		// lives.
		monkey = Falling.Resume(1, 3);
		monkey.monkeyLife = 50;
		monkey.AddLife(1);
		Assert.Equal((4, 84), (StatHolderScript.numberOfLives, monkey.monkeyLife));
		monkey.AddLife(1);
		Assert.Equal(4, StatHolderScript.numberOfLives);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void KCountdownSetsLimbDragFiftyOnItsLastTick()
	{
		FallingMonkey monkey = Falling.Load();
		Rigidbody shin = GameObject.Find("LShin").GetComponent<Rigidbody>();
		Assert.Equal(5, Falling.Root.GetComponent<Rigidbody>().drag);
		// Shin drag turns 50 on the 119th frame and is back to 0 two frames later.
		monkey.KCountdown();
		Player.Step(118);
		Assert.Equal(0, shin.drag);
		Player.Step();
		Assert.Equal(50, shin.drag);
		Assert.Equal(50, GameObject.Find("RForearm").GetComponent<Rigidbody>().drag);
		Player.Step(2);
		Assert.Equal(0, shin.drag);
		Assert.Empty(Player.errors);
	}

	class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		public bool Equals((float, float) a, (float, float) b) => System.Math.Abs(a.Item1 - b.Item1) < 1e-3 && System.Math.Abs(a.Item2 - b.Item2) < 1e-3;
		/// <summary>
		/// A constant hash sends every comparison to Equals, as an approximate comparer needs.
		/// </summary>
		public int GetHashCode((float, float) a) => 0;
	}
}
