/*
 * Checks the core level's pickups and smaller creatures. Pickups bob and vanish on the runner, and
 * spawning keeps going through a long one-way run. The skeleton snake and the flying snake move in
 * cycles, the snake head wanders, and the lava pan and the sensors do their work. Objects come
 * from the level's own prefabs or are found by name, are placed by the test, and are judged after
 * set numbers of steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CorePickupTests
{
	[Fact]
	public void PickupsBobAndVanishOnTheRunnerWithTheirEffectAndSound()
	{
		Game.Load(4);
		var spawner = GameObject.Find("Spawner").GetComponent<CoreSpawningScript>();
		Vector3 high = new Vector3(0, 60, 0);
		var coin = (GameObject)Object.Instantiate(spawner.coin, high, Quaternion.identity);
		Player.Step(100);
		// Made at y 60, the coin stands at 65 after 100 steps and just under 60 after 201.
		Assert.Equal(65, coin.transform.position.y, 2);
		Player.Step(101);
		Assert.Equal(59.95f, coin.transform.position.y, 2);

		var cases = new (GameObject prefab, string effect, string sound)[] {
			(spawner.coin, "CoinParticle", "coinSound"), (spawner.banana, "FirstAid", "eatSound"),
			(spawner.lifeobject, "FirstAid", "eatSound"), (spawner.fireBall, "Explosion", "boomSound") };
		// Each prefab is put one unit above the runner and is gone after one step, leaving exactly
		// one effect and its sound. The 150 steps between let that effect clear before the next
		// pickup.
		foreach (var (prefab, effect, sound) in cases)
		{
			var made = (GameObject)Object.Instantiate(prefab, Core.Runner.transform.position + Vector3.up, Quaternion.identity);
			Player.Step();
			Assert.True(made == null);
			Assert.Equal(1, Core.Count(effect));
			Assert.Equal(sound, AudioSource.played.Last().name);
			Player.Step(150);
		}
		// Together the four pickups add one coin and one vibration.
		Assert.Equal(1, StatHolderScript.totalCoins);
		Assert.Equal(1, Handheld.vibrations);

		Input.held.Add(KeyCode.LeftArrow);
		Player.Step(120);
		Assert.True(GameObject.Find("HellTubeCliff/CliffLife") == null);
		Assert.True(GameObject.Find("HellTubeCliff/CliffBanana") != null);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void SpawnedPickupsStillComeRoundToARunnerTurningOneWayAfter4000Steps()
	{
		Game.Load(4);
		// Lives enough that the bites, hits and missed rocks of the long run end neither side.
		StatHolderScript.numberOfLives = DevilLivesScript.numberOfLives = 1000;
		Input.held.Add(KeyCode.LeftArrow);
		Player.Step(4000);
		var coming = new HashSet<GameObject>();
		// The set keeps each pickup once however long it stays, so the 400 steps after can show
		// every one destroyed.
		for (int i = 0; i < 200; i++, Player.Step())
			coming.UnionWith(Player.Objects.Where(o => new[] { "Fireball", "Coin", "Banana" }.Contains(o.name)));
		Assert.Equal(new[] { "Banana", "Coin", "Fireball" }, coming.Select(o => o.name).Distinct().OrderBy(n => n));
		Player.Step(400);
		Assert.All(coming, o => Assert.True(o == null));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void SkeletonSnakeSwoopsAtItsTargetEvery90Steps()
	{
		Game.Load(4);
		Transform runner = Core.Runner.transform;
		var snake = (GameObject)Object.Instantiate(Core.Level.skeleSnake, runner.position + new Vector3(0, 20, 20), Quaternion.identity);
		// Placed 20 up and 20 ahead, the snake is on the runner at 45 steps, 25 to 35 away at 91,
		// and back on it at 135, a 90-step cycle.
		Player.Step(45);
		Assert.InRange(Vector3.Distance(snake.transform.position, runner.position), 0, 1);
		Player.Step(46);
		Assert.InRange(Vector3.Distance(snake.transform.position, runner.position), 25, 35);
		Player.Step(44);
		Assert.InRange(Vector3.Distance(snake.transform.position, runner.position), 0, 1);
		Assert.Equal("idle", snake.animation.playing);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void FlyingSnakeCirclesItsPointsAndBurstsIntoBonesOnARock()
	{
		Game.Load(4);
		Transform snake = GameObject.Find("FlyingSnake/Snake").transform;
		Player.Step(240);
		Assert.True(Vector3.Distance(GameObject.Find("FlyingSnake/Side01").transform.position, snake.position) < 0.1f);
		Player.Step(30);
		Assert.Equal("Swoop", snake.animation.playing);
		Player.Step(240);
		Assert.True(Vector3.Distance(GameObject.Find("FlyingSnake/Side02").transform.position, snake.position) < 0.1f);
		Core.Body("Rock", snake.position);
		Player.Step();
		Assert.True(GameObject.Find("FlyingSnake") == null);
		Assert.Equal(1, Core.Count("ExplodyBones"));
		Assert.Equal("bones", AudioSource.played.Last().name);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void SnakeHeadWandersDropsTailParticlesAndTurnsOffTheContainerAndTheCoreSphere()
	{
		Game.Load(4);
		Transform head = GameObject.Find("SnakeHead").transform;
		Player.Step(10);
		Assert.Equal(Quaternion.identity, head.rotation);
		Assert.Equal(0, Core.Count("TailParticle"));
		Player.Step();
		Assert.Equal(1, Core.Count("TailParticle"));
		Assert.NotEqual(Quaternion.identity, head.rotation);
		Assert.True(Vector3.Distance(GameObject.Find("CoreSphere").transform.position, head.position) < 3);
		Quaternion turned = head.rotation;
		Vector3 at = head.position;
		int steps = 0;
		// This waits for the head's next turn. Meanwhile the head moves in a straight line at 0.2
		// a step, so 10 steps give 2 units, and it ends 4.5 to 4.8 from the core sphere.
		while (head.rotation.Equals(turned)) { Player.Step(); steps++; }
		Assert.InRange(Vector3.Distance(GameObject.Find("CoreSphere").transform.position, head.position), 4.5f, 4.8f);
		Assert.Equal(0.2f * steps, Vector3.Distance(at, head.position), 1);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void PanScrollsItsTextureAndASensorSendsTurnWithItsDir()
	{
		Game.Load(4);
		Player.Step(10);
		// Ten steps give an offset of 0.005, that is 0.0005 a step.
		Assert.Equal(0.005f, GameObject.Find("LavaPan").renderer.material.mainTextureOffset.x, 4);

		var heard = Core.Devil.AddComponent<TurnHeard>();
		GameObject sensor = GameObject.Find("SensorRight");
		// A Monkey-tagged body on the right sensor makes a Turn with 1 reach the TurnHeard on the
		// devil.
		Core.Body("Monkey", sensor.transform.position);
		Player.Step();
		Assert.Equal(1, heard.dir);
		Assert.Empty(Player.errors);
	}
}

// The test's own receiver of the sensor's Turn, which no script of the game receives.
public class TurnHeard : MonoBehaviour
{
	public int dir;
	/// <summary>
	/// The method is named Turn so the sensor's message finds it; the parameter hides the field,
	/// hence this.dir.
	/// </summary>
	void Turn(int dir) => this.dir = dir;
}
