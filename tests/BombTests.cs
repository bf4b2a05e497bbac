/*
 * Checks bombs in the falling level through the shared Fall and Player helpers. A touched bomb
 * costs life, leaves an explosion, plays its sound and throws the monkey's body. Each bomb prefab
 * turns into its level's kind, and the new one keeps the lane, the player and the mute setting. A
 * new game's satellites become flamingos and then frogs as the fall deepens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BombTests
{
	[Fact]
	public void BombsHurtBlowTheMonkeyApartAndMoveOn()
	{
		Fall.Level(2);
		Player.Step(20);
		BubbleInitiation b = Fall.Bubbles;
		FallingMonkey monkey = Fall.Monkey;
		Rigidbody[] body = new[] { "Root", "LShin", "RShin", "LUpperArm", "RUpperArm", "LThigh" }.Select(n => GameObject.Find(n).rigidbody).ToArray();
		int life = 100, blasts = 0;
		// Velocities are zeroed first so each check sees only this blast. Life drops 10 a blast,
		// giving 90, 80 and so on down to 50 after five. Explosions pile up because each one
		// outlasts the next touch. The first five parts move at push × 0.02, so 7000 gives 140 and
		// the flamingo's 5000 gives 100; the thigh does not move, and the root goes mostly to
		// negative x.
		void Blow(MonoBehaviour bomb, int lane, float push)
		{
			foreach (var part in body) part.velocity = Vector3.zero;
			Fall.Touch(bomb);
			Assert.Equal(life -= 10, monkey.monkeyLife);
			Assert.Equal(++blasts, Player.Objects.Count(o => o.name == "Explosion"));
			Assert.Equal("boomSound", AudioSource.played.Last().name);
			Assert.All(body.Take(5), part => Assert.Equal(push * 0.02f, part.velocity.magnitude, 0));
			Assert.Equal(Vector3.zero, body[5].velocity);
			Assert.True(body[0].velocity.x < -push * 0.0199f);
			Fall.InLane(lane, bomb.transform.position, from: body[4].gameObject);
		}
		BombScript bomb = Fall.All<BombScript>()[0];
		Blow(bomb, bomb.C1L2R3, 7000);
		Blow(Fall.Hand(Fall.Spawn(b.satellite), 1), 1, 7000);
		Blow(Fall.Hand(Fall.Spawn(b.flamingoObject), 2), 2, 5000);
		Blow(Fall.Hand(Fall.Spawn(b.frogObject), 3), 3, 7000);
		Blow(Fall.Hand(Fall.Spawn(b.rockObject), 1), 1, 7000);
		// Fifteen steps clear every explosion, and 104 steps after that the thigh's drag reads 50.
		Player.Step(15);
		Assert.DoesNotContain(Player.Objects, o => o.name == "Explosion");
		Player.Step(104);
		Assert.Equal(50, body[5].drag);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void BombsTurnIntoTheirLevelsKinds()
	{
		Fall.Level(1);
		Player.Step(20);
		BubbleInitiation b = Fall.Bubbles;
		string Becomes(GameObject prefab, params int[] levels) =>
			string.Join(" ", levels.Select(n => Fall.Becomes(prefab, n).GetType().Name.Replace("Script", "")));
		// One prefab is read at each listed level in turn, with Script dropped from each type
		// name.
		Assert.Equal("SatBomb Bomb FlamBomb FrogBomb Bomb", Becomes(b.bombObject, 1, 2, 3, 4, 5));
		Assert.Equal("SatBomb SatBomb", Becomes(b.satellite, 4, 6));
		Assert.Equal("FlamBomb FrogBomb", Becomes(b.flamingoObject, 3, 4));
		Assert.Equal("FrogBomb FireballBomb FireballBomb", Becomes(b.frogObject, 4, 5, 6));
		Assert.Equal("FireballBomb", Becomes(b.rockObject, 6));
		// The new one keeps the lane and the player object and takes the mute setting.
		StatHolderScript.soundoff = true;
		var flamingo = (FlamBombScript)Fall.Becomes(b.bombObject, 3, 3);
		Assert.Equal((3, GameObject.Find("CameraHolder"), true), (flamingo.C1L2R3, flamingo.monkeyObject, flamingo.audio.mute));
		Assert.InRange(flamingo.gameObject.transform.eulerAngles.y, 130, 209);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void ANewGamesSatellitesBecomeFlamingosAtLevelThreeThenFrogs()
	{
		Falling.Load();
		Player.Step(20);
		var lanes = Fall.All<SatBombScript>().Select(s => s.C1L2R3).OrderBy(l => l).ToList();
		Assert.Equal(10, lanes.Count);
		// A fall to -1012 reaches level three, where each satellite is replaced in its own lane by
		// a flamingo aimed at the new game's monkey; -1512 then brings frogs in the same lanes.
		Falling.FallTo(-1012);
		Player.Step();
		Assert.Empty(Fall.All<SatBombScript>());
		Assert.Equal(lanes, Fall.All<FlamBombScript>().Select(f => f.C1L2R3).OrderBy(l => l));
		Assert.All(Fall.All<FlamBombScript>(), f => Assert.Equal(Falling.Monkey.gameObject, f.monkeyObject));
		Falling.FallTo(-1512);
		Player.Step();
		Assert.Equal(lanes, Fall.All<FrogBombScript>().Select(f => f.C1L2R3).OrderBy(l => l));
		Assert.Empty(Player.errors);
	}
}
