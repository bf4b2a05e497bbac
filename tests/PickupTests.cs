/*
 * Starts a new level-1 game through the Fall helpers and plays 20 frames so the spawned pickups
 * are in place. Each pickup is then moved next to the root for a frame and checked for its sound,
 * its effect, its muted audio and its move back into its lane. A second test checks how long the
 * blue ball waits before it boings again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests
{
	[Fact]
	public void PickupsGiveTheirGoodLeaveASparkleAndMoveOnInTheirLane()
	{
		Fall.Level(1);
		Player.Step(20);
		FallingMonkey monkey = Fall.Monkey;
		monkey.monkeyLife = 50;
		// With sound off, each clip still shows in AudioSource.played, but the pickup's audio is
		// muted.
		StatHolderScript.soundoff = true;
		void Pick(Component pickup, int lane, string sound)
		{
			Fall.Touch(pickup);
			Fall.InLane(lane, pickup.transform.position);
			Assert.Equal(sound, AudioSource.played.Last().name);
			Assert.True(pickup.audio.mute);
		}
		var coin = Fall.All<CoinBubbleScript>()[0];
		// A coin adds 1 coin, armor adds 5, health takes 50 to 60 and a life takes 60 to 84.
		Pick(coin, coin.C1L2R3, "coinDing");
		Assert.Equal(1, StatHolderScript.totalCoins);
		var armor = Fall.All<ArmorScript>()[0];
		Pick(armor, armor.C1L2R3, "trumpet");
		Assert.Equal(5, monkey.monkeyArmor);
		var health = Fall.All<HealthScript>()[0];
		Pick(health, health.C1L2R3, "chomp");
		Assert.Equal(60, monkey.monkeyLife);
		var life = Fall.All<LifeScript>()[0];
		Pick(life, life.C1L2R3, "lifeSound");
		Assert.Equal(84, monkey.monkeyLife);
		// Each of the four pickups leaves a sparkle, and all of them are gone within 25 frames.
		Assert.Equal(4, Player.Objects.Count(o => o.name == "Sparkle"));

		// The blue ball only boings and stays where it was touched.
		var ball = Fall.All<BlueBallScript>()[0];
		Fall.Touch(ball);
		Assert.Equal("boing", AudioSource.played.Last().name);
		Assert.InRange(Vector3.Distance(Fall.Root.transform.position + Vector3.right, ball.transform.position), 0, 0.1f);
		Assert.Equal((1, 5, 84), (StatHolderScript.totalCoins, monkey.monkeyArmor, monkey.monkeyLife));
		Player.Step(25);
		Assert.DoesNotContain(Player.Objects, o => o.name == "Sparkle");
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheBlueBallBoingsAgainOnlySixtyStepsLater()
	{
		Fall.Level(1);
		Player.Step(20);
		var (a, b) = (Fall.All<BlueBallScript>()[0], Fall.All<BlueBallScript>()[1]);
		Transform root = Fall.Root.transform;
		int Boings() => AudioSource.played.Count(c => c.name == "boing");
		void Away() => a.transform.position = b.transform.position = root.position + new Vector3(6, 0, 0);
		// Both balls touch the root on the same frame, giving two boings.
		a.transform.position = root.position + Vector3.right;
		b.transform.position = root.position + Vector3.left;
		Player.Step();
		Assert.Equal(2, Boings());
		Away();
		Player.Step(58);
		// a is touched again 59 frames later and stays silent; b is touched 60 frames after its
		// first boing and boings.
		Fall.Touch(a);
		Assert.Equal(2, Boings());
		Away();
		Fall.Touch(b);
		Assert.Equal(3, Boings());
		Assert.Empty(Player.errors);
	}
}
