using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1 as a run reaches it: a new game at level 1, or the reload after a lost life at a later
// level (StatHolderScript then holds the level and the monkey's z).
public static class Fall
{
	public static FallingMonkey Monkey => GameObject.Find("CameraHolder").GetComponent<FallingMonkey>();
	public static GameObject Root => GameObject.Find("PingDong/Root");
	public static BubbleInitiation Bubbles => GameObject.Find("BubbleInitiation").GetComponent<BubbleInitiation>();

	public static void Level(int level, bool soundoff = false)
	{
		Game.Fresh();
		StatHolderScript.gameOn = level > 1;
		StatHolderScript.theLevel = level;
		StatHolderScript.theMonkeyZ = -30.6f;
		StatHolderScript.soundoff = soundoff;
		Application.loadedLevel = 1;
		Scenes.Load(1);
	}

	public static List<T> All<T>() where T : Component =>
		Player.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null && c.GetType() == typeof(T)).ToList();

	// A copy of a prefab five units right of the monkey, in sight of the camera.
	public static GameObject Spawn(GameObject prefab) =>
		(GameObject)Object.Instantiate(prefab, Root.transform.position + new Vector3(5, -3, 0), Quaternion.identity);

	// A spawned thing handed its lane and the player object, as BubbleInitiation hands them.
	public static MonoBehaviour Hand(GameObject made, int lane)
	{
		MonoBehaviour it = made.GetComponentInChildren<MonoBehaviour>();
		it.GetType().GetField("C1L2R3").SetValue(it, lane);
		(it.GetType().GetField("monkeyObject") ?? it.GetType().GetField("camHolder"))?.SetValue(it, GameObject.Find("CameraHolder"));
		return it;
	}

	// What a copy of the prefab, handed the player object and a lane, is two steps after the
	// level turns to the given one (the copy's first and its successor's first step).
	public static MonoBehaviour Becomes(GameObject prefab, int level, int lane = 0)
	{
		MonoBehaviour it = Hand(Spawn(prefab), lane);
		Vector3 at = it.transform.position;
		FallingMonkey.level = level;
		Player.Step(2);
		GameObject now = Player.Objects.Single(o => o.transform.parent == null && Vector3.Distance(o.transform.position, at) < 0.01f);
		it = now.GetComponentInChildren<MonoBehaviour>();
		Object.DestroyImmediate(now);
		return it;
	}

	// Puts a thing against the monkey's root (one unit to its right) for a step.
	public static void Touch(Component thing)
	{
		thing.transform.position = Root.transform.position + Vector3.right;
		Player.Step();
	}

	// The x and y offsets from the root (or another part) that a lane allows, integer draws with the
	// root moving a little; wide: lane 1 of the armor, BombScript and the Tiki man when left behind.
	public static void InLane(int lane, Vector3 at, bool wide = false, GameObject from = null)
	{
		Vector3 d = at - (from ?? Root).transform.position;
		var (x0, x1, y0, y1) = lane == 1 ? (wide ? -10 : -5, wide ? 9 : 4, -24, -8) : lane == 2 ? (-20, -11, -14, 5) : (10, 19, -14, 5);
		Assert.InRange(d.x, x0 - 0.5f, x1 + 0.5f);
		Assert.InRange(d.y, y0 - 0.5f, y1 + 0.5f);
	}
}

public class PopulationTests
{
	static int Lane(Component c) => (int)c.GetType().GetField("C1L2R3").GetValue(c);

	[Fact]
	public void BubbleInitiationSpawnsALifeAndNinetyNineThingsInTurnsOfLanes()
	{
		Fall.Level(1, soundoff: true);
		Player.Step();
		GameObject holder = GameObject.Find("CameraHolder");
		var spawned = Player.Objects.Select(o => o.GetComponent<MonoBehaviour>())
			.Where(b => b != null && b.GetType().GetField("C1L2R3") != null && b.name != "FrogBubble").ToList();
		Assert.Equal(100, spawned.Count);
		Assert.IsType<LifeScript>(spawned[0]);
		Assert.Contains(Lane(spawned[0]), new[] { 1, 2 });
		string kinds = string.Concat(spawned.Skip(1).Select(b => b is TobyScript || b is PeopleEaterScript ? "E" : b is SatBombScript ? "S"
			: b is ArmorScript ? "A" : b is HealthScript ? "H" : b is CoinBubbleScript ? "C" : b is BlueBallScript ? "B" : "?"));
		Assert.Equal(new string('E', 10) + new string('S', 10) + "AAAAAHHHHH" + new string('C', 30) + new string('B', 39), kinds);
		for (int i = 1; i < 100; i++) Assert.Equal((i - 1) % 3 + 1, Lane(spawned[i]));
		// Handed before their Start: the player object and the mute setting are in, the root not yet.
		Assert.All(spawned, b => Assert.Same(holder, b.GetType().GetField("monkeyObject").GetValue(b)));
		Assert.All(spawned, b => Assert.True(b.audio.mute));
		Assert.All(spawned, b => Assert.Null(b.GetType().GetField("monkeyRoot").GetValue(b)));
		Assert.Empty(Player.errors);
	}

	[Theory]
	[InlineData(2, typeof(SpikeBallScript), typeof(BombScript))]
	[InlineData(3, typeof(TikimanScript), typeof(FlamBombScript))]
	[InlineData(4, typeof(GeoBroScript), typeof(FrogBombScript))]
	[InlineData(5, typeof(NewSnakeScript), typeof(FireballBombScript))]
	[InlineData(6, typeof(NewSnakeScript), typeof(FireballBombScript))]
	public void EachLevelSpawnsItsOwnEnemiesAndHazards(int level, System.Type enemy, System.Type hazard)
	{
		Fall.Level(level);
		Player.Step();
		var things = Player.Objects.Select(o => o.GetComponent<MonoBehaviour>()).Where(b => b != null).ToList();
		Assert.Equal(10, things.Count(b => b.GetType() == enemy && b.name != "FrogBubble"));
		Assert.Equal(10, things.Count(b => b.GetType() == hazard));
		Assert.Equal(1, things.Count(b => b is LifeScript));
		Assert.Equal(79, things.Count(b => b is ArmorScript || b is HealthScript || b is CoinBubbleScript || b is BlueBallScript));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void ThingsSitInTheirLanesAndComeBackWhenLeftBehind()
	{
		Fall.Level(3);
		Player.Step(2);
		var things = Player.Objects.Where(o => o.transform.parent == null).Select(o => o.GetComponentInChildren<MonoBehaviour>())
			.Where(b => b != null && b.GetType().GetField("C1L2R3") != null && b.name != "FrogBubble").ToList();
		Assert.Equal(100, things.Count);
		void AllInLanes() => Assert.All(things, b => Fall.InLane(Lane(b), b.transform.position, b is ArmorScript || b is TikimanScript));
		AllInLanes();
		Assert.All(things, b => Assert.Equal(-30.6f, b.transform.position.z, 3));
		Player.Step(100);
		foreach (var b in things) (b.transform.parent ?? b.transform).position += Vector3.up * 80;
		Player.Step();
		AllInLanes();
		Assert.Empty(Player.errors);
	}
}
