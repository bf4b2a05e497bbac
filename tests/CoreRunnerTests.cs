/*
 * Checks the runner's controls and the spawning on the core level's cliff, and holds the helpers
 * the core tests share. Arrow keys and swipes turn the cliff and make the runner jump and roll.
 * MakeRocks and the spawner put markers, snakes and pickups on the cliff at measured steps. Spawns
 * records each new pickup with the step it appeared on, turning the cliff from step 300, so the
 * timing and placement can be asserted afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// What the core level's tests share: its objects, a tagged body put on the runner, the objects
// of a name seen over some steps.
static class Core
{
	public static GameObject Runner => GameObject.Find("PingDong");
	public static GameObject Devil => GameObject.Find("ZyngaDevil");
	public static GameObject Cliff => GameObject.Find("HellTubeCliff");
	public static CoreLevelScript Level => GameObject.Find("CoreScriptHolder").GetComponent<CoreLevelScript>();
	public static int Count(string name) => Player.Objects.Count(o => o.name == name);

	public static GameObject Body(string tag, Vector3 at)
	{
		// Gravity is off so the body stays where it is put, and the sphere collider and rigidbody
		// give it contact with the runner or other colliders.
		var body = Scenes.Make("Body", at, null, tag);
		body.AddComponent<SphereCollider>();
		body.AddComponent<Rigidbody>().useGravity = false;
		return body;
	}

	public static void Hit(string tag)
	{
		// The body is made one unit above the runner and its destruction is asked for at once. The
		// two steps let the game react before the caller asserts.
		Object.Destroy(Body(tag, Runner.transform.position + Vector3.up));
		Player.Step(2);
	}

	public static List<GameObject> Seen(string name, int steps)
	{
		var seen = new List<GameObject>();
		for (int i = 0; i < steps; i++)
		{
			Player.Step();
			// An object seen over several steps is added only once, and it stays listed even after
			// it is destroyed.
			seen.AddRange(Player.Objects.Where(o => o.name == name && !seen.Contains(o)));
		}
		return seen;
	}
}

public class CoreRunnerTests
{
	[Fact]
	public void ArrowsTurnTheCliffAndCountFeetUpJumpsDownRolls()
	{
		Game.Load(4);
		Transform runner = Core.Runner.transform;
		var controller = runner.GetComponent<CharacterController>();
		Input.held.Add(KeyCode.RightArrow);
		Player.Step(62);
		Input.held.Clear();
		// Sixty-two steps at 0.5 a degree give 31. The camera eases from 121 toward 71.9, closing
		// 0.6% of the gap each step; 0.994^62 ≈ 0.689, which puts it near 105.7.
		Assert.Equal(31, Core.Cliff.transform.eulerAngles.z, 1);
		Assert.Equal(270, runner.eulerAngles.y, 0);
		Assert.Equal(2, StatHolderScript.totalFeet);
		Assert.Equal(71.9 + 49.1 * System.Math.Pow(0.994, 62), Camera.main.transform.position.z, 1);

		float y = runner.position.y;
		Input.held.Add(KeyCode.UpArrow);
		Player.Step();
		Input.held.Clear();
		Player.Step(17);
		// One step of Up, then 17 more, reach 7.2 above the start, and 18 steps after that the
		// runner is back down.
		Assert.Equal(y + 7.2f, runner.position.y, 2);
		Player.Step(18);
		Assert.Equal(y, runner.position.y, 2);

		Player.Step();
		// The roll is triggered by the key's release, not its press. It squashes the controller to
		// height 1, which is back to full after 31 steps.
		Input.released.Add(KeyCode.DownArrow);
		Player.Step();
		Assert.Equal((1f, 0.1f), (controller.height, controller.center.y));
		Assert.Equal("Roll", runner.animation.playing);
		Player.Step(31);
		Assert.Equal((2.94f, 0.77f), (controller.height, controller.center.y));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void SwipesTurnJumpAndRollAndNothingMovesWhileTheDevilDies()
	{
		Game.Load(4);
		Transform runner = Core.Runner.transform;
		Input.touches.Add(new Touch { deltaPosition = new Vector2(-40, 10), phase = TouchPhase.Moved });
		Player.Step();
		Input.touches[0] = new Touch { deltaPosition = new Vector2(5, 40), phase = TouchPhase.Moved };
		Player.Step();
		Input.touches.Clear();
		// A leftward swipe leaves the cliff at 359, one degree the other way.
		Assert.Equal(359, Core.Cliff.transform.eulerAngles.z, 0);
		Player.Step(17);
		Assert.Equal(27.06437f + 6.8f, runner.position.y, 2);
		Player.Step(24);
		Input.touches.Add(new Touch { deltaPosition = new Vector2(5, -40), phase = TouchPhase.Moved });
		Player.Step();
		Input.touches.Clear();
		Player.Step();
		Assert.Equal(1, runner.GetComponent<CharacterController>().height);
		Assert.Equal(90, runner.eulerAngles.y, 0);

		CoreDevilScript.dying = true;
		Quaternion turned = Core.Cliff.transform.rotation;
		Input.held.Add(KeyCode.RightArrow);
		Player.Step(40);
		Assert.Equal(turned, Core.Cliff.transform.rotation);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void MakeRocksDropsThreeMarkersOnTheCliffAndSkeletonSnakesComeEvery450To899Steps()
	{
		Game.Load(4);
		GameObject.Find("CoreScriptHolder").SendMessage("MakeRocks");
		List<GameObject> markers = Core.Seen("RockMarker", 200);
		Assert.Equal(3, markers.Count);
		Assert.All(markers, m => Assert.Equal(Core.Cliff.transform, m.transform.parent));

		var snakes = new List<int>();
		for (int step = 200; snakes.Count < 2; step++)
		{
			Player.Step();
			if (Core.Count("SkeletonSnake") > snakes.Count) snakes.Add(step);
		}
		Assert.InRange(snakes[0], 450, 900);
		Assert.InRange(snakes[1] - snakes[0], 450, 900);
		Assert.Empty(Player.errors);
	}

	static readonly string[] pickups = { "Fireball", "Coin", "Banana", "LifeObject" };

	// What the spawner put on the cliff and at which step, the cliff turning from step 300.
	static List<(int step, string name)> Spawns(int steps)
	{
		var seen = new List<(int, string)>();
		var known = new HashSet<GameObject>();
		Vector3 spawner = GameObject.Find("Spawner").transform.position;
		for (int step = 1; step <= steps; step++)
		{
			if (step == 300) Input.held.Add(KeyCode.RightArrow);
			Player.Step();
			// known.Add inside Where marks each object the first time it is seen, and ToList runs
			// that before the loop.
			foreach (var made in Player.Objects.Where(o => pickups.Contains(o.name) && known.Add(o)).ToList())
			{
				Assert.Equal(Core.Cliff.transform, made.transform.parent);
				Assert.True(Vector3.Distance(spawner, made.transform.position) < 0.05f);
				seen.Add((step, made.name));
			}
		}
		return seen;
	}

	[Fact]
	public void SpawnerPutsAPickupOnTheCliffAfter200StepsWhileItTurnsThenEvery15To89Steps()
	{
		Game.Load(4);
		var spawns = Spawns(1000);
		Assert.Equal(300, spawns[0].step);
		// Select's index pairs each later spawn with the one before it, so every gap must be 16 to
		// 90 steps.
		Assert.All(spawns.Skip(1).Select((s, i) => s.step - spawns[i].step), gap => Assert.InRange(gap, 16, 90));
		Assert.Equal(new[] { "Banana", "Coin", "Fireball" }, spawns.Select(s => s.name).Distinct().OrderBy(n => n));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void SpawnerAddsALifePickupOnlyUnderFourLives()
	{
		foreach (int lives in new[] { 3, 4 })
		{
			Game.Load(4);
			StatHolderScript.numberOfLives = lives;
			Random.seed = 6; // the first spawn draws the 10
			var spawns = Spawns(300);
			// With three lives the first spawn, at step 300, is a LifeObject; with four lives
			// nothing spawns by step 300.
			Assert.Equal(lives < 4 ? new[] { (300, "LifeObject") } : new (int, string)[0], spawns);
		}
	}
}
