using UnityEngine;

public static partial class Scenes
{
	// Scene 4: the runner stands on top of the turning cliff tube (axis along z, radius 27), whose
	// top moves back under its feet; the devil faces it from behind the tube; pickups are spawned
	// under the tube and come round to the runner's height.
	public static void Core()
	{
		Camera camera = MainCamera(new Vector3(0, 49.7f, 121));
		camera.gameObject.AddComponent<AudioSource>();
		// Half turned about y: its top moves against the runner's facing (+x on a left turn).
		var cliff = Make("HellTubeCliff", Vector3.zero);
		cliff.transform.Rotate(0, 180, 0);
		cliff.AddComponent<SphereCollider>().radius = 27;
		var holder = Make("CoreScriptHolder", Vector3.zero);
		var runner = Make("PingDong", new Vector3(0, 27.06437f, 0), null, "Monkey");
		runner.AddComponent<CharacterController>();
		runner.AddComponent<Animation>();
		runner.AddComponent<AudioSource>();
		var devil = Make("ZyngaDevil", new Vector3(0, 30, -64));
		devil.AddComponent<Animation>();
		devil.AddComponent<AudioSource>();
		var head = Make("Head", new Vector3(0, 42, -64), devil.transform);
		head.AddComponent<SphereCollider>().radius = 3;
		head.AddComponent<Animation>();
		Add<HeadHitScript>(head).zyngaDevil = devil;

		var explosion = Effect("Explosion");
		var firstAid = Effect("FirstAid");
		var rock = Body<RockScript>("Rock", "Rock", true);
		rock.xPlosion = explosion;
		var marker = Prefab<RockMarkerScript>("RockMarker");
		marker.theRock = rock.gameObject;
		var snake = Body<SkeletonSnakeScript>("SkeletonSnake", "BoneSnake");
		snake.pingDong = snake.swoopTarget = runner;
		snake.gameObject.AddComponent<Animation>();

		var level = Add<CoreLevelScript>(holder);
		level.tubeCliff = cliff;
		level.pingDong = runner;
		level.rockTarget = marker.gameObject;
		level.skeleSnake = snake.gameObject;

		var skull = Make("DeathSkull", new Vector3(0, 36.7f, 50));
		skull.AddComponent<Renderer>().enabled = false;
		var player = Add<CorePingDongScript>(runner);
		player.tubeCliff = cliff;
		player.deathSkull = skull;
		player.pingSkeleton = Effect("PingSkeleton");
		player.thePoof = Effect("Poof");

		var handler = Add<TubeCliffRockHandler>(cliff);
		handler.theRock = rock.gameObject;
		handler.zyngaDevilHead = head;
		handler.zyngaDevil = devil;

		var hand = Make("Hand", new Vector3(8, 34, -60), devil.transform);
		var toss = Add<FireballTossScript>(hand);
		toss.fireBallObject = Effect("HeldFireball");
		toss.pingDong = runner;
		toss.spinningAtomEffect = Effect("AtomEffect");
		var flying = Body<FlyingFireballScript>("FlyingFireball", "SmallFireball");
		flying.xPlosion = explosion;
		toss.flyingFireObject = flying.gameObject;

		var boss = Add<CoreDevilScript>(devil);
		boss.pingDong = runner;
		boss.otherSwirl = Make("Swirl", devil.transform.position);
		boss.scriptHolder = holder;
		boss.tubeCliff = cliff;
		boss.circleOfStars = Effect("CircleOfStars");
		boss.head = head;
		boss.deathCamera = Make("DeathCamera", new Vector3(0, 45, 10));
		boss.detonator = Make("Detonator", new Vector3(10, 30, -56));

		var lives = Make("DevilLives", new Vector3(0, 55, -50));
		lives.AddComponent<AudioSource>();
		var icons = Add<DevilLivesScript>(lives);
		icons.life01 = Icon("DevilLife01", -4, lives);
		icons.life02 = Icon("DevilLife02", 0, lives);
		icons.life03 = Icon("DevilLife03", 4, lives);
		icons.boomPoof = Effect("BoomPoof");
		icons.theDevil = devil;

		// What is spawned bobs up to 5 toward the axis as it comes round (360 steps): from 31.2
		// under it a fireball passes the top near y 26.5 and a coin or banana near 29, on the runner.
		var spawner = Add<CoreSpawningScript>(Make("Spawner", new Vector3(0, -31.2f, 0)));
		spawner.fireBall = Body<CoreFireballScript>("Fireball", "FireBall").gameObject;
		spawner.fireBall.GetComponent<CoreFireballScript>().xplode = explosion;
		spawner.coin = Body<CoreCoinBubble>("Coin", "Coin").gameObject;
		spawner.coin.GetComponent<CoreCoinBubble>().coinParticle = Effect("CoinParticle");
		spawner.banana = Body<CoreBananaBubble>("Banana", "Banana").gameObject;
		spawner.banana.GetComponent<CoreBananaBubble>().firstAid = firstAid;
		spawner.lifeobject = Body<CoreLifeBubble>("LifeObject", "Lifeobject").gameObject;
		spawner.lifeobject.GetComponent<CoreLifeBubble>().firstAid = firstAid;
		spawner.coreScriptHolder = holder;
		spawner.cliffRock = cliff;

		// A banana and a life lying on the cliff, met after 120 steps of turning right or left.
		OnCliff<CoreBananaScript>("CliffBanana", "Banana", 150, cliff).firstAidEffect = firstAid;
		OnCliff<CoreLifescript>("CliffLife", "Lifeobject", 30, cliff).firstAidEffect = firstAid;

		// The sensors sit beyond the runner's sides (where it never goes) and tell the devil.
		foreach (int dir in new[] { -1, 1 })
		{
			var sensor = Make(dir < 0 ? "SensorLeft" : "SensorRight", new Vector3(12 * dir, 28, 0));
			sensor.AddComponent<SphereCollider>();
			var sense = Add<SensorScript>(sensor);
			sense.devilObject = devil;
			sense.dir = dir;
		}

		// The flying snake circles between two side points and a centre in front of the devil.
		var rig = Make("FlyingSnake", Vector3.zero);
		var flier = Add<FlyingSnakeKit>(Make("Snake", Vector3.zero, rig.transform));
		flier.gameObject.AddComponent<SphereCollider>();
		flier.gameObject.AddComponent<Animation>();
		flier.gameObject.AddComponent<AudioSource>();
		flier.centerPoint = Make("Centre", new Vector3(0, 36, -30), rig.transform);
		flier.sidePoint01 = Make("Side01", new Vector3(-15, 36, -30), rig.transform);
		flier.sidePoint02 = Make("Side02", new Vector3(15, 36, -30), rig.transform);
		flier.explodyBones = Effect("ExplodyBones");

		// The snake head wanders in the core sphere, with the container just ahead of it.
		var core = Make("CoreSphere", new Vector3(0, -100, 0), null, "CoreSphere");
		core.AddComponent<SphereCollider>().radius = 4;
		Make("SnakeContainer", new Vector3(0, -100, 3.1f), null, "SnakeContainer").AddComponent<SphereCollider>();
		var snakeHead = Make("SnakeHead", new Vector3(0, -100, 0));
		snakeHead.AddComponent<SphereCollider>();
		snakeHead.AddComponent<Rigidbody>().useGravity = false;
		var wander = Add<SnakeHead>(snakeHead);
		wander.target = core;
		wander.tailParticle = Effect("TailParticle");

		var pan = Make("LavaPan", new Vector3(0, -40, 0));
		pan.AddComponent<Renderer>();
		Add<CorePanScript>(pan);
	}

