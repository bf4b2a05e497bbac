/*
 * Builds a scene by hand around a bare object named Root and puts one object for each following,
 * facing or chasing script near it. It checks where each one sits or points after one frame, then
 * moves Root to x 100 and checks how each catches up, expires or fires. Near compares vectors to
 * within 0.001, and On makes a named object at a point and adds the component to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FollowersTests
{
	static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).magnitude < 1e-3f, $"{want} != {got}");
	static T On<T>(string name, Vector3 at) where T : Component => Scenes.Add<T>(Scenes.Make(name, at));

	[Fact]
	public void FollowersTrackTheirTargetsAndFacersTurnToTheirPoint()
	{
		Game.Fresh();
		Camera camera = Scenes.MainCamera(new Vector3(0, 0, -10));
		GameObject monkey = Scenes.Make("Root", new Vector3(1, 2, 3));
		// Turned 90 degrees about y, Root faces +x, so a follower with faceForward is expected to
		// point along Vector3.right.
		monkey.transform.rotation = Quaternion.Euler(0, 90, 0);
		var follow = On<FollowTransform>("Follower", Vector3.zero);
		follow.targetTransform = monkey.transform;
		follow.faceForward = true;
		// Starts at the origin and is expected to cover a tenth of the way to Root, (0.1, 0.2,
		// 0.3), in one frame.
		On<LerpToTarget>("Lerper", Vector3.zero).target = monkey;
		var facer = On<FaceTheCamera>("Facer", new Vector3(0, 0, 5));
		var pointer = On<FaceThePoint>("Pointer", new Vector3(5, 0, 0));
		pointer.anObject = monkey;
		pointer.x90 = false;
		var unaimed = On<FaceThePoint>("Unaimed", new Vector3(0, 0, 9));
		// The tail fire is expected to keep its own x and z and take CoreSnake's y of 7.
		Scenes.Make("CoreSnake", new Vector3(0, 7, 0), Scenes.Make("BackGuide", Vector3.zero).transform);
		var tail = On<TailFireScript>("TailFire", new Vector3(4, 0, 4));
		On<ShroomScript>("Shroom", Vector3.zero).monkeyObject = monkey;
		var devil = On<DevilScript>("Devil", Vector3.zero);
		devil.monkeyObject = monkey;
		devil.fireBallParticle = Player.Prefab(new GameObject("Fireball"));
		var lava = On<LavaBurstScript>("LavaBurst", new Vector3(0, -3, 0));
		lava.monkeyRoot = monkey;
		// Two units from the camera at z -10; after one frame it is expected 1.9 to 1.91 away.
		GameObject fly = Scenes.Make("PingFly", new Vector3(0, 0, -8));
		fly.AddComponent<Animation>();
		Scenes.Add<PingFlyScript>(fly);

		Player.Step();
		Near(monkey.transform.position, follow.transform.position);
		Near(Vector3.right, follow.transform.forward);
		Near(new Vector3(0.1f, 0.2f, 0.3f), GameObject.Find("Lerper").transform.position);
		Near(Vector3.back, facer.transform.up);
		Near(new Vector3(-4, 2, 3).normalized, pointer.transform.forward);
		Near(Vector3.forward, unaimed.transform.forward); // with no point to face it stays still
		Near(new Vector3(4, 7, 4), tail.transform.position);
		GameObject shroom = GameObject.Find("Shroom");
		// The mushroom is expected at 0.8 scale, on Root's x and y with z two less.
		Near(Vector3.one * 0.8f, shroom.transform.localScale);
		Near(new Vector3(1, 2, 1), shroom.transform.position);
		Near(monkey.transform.position, devil.transform.position);
		Near(new Vector3(0, 0, 2), GameObject.Find("Fireball").transform.position);
		float lavaX = lava.transform.position.x;
		Assert.InRange(lavaX, -5f, 6f);
		Near(Vector3.one * 0.2f, fly.transform.localScale);
		Assert.Equal("Fly", fly.animation.playing);
		Assert.InRange(Vector3.Distance(fly.transform.position, camera.transform.position), 1.9f, 1.91f);

		monkey.transform.position = new Vector3(100, 2, 3);
		// 60 frames in all: the mushroom is still following, and it is gone on the 61st.
		Player.Step(59);
		Near(new Vector3(100, 2, 1), shroom.transform.position);
		Assert.True(Vector3.Distance(fly.transform.position, camera.transform.position) < 1);
		Vector3 flyAt = fly.transform.position;
		Player.Step();
		Assert.True(shroom == null);
		Assert.Equal(lavaX, lava.transform.position.x);
		// The fly is expected to move 0.01 per frame.
		Assert.InRange(Vector3.Distance(flyAt, fly.transform.position), 0.0099f, 0.0101f);
		Player.Step();
		// One frame later the lava burst is expected to jump to near Root's new x of 100.
		Assert.InRange(lava.transform.position.x, 94f, 105f);
		// The devil lasts 74 frames in all and is gone on the 75th, leaving a second fireball at
		// Root's x and y with z 5.
		Player.Step(12);
		Assert.True(devil != null);
		Player.Step();
		Assert.True(devil == null);
		Near(new Vector3(100, 2, 5), Player.Objects.Last(o => o.name == "Fireball").transform.position);
		Assert.Equal(2, Player.Objects.Count(o => o.name == "Fireball"));
		Assert.Empty(Player.errors);
	}
}
