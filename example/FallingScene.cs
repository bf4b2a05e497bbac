using UnityEngine;

public static partial class Scenes
{
	// The play plane of the falling level: the monkey keeps its z, the lanes put things on it.
	const float Plane = -30.6f;

	// Scene 1: the monkey falls through six levels with the camera holder after it; the level's
	// pickups, enemies and bombs come from BubbleInitiation and turn into each level's kind.
	public static void Falling()
	{
		// The ragdoll: the root with the limbs hanging on it (the stand-in has no joints, so the
		// limbs take no gravity of their own and move with the root unless pushed) and the mesh.
		var pingDong = Make("PingDong", Vector3.zero);
		var root = Make("Root", new Vector3(0, 0, Plane), pingDong.transform, "Monkey");
		root.AddComponent<Rigidbody>();
		root.AddComponent<SphereCollider>().radius = 1;
		string[] limbs = { "LThigh", "LShin", "LUpperArm", "LForearm", "RUpperArm", "RForearm", "RThigh", "RShin" };
		for (int i = 0; i < limbs.Length; i++)
			Make(limbs[i], root.transform.position + new Vector3(i < 4 ? -0.4f : 0.4f, i % 2 == 0 ? 0.5f : -0.5f, 0), root.transform)
				.AddComponent<Rigidbody>().useGravity = false;
		Make("Box001", Vector3.zero, pingDong.transform).AddComponent<Renderer>();

		var holder = Make("CameraHolder", new Vector3(0, 0, Plane - 12));
		holder.AddComponent<AudioSource>();
		var monkey = Add<FallingMonkey>(holder);
		Add<SoundTrackScript>(holder);
		MainCamera(holder.transform.position, holder.transform);
		monkey.monkeyObject = root;
		monkey.backGuide = Make("BackGuide", new Vector3(0, 0, Plane + 20));
		Make("CoreSnake", new Vector3(0, -2600, Plane + 20), monkey.backGuide.transform);
		monkey.frontGuide = Make("FrontGuide", new Vector3(0, 0, Plane - 5));
		monkey.myFaceOfDeath = Make("FaceOfDeath", new Vector3(0, -5, Plane));
		monkey.myFaceOfDeath.AddComponent<Renderer>().enabled = false;
		monkey.skelObject = Prefab<Rigidbody>("Skeleton").gameObject;
		monkey.oneEyeCandyA = Prefab<EyeCandyPiece>("OneEyeCandyA").gameObject;
		monkey.oneEyeCandyB = Prefab<EyeCandyPiece>("OneEyeCandyB").gameObject;
		monkey.oneEyeCandyC = Prefab<EyeCandyPiece>("OneEyeCandyC").gameObject;

		// The stage events: shuttles at 2 and 3, the sky diver at 4, the volcano girl at 5, the
		// core and its lava at 6, the vortex (and the skull above it) at 7.
		monkey.levelTwoTrans = Stage<ShuttleScript>("Shuttle", new Vector3(8, -520, Plane)).gameObject;
		monkey.levelThreeTrans = Stage<ShuttleScript>("Shuttle2", new Vector3(-8, -1020, Plane)).gameObject;
		monkey.levelFourTrans = Stage<SkyDiverScript>("SkyDiver", new Vector3(6, -1520, Plane)).gameObject;
		var girl = Prefab<VolcanoGirlScript>("VolcanoGirl");
		girl.gameObject.AddComponent<AudioSource>();
		girl.gameObject.AddComponent<Animation>();
		monkey.volcanoGirl = girl.gameObject;
		var core = Add<CoreTransitionScript>(Make("TheCore", new Vector3(0, -2700, Plane + 10)));
		core.lavaPlane = Make("LavaPlane", core.transform.position + Vector3.up * 5, core.transform);
		core.lavaPlane.AddComponent<Renderer>();
		monkey.theCore = core.gameObject;
		// The vortex is wide enough to catch the monkey anywhere across the play (its top at -3092);
		// the skull waits just below the level-7 line, where the falling monkey meets it first.
		monkey.vortex = Make("Vortex", new Vector3(0, -3142, Plane));
		Add<LastVortexScript>(monkey.vortex).gameObject.AddComponent<SphereCollider>().radius = 50;
		var skull = Stage<CoreVortexSkullTransitionScript>("CoreSkull", new Vector3(0, -3005, Plane));
		skull.theSkull = skull.gameObject;
		skull.gameObject.AddComponent<SphereCollider>().radius = 3;
		Make("BombReplacer", new Vector3(0, -1000, Plane));

		// The level's population and what each thing turns into or leaves behind.
		GameObject sparkle = Effect("Sparkle"), explosion = Effect("Explosion");
		var bubbles = Add<BubbleInitiation>(Make("BubbleInitiation", new Vector3(0, 60, Plane)));
		bubbles.monkeyObject = holder;
		bubbles.blueBubble = Thing<BlueBallScript>("BlueBall").gameObject;
		var coin = Thing<CoinBubbleScript>("Coin");
		var armor = Thing<ArmorScript>("Armor");
		var health = Thing<HealthScript>("Health");
		var life = Thing<LifeScript>("Life");
		coin.particleObject = armor.particleObject = health.particleObject = life.particleObject = sparkle;
		bubbles.coin = coin.gameObject;
		bubbles.armorObject = armor.gameObject;
		bubbles.healthObject = health.gameObject;
		bubbles.lifeObject = life.gameObject;

		var toby = Thing<TobyScript>("Toby");
		var eater = Thing<PeopleEaterScript>("PeopleEater");
		var spike = Thing<SpikeBallScript>("SpikeBall");
		var geo = Thing<GeoBroScript>("GeoBro");
		var snake = Thing<NewSnakeScript>("Snake");
		snake.gameObject.AddComponent<Animation>();
		snake.daBones = Effect("Bones");
		snake.poof = Effect("Poof");
		var slime = Thing<SlimeBallScript>("SlimeBall");
		slime.gameObject.AddComponent<Rigidbody>();
		var tikiRig = Make("TikiRig", Vector3.zero);
		var tiki = Add<TikimanScript>(Make("Tikiman", Vector3.zero, tikiRig.transform));
		tiki.gameObject.AddComponent<AudioSource>();
		tiki.slimePort = Make("SlimePort", new Vector3(0, 0, 1), tiki.transform);
		tiki.slimeBall = slime.gameObject;
		tiki.spikeObject = geo.gameObject;
		Player.Prefab(tikiRig);
		toby.spikeObject = eater.spikeObject = spike.gameObject;
		eater.snakeObject = geo.snakeObject = spike.theSnake = snake.gameObject;
		spike.toby = toby.gameObject;
		spike.peopleEater = eater.gameObject;
		spike.tikiPygmy = tikiRig;
		spike.theDude = geo.gameObject;
		bubbles.toby = toby.gameObject;
		bubbles.peopleEater = eater.gameObject;
		bubbles.spikeObject = spike.gameObject;
		bubbles.tikiObject = tikiRig;
		bubbles.dudeObject = geo.gameObject;
		bubbles.snakeObject = snake.gameObject;

		var bomb = Thing<BombScript>("Bomb");
		var satellite = Thing<SatBombScript>("Satellite");
		var flamingo = Thing<FlamBombScript>("Flamingo");
		Add<FlamingoScript>(flamingo.gameObject).gameObject.AddComponent<Animation>();
		var frog = Thing<FrogBombScript>("FrogBomb");
		var fireball = Thing<FireballBombScript>("FireballBomb");
		bomb.myExplosionObject = satellite.myExplosionObject = flamingo.myExplosionObject = frog.myExplosionObject = fireball.myExplosionObject = explosion;
		bomb.satellite = satellite.gameObject;
		bomb.flamingo = satellite.flamingo = flamingo.gameObject;
		bomb.frogBomb = flamingo.frogBomb = frog.gameObject;
		frog.fireBomb = fireball.gameObject;
		bubbles.bombObject = bomb.gameObject;
		bubbles.satellite = satellite.gameObject;
		bubbles.flamingoObject = flamingo.gameObject;
		bubbles.frogObject = frog.gameObject;
		bubbles.rockObject = fireball.gameObject;

		// The placed ones: a frog bubble in the middle lane and a bat flying between its markers.
		var frogBubble = Stage<FrogBubbleScript>("FrogBubble", new Vector3(0, -1300, Plane));
		frogBubble.gameObject.AddComponent<SphereCollider>();
		frogBubble.monkeyObject = holder;
		frogBubble.spikeObject = spike.gameObject;
		frogBubble.C1L2R3 = 1;
		var bat = Stage<BigBatScript>("BigBat", new Vector3(0, -1200, Plane));
		bat.gameObject.AddComponent<SphereCollider>();
		Add<BatScript>(bat.gameObject).gameObject.AddComponent<Animation>();
		bat.marker01 = Make("BatMarker01", new Vector3(-15, -1200, Plane));
		bat.marker02 = Make("BatMarker02", new Vector3(15, -1200, Plane));
		bat.monkeyRoot = root;
		bat.camHolder = holder;
	}

	// A placed object of the level with its behaviour and a sound source.
	static T Stage<T>(string name, Vector3 position) where T : Component
	{
		var made = Make(name, position);
		made.AddComponent<AudioSource>();
		return Add<T>(made);
	}

	// The template of a spawned thing: its behaviour, a collider and a sound source.
	static T Thing<T>(string name) where T : Component
	{
		T made = Prefab<T>(name);
		made.gameObject.AddComponent<SphereCollider>();
		made.gameObject.AddComponent<AudioSource>();
		return made;
	}
}
