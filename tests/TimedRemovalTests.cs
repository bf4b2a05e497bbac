/*
 * Builds one scene of self-removing pieces: a spark with DestroySelf and SoundWhenDie, near and
 * far GoAwayWhenFar objects, a ring of stars and two falling rocks. It checks the frame on which
 * each piece goes, and how soundoff mutes sound. A level load then shows the StatHolder and its
 * totalCoins survive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimedRemovalTests
{
	static T On<T>(string name, Vector3 at) where T : Component => Scenes.Add<T>(Scenes.Make(name, at));

	/// <summary>
	/// The rock starts 1.2 above a ground collider and moves down at the given speed without
	/// gravity; on impact ExplodingFall leaves its Rubble and Blast prefabs.
	/// </summary>
	static GameObject Rock(float x, float speed)
	{
		var fall = On<ExplodingFall>("Rock" + speed, new Vector3(x, 1.2f, 0));
		fall.myObject = Player.Prefab(new GameObject("Rubble"));
		fall.myExplosionObject = Player.Prefab(new GameObject("Blast"));
		fall.gameObject.AddComponent<SphereCollider>();
		var body = fall.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(0, -speed, 0);
		Scenes.Make("Ground", new Vector3(x, 0, 0)).AddComponent<SphereCollider>();
		return fall.gameObject;
	}

	[Fact]
	public void EffectsGoInTimeAndTheStatHolderOutlivesASceneLoad()
	{
		Game.Fresh();
		Player.LoadScene = n => { };
		StatHolderScript.soundoff = true;
		StatHolderScript.totalCoins = 7;
		Scenes.MainCamera(new Vector3(0, 0, -10));
		Scenes.Make("StatHolder", Vector3.zero).AddComponent<StatHolderScript>();
		GameObject spark = Scenes.Make("Spark", Vector3.zero);
		spark.AddComponent<DestroySelf>();
		AudioSource sound = spark.AddComponent<AudioSource>();
		Scenes.Add<SoundWhenDie>(spark);
		On<GoAwayWhenFar>("Near", new Vector3(0, 0, 20));
		On<GoAwayWhenFar>("Far", new Vector3(0, 0, 21));
		GameObject ring = On<AudioSource>("Ring", Vector3.zero).gameObject;
		Scenes.Add<RingOfStarsScript>(ring);
		GameObject fast = Rock(10, 10), slow = Rock(-10, 2);

		Player.Step();
		// An object at z 21 goes on the first frame and one at 20 stays.
		Assert.True(GameObject.Find("Far") == null && GameObject.Find("Near") != null);
		// Only tweetSound plays on the first frame, and the ring's source is muted while soundoff
		// is set.
		Assert.Equal("tweetSound", AudioSource.played.Single().name);
		Assert.True(ring.audio.mute);
		float tilt = ring.transform.eulerAngles.z;
		// The ring's tilt falls between -20 and 19 degrees, which wraps to 340 through 360 for
		// negatives.
		Assert.True(tilt <= 19 || tilt >= 340);
		Player.Step();
		Assert.True(fast == null);
		// The fast rock hits on the second frame and leaves Rubble at the ground's x.
		Assert.Equal(new Vector3(10, 0.8f, 0), GameObject.Find("Rubble").transform.position);
		Player.Step(24);
		Assert.True(GameObject.Find("Blast") != null);
		Player.Step();
		// The blast lasts 25 frames.
		Assert.True(GameObject.Find("Blast") == null);
		Player.Step(3);
		Assert.True(spark != null && slow != null);
		// After 30 frames the spark and slow rock remain, and only one Rubble exists.
		Assert.Single(Player.Objects, o => o.name == "Rubble");
		// soundoff is cleared before the spark goes, so its death sound plays unmuted.
		StatHolderScript.soundoff = false;
		Player.Step();
		Assert.True(spark == null);
		Assert.False(sound.mute);
		Assert.Equal("soundToMake", AudioSource.played.Last().name);
		Player.Step(119);
		Assert.True(ring != null);
		Player.Step();
		// The ring is present at frame 150 and gone on frame 151.
		Assert.True(ring == null);

		Application.LoadLevel(2);
		Player.Step();
		// The load removes the Rubble but keeps the StatHolder and its coins.
		Assert.True(GameObject.Find("Rubble") == null && GameObject.Find("StatHolder") != null);
		Assert.Equal(7, StatHolderScript.totalCoins);
		Assert.Empty(Player.errors);
	}
}
