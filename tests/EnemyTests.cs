/*
 * Checks the falling level's enemies: the health each costs and the sound each makes when touched,
 * and which kind each prefab becomes at each level. It also checks the Tiki man's slime timing and
 * aim, and the bat's push and its repeat cost. Fall.Level and Player.Step set up each test, the
 * Fall helpers touch, spawn and convert enemies, and Fall.Monkey.monkeyLife is read after each
 * touch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void EnemiesCostHealthOnContact()
	{
		Fall.Level(1);
		Player.Step(20);
		FallingMonkey monkey = Fall.Monkey;
		GameObject holder = GameObject.Find("CameraHolder");
		int life = 100;
		// life carries over between calls: 100, then 95, 90, 90 for the frog bubble, 85, 75 after
		// the snake, 70 at the spike ball and 65 at the slime.
		void Hit(Component enemy, int cost, string sound)
		{
			Fall.Touch(enemy);
			Assert.Equal(life -= cost, monkey.monkeyLife);
			Assert.Equal(sound, AudioSource.played.Last().name);
		}
		Hit(Fall.All<TobyScript>()[0], 5, "noise");
		Hit(Fall.All<PeopleEaterScript>()[0], 5, "rrawr");
		Hit(GameObject.Find("FrogBubble").GetComponent<FrogBubbleScript>(), 0, "noise");
		Hit(Fall.Spawn(Fall.Bubbles.dudeObject).GetComponent<GeoBroScript>(), 5, "bro");
		var snake = Fall.Spawn(Fall.Bubbles.snakeObject).GetComponent<NewSnakeScript>();
		(snake.camHolder, snake.C1L2R3) = (holder, 3);
		Hit(snake, 10, "pterrorDactyl");
		Fall.InLane(3, snake.transform.position);
		Assert.Contains(Player.Objects, o => o.name == "Bones");
		Assert.Contains(Player.Objects, o => o.name == "Poof");

		// Past 500 the level is 2: Toby and the people eaters are spike balls now.
		Fall.Root.transform.position += Vector3.down * 501;
		Player.Step(20);
		Assert.Empty(Fall.All<TobyScript>().Concat<Component>(Fall.All<PeopleEaterScript>()));
		Hit(Fall.All<SpikeBallScript>()[0], 5, "noise");

		var slime = Fall.Spawn(Fall.Bubbles.tikiObject.GetComponentInChildren<TikimanScript>().slimeBall).GetComponent<SlimeBallScript>();
		slime.camHolder = holder;
		Hit(slime, 5, "ewwww");
		Assert.True(slime == null);
		Player.Step(119);
		Assert.Equal(50, GameObject.Find("LThigh").rigidbody.drag);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void EnemiesTurnIntoTheirLevelsKinds()
	{
		Fall.Level(1);
		Player.Step(20);
		BubbleInitiation b = Fall.Bubbles;
		string Becomes(GameObject prefab, int level) => Fall.Becomes(prefab, level).GetType().Name.Replace("Script", "");
		GameObject frog = GameObject.Find("FrogBubble");
		// The frog bubble turns into a spike ball, which at level 4 turns into the GeoBro.
		Assert.Equal("FrogBubble GeoBro", string.Join(" ", new[] { 3, 4 }.Select(n => Becomes(frog, n))));
		Assert.Equal("Toby SpikeBall Toby", string.Join(" ", new[] { 1, 2, 5 }.Select(n => Becomes(b.toby, n))));
		Assert.Equal("SpikeBall PeopleEater NewSnake", string.Join(" ", new[] { 2, 3, 5 }.Select(n => Becomes(b.peopleEater, n))));
		// At level 1 the spike ball may become either Toby or a people eater.
		Assert.Contains(Becomes(b.spikeObject, 1), new[] { "Toby", "PeopleEater" });
		Assert.Equal("SpikeBall Tikiman GeoBro SpikeBall", string.Join(" ", new[] { 2, 3, 4, 5 }.Select(n => Becomes(b.spikeObject, n))));
		Assert.Equal("Tikiman GeoBro", string.Join(" ", new[] { 3, 4 }.Select(n => Becomes(b.tikiObject, n))));
		Assert.Equal("GeoBro NewSnake", string.Join(" ", new[] { 4, 5 }.Select(n => Becomes(b.dudeObject, n))));
		Assert.Equal("NewSnake", Becomes(b.snakeObject, 6));
		// The new one keeps the lane and the player object.
		var snakeFromEater = (NewSnakeScript)Fall.Becomes(b.peopleEater, 5, 2);
		Assert.Equal((2, GameObject.Find("CameraHolder")), (snakeFromEater.C1L2R3, snakeFromEater.camHolder));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheTikiManFacesTheMonkeyAndBlowsSlimeEvery120To239StepsWhenInRange()
	{
		Fall.Level(1);
		Player.Step(20);
		GameObject rig = Fall.Spawn(Fall.Bubbles.tikiObject);
		Transform tiki = rig.GetComponentInChildren<TikimanScript>().transform;
		var blown = new System.Collections.Generic.List<(int step, SlimeBallScript ball)>();
		for (int step = 1; blown.Count < 2 && step <= 480; step++)
		{
			// The rig is put back every step 5 across and 8 below the monkey's root. The first
			// ball comes 121 to 240 steps in, and the second 120 to 239 steps after that.
			rig.transform.position = Fall.Root.transform.position + new Vector3(5, -8, 0);
			Player.Step();
			blown.AddRange(Fall.All<SlimeBallScript>().Where(s => !blown.Any(x => x.ball == s)).Select(s => (step, s)));
		}
		Assert.Equal(2, blown.Count);
		Assert.InRange(blown[0].step, 121, 240);
		Assert.InRange(blown[1].step - blown[0].step, 120, 239);

		// Over 20 from the camera it blows nothing; the balls are gone after 3 seconds.
		rig.transform.position = Fall.Root.transform.position + new Vector3(18, 0, 0);
		Player.Step(240);
		Assert.Empty(Fall.All<SlimeBallScript>());
		Assert.Equal(2, AudioSource.played.Count(c => c.name == "splooch"));
		Assert.InRange(Vector3.Distance(tiki.forward, (Fall.Root.transform.position - tiki.position).normalized), 0, 0.01f);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheBatCostsTwoAndPushesTheMonkeyOncePerThirtySteps()
	{
		Fall.Level(1);
		Player.Step(20);
		BigBatScript a = GameObject.Find("BigBat").GetComponent<BigBatScript>();
		// b is a second bat copied from a, and it keeps its own fields.
		BigBatScript b = ((GameObject)Object.Instantiate(a.gameObject, a.transform.position, a.transform.rotation)).GetComponent<BigBatScript>();
		Rigidbody root = Fall.Root.rigidbody;
		root.velocity = Vector3.zero;
		Fall.Touch(a);
		Assert.Equal(98, Fall.Monkey.monkeyLife);
		Assert.Equal(-40, root.velocity.x, 2);
		Assert.Equal("squeak", AudioSource.played.Last().name);
		// b, put one unit left of the root, hits on its own within one step, taking life from 98
		// to 96.
		b.transform.position = root.transform.position + Vector3.left;
		Player.Step();
		Assert.Equal(96, Fall.Monkey.monkeyLife);
		// Away lifts both bats 6 above the root so neither touches it between checks. After 27
		// more steps a touched again costs nothing, while b, touched a step later, still costs 2,
		// bringing life to 94.
		void Away() => a.transform.position = b.transform.position = root.transform.position + new Vector3(0, 6, 0);
		Away();
		Player.Step(27);
		Fall.Touch(a);
		Assert.Equal(96, Fall.Monkey.monkeyLife);
		Away();
		Player.Step();
		Fall.Touch(b);
		Assert.Equal(94, Fall.Monkey.monkeyLife);
		Assert.Empty(Player.errors);
	}
}