	// A template of a body with behaviour T: a collider, a rigidbody (gravity only when asked)
	// and a sound source, tagged.
	static T Body<T>(string name, string tag, bool gravity = false) where T : Component
	{
		T made = Prefab<T>(name);
		made.gameObject.tag = tag;
		made.gameObject.AddComponent<SphereCollider>();
		made.gameObject.AddComponent<Rigidbody>().useGravity = gravity;
		made.gameObject.AddComponent<AudioSource>();
		return made;
	}

	// A life icon of the devil with a renderer, under its holder.
	static GameObject Icon(string name, float x, GameObject holder)
	{
		var icon = Make(name, holder.transform.position + new Vector3(x, 0, 0), holder.transform);
		icon.AddComponent<Renderer>();
		return icon;
	}

	// A still pickup with behaviour T lying on the cliff at an angle (degrees from +x).
	static T OnCliff<T>(string name, string tag, float angle, GameObject cliff) where T : Component
	{
		float a = angle * Mathf.PI / 180;
		var made = Make(name, new Vector3(28 * (float)System.Math.Cos(a), 28 * (float)System.Math.Sin(a), 0), cliff.transform, tag);
		made.AddComponent<SphereCollider>();
		made.AddComponent<Rigidbody>().useGravity = false;
		return Add<T>(made);
	}
}
