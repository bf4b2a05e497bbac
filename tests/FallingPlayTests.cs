/*
 * Plays scene 1 frame by frame and checks the falling monkey: how far it has fallen and its level,
 * the pushes from keys, swipes and tilt, the HUD face, the candies, the quit box and the menu.
 * Load and Resume both reset the engine before they build scene 1. Resume sets StatHolderScript
 * only after that reset, so the scene's Start reads a run that is already under way. Press, Click
 * and FallTo each play one frame with their input in place. Every test ends by requiring
 * Player.errors to be empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 1 as the tests play it.
public static class Falling
{
	/// <summary>
	/// Looked up again on each access, so after a reload it returns the new scene's component,
	/// which MonkeyHealthTests relies on when it compares with Assert.Same and Assert.NotSame.
	/// </summary>
	public static FallingMonkey Monkey => GameObject.Find("CameraHolder").GetComponent<FallingMonkey>();
	public static Transform Root => GameObject.Find("PingDong/Root").transform;

	// Scene 1 after its first frame, the device held upright.
	public static FallingMonkey Load()
	{
		Game.Load(1);
		// Set before the first Step, so the first frame already reads an upright device.
		Input.deviceOrientation = DeviceOrientation.Portrait;
		Player.Step();
		return Monkey;
	}

	// Scene 1 loaded again after a lost life, its Start taking the run from StatHolderScript.
	public static FallingMonkey Resume(int level, int lives)
	{
		// Game.Fresh puts every script static back to its start value, so the run values below
		// must come after it or they would be wiped.
		Game.Fresh();
		StatHolderScript.gameOn = true;
		StatHolderScript.theLevel = level;
		StatHolderScript.numberOfLives = lives;
		Application.loadedLevel = 1;
		Scenes.Load(1);
		Input.deviceOrientation = DeviceOrientation.Portrait;
		Player.Step();
		return Monkey;
	}

	public static void Press(KeyCode key)
	{
		// The key counts as held and released for one frame only; it is no longer held after that
		// Step.
		Input.held.Add(key);
		Input.released.Add(key);
		Player.Step();
		Input.held.Remove(key);
	}

	public static void Click(float x, float y)
	{
		// Gives only a GUI point for the frame, with no mouse button held, unlike Screens.Click.
		GUI.click = new Vector2(x, y);
		Player.Step();
	}

	// Puts the monkey at a height and plays a frame.
	public static void FallTo(float y)
	{
		// Keeps x and z and plays the frame from the new height, so the distance is read as minus
		// y: FallTo(-612.4f) gives 612 feet.
		Root.position = new Vector3(Root.position.x, y, Root.position.z);
		Player.Step();
	}

	/// <summary>
	/// Counts live objects by exact name, and Played counts every play of a clip so far in the
	/// test.
	/// </summary>
	public static int Count(string name) => Player.Objects.Count(o => o.name == name);
	public static int Played(string clip) => AudioSource.played.Count(c => c.name == clip);
}

public class FallingPlayTests
{
	[Fact]
	public void TheMonkeyFallsAndIsPushedByKeysSwipesAndTilt()
	{
		FallingMonkey monkey = Falling.Load();
		// Level 1 starts with gravity -2.8, and the HUD's first frame draws these ten items in
		// this order; the face sits at index 5.
		Assert.Equal(new Vector3(0, -2.8f, 0), Physics.gravity);
		Assert.Equal(new[] { "centerInterface", "topLeftInterface", "topRightInterface", "0", "0", "face01",
			"lifeShroom", "lifeShroom", "lifeShroom", "lifeShroom" }, GUI.drawn);
		Falling.FallTo(-612.4f);
		Assert.Equal(612, monkey.distanceFallen);
		// 612 feet is past the 500-foot threshold, so the level is 2.
		Assert.Equal(2, FallingMonkey.level);
		Assert.Contains("612", GUI.drawn);

		Rigidbody body = Falling.Root.GetComponent<Rigidbody>();
		// The downward speed that one 0.02 s step of level 2's gravity (-3.8) adds to each push.
		float fall = -3.8f * 0.02f;
		void Pushes(System.Action input, Vector3 expected)
		{
			// Zeroing first leaves only the push and one step of gravity; clearing touches
			// afterwards keeps a swipe from acting again in the next call.
			body.velocity = Vector3.zero;
			input();
			Player.Step();
			Input.touches.Clear();
			// Root's drag of 5 takes a tenth off after the push.
			Assert.True((body.velocity - expected * 0.9f).magnitude < 0.01f, body.velocity.ToString());
		}
		// The arrows push 180 sideways or upward and 200 downward.
		Pushes(() => Input.released.Add(KeyCode.LeftArrow), new Vector3(-180, fall, 0));
		Pushes(() => Input.released.Add(KeyCode.RightArrow), new Vector3(180, fall, 0));
		Pushes(() => Input.released.Add(KeyCode.UpArrow), new Vector3(0, 180 + fall, 0));
		Pushes(() => Input.released.Add(KeyCode.DownArrow), new Vector3(0, -200 + fall, 0));
		Touch Swipe(float x, float dx, float dy) => new Touch { position = new Vector2(x, 240), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved };
		// Only the larger axis of a swipe counts: dx 10 gives 40 sideways and dy 20 gives 20
		// upward, while a swipe at x 700 gives no push.
		Pushes(() => Input.touches.Add(Swipe(400, 10, 2)), new Vector3(40, fall, 0));
		Pushes(() => Input.touches.Add(Swipe(400, 2, 20)), new Vector3(0, 20 + fall, 0));
		Pushes(() => Input.touches.Add(Swipe(700, 10, 2)), new Vector3(0, fall, 0));

		// A tilt of 0.5 turns the gravity 9 sideways in the opposite direction, 0.1 lies inside
		// the dead zone, and y stays at level 2's -3.8 throughout.
		Input.acceleration = new Vector3(0, 0.5f, 0);
		Player.Step();
		Assert.Equal(new Vector3(-9, -3.8f, 0), Physics.gravity);
		Input.acceleration = new Vector3(0, -0.5f, 0);
		Player.Step();
		Assert.Equal(new Vector3(9, -3.8f, 0), Physics.gravity);
		Input.acceleration = new Vector3(0, 0.1f, 0);
		Player.Step();
		Assert.Equal(new Vector3(0, -3.8f, 0), Physics.gravity);
		// Lying flat, a tilt back inside the dead zone gives the level's gravity again.
		Input.deviceOrientation = DeviceOrientation.FaceUp;
		Input.acceleration = new Vector3(0, -0.5f, 0);
		Player.Step();
		Input.acceleration = Vector3.zero;
		Player.Step();
		Assert.Equal(new Vector3(0, -3.8f, 0), Physics.gravity);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheExamplesStartHoldsThePhoneUprightSoALevelsGravityApplies()
	{
		Game.Fresh();
		// The console is swapped for a script of commands and restored in finally, so later tests
		// do not read this string or write into it.
		var (input, output) = (System.Console.In, System.Console.Out);
		var shown = new System.IO.StringWriter();
		// Clicks Play on the menu, tilts one way, then tilts back to flat, with five frames after
		// each command.
		System.Console.SetIn(new System.IO.StringReader("click 400 390\nwait 5\ntilt 0.5\nwait 5\ntilt 0\nwait 5\n"));
		System.Console.SetOut(shown);
		try { Program.Main(); }
		finally { System.Console.SetIn(input); System.Console.SetOut(output); }
		Assert.StartsWith("scene 1", shown.ToString());
		// Level 1's plain gravity with no sideways part means the closing tilt of 0 undid the tilt
		// of 0.5.
		Assert.Equal(new Vector3(0, -2.8f, 0), Physics.gravity);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void EachThresholdPassedRaisesTheLevelAndItsGravity()
	{
		Falling.Load();
		// Each row gives feet, expected level and expected gravity y. A threshold counts only once
		// the fall passes it (500 stays at level 1, 501 is level 2), and gravity falls by 1 per
		// level from -2.8 until level 7 returns to -2.8.
		foreach (var (feet, level, gravity) in new[] { (500, 1, -2.8f), (501, 2, -3.8f), (1000, 2, -3.8f), (1001, 3, -4.8f),
			(1501, 4, -5.8f), (2001, 5, -6.8f), (2501, 6, -7.8f), (3001, 7, -2.8f) })
		{
			Falling.FallTo(-feet);
			// The feet are in both tuples so that a failing row shows which depth it was.
			Assert.Equal((feet, level, gravity), (feet, FallingMonkey.level, Physics.gravity.y));
		}
		// Levels only go up: climbing back keeps level 7.
		Falling.FallTo(-10);
		Assert.Equal(7, FallingMonkey.level);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheHudFaceFollowsHealthAndTheArmorIconShowsWithArmor()
	{
		FallingMonkey monkey = Falling.Load();
		// The rows test edges: 85 gives face01, 84 and 71 give face02, 70 gives face03, each ten
		// lower gives the next face, 10 and 1 give face09, and 0 gives face10.
		foreach (var (health, face) in new[] { (85, "face01"), (84, "face02"), (71, "face02"), (70, "face03"), (60, "face04"),
			(50, "face05"), (40, "face06"), (30, "face07"), (20, "face08"), (10, "face09"), (1, "face09"), (0, "face10") })
		{
			monkey.monkeyLife = health;
			Player.Step();
			Assert.Equal((health, face), (health, GUI.drawn[5]));
		}
		Assert.DoesNotContain("armor", GUI.drawn);
		monkey.AddArmor(5);
		Player.Step();
		Assert.Contains("armor", GUI.drawn);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void CandiesComeOnlyOnLevelOne()
	{
		Falling.Load();
		bool Candies() => Player.Objects.Any(o => o.name.StartsWith("OneEyeCandy"));
		int steps = 0;
		while (!Candies() && steps++ < 500) Player.Step();
		Assert.True(Candies());
		// At level 2, with the candies already there destroyed, 500 more frames must bring no new
		// one.
		Falling.FallTo(-501);
		foreach (var candy in Player.Objects.Where(o => o.name.StartsWith("OneEyeCandy")).ToList()) Object.Destroy(candy);
		Player.Step(500);
		Assert.False(Candies());
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheQuitBoxFreezesTimeNoResumesAndYesQuits()
	{
		Falling.Load();
		// Each of the three keys opens the same box: time stops, so the root's height holds over
		// ten frames, and the click at (475, 245) resumes.
		foreach (KeyCode key in new[] { KeyCode.Escape, KeyCode.Home, KeyCode.Q })
		{
			Falling.Press(key);
			Assert.Equal(0, Time.timeScale);
			Assert.Contains("Yes", GUI.drawn);
			float y = Falling.Root.position.y;
			Player.Step(10);
			Assert.Equal(y, Falling.Root.position.y);
			Falling.Click(475, 245);
			Assert.Equal(1, Time.timeScale);
			Assert.False(Falling.Monkey.messagebox);
		}
		Falling.Press(KeyCode.Escape);
		// The click at (325, 245) in the box requests quit.
		Falling.Click(325, 245);
		Assert.True(Application.quitRequested);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheMenuTogglesGodModeAndJumpsToTheNextLevel()
	{
		FallingMonkey monkey = Falling.Load();
		monkey.monkeyLife = 50;
		Falling.Press(KeyCode.M);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("GOD", GUI.drawn);
		// (270, 295) turns god mode on; the test expects life to go from 50 to 60 and hits to
		// leave it there.
		Falling.Click(270, 295);
		Assert.Equal((60, true, 1f), (monkey.monkeyLife, monkey.monkeygod, Time.timeScale));
		monkey.MinusLife(30);
		Assert.Equal(60, monkey.monkeyLife);
		Falling.Press(KeyCode.M);
		// (390, 295) turns god mode off, so the next hit of 30 takes 60 down to 30.
		Falling.Click(390, 295);
		Assert.False(monkey.monkeygod);
		monkey.MinusLife(30);
		Assert.Equal(30, monkey.monkeyLife);

		foreach (int level in new[] { 2, 3 })
		{
			Falling.Press(KeyCode.M);
			// (530, 295) jumps a level: to 2 at 499 feet, then to 3 at 999, with the root's y and
			// StatHolderScript kept in step.
			Falling.Click(530, 295);
			int feet = level == 2 ? 499 : 999;
			Assert.Equal((level, feet, -feet, feet, level), (FallingMonkey.level, monkey.distanceFallen,
				(int)Falling.Root.position.y, StatHolderScript.totalFeet, StatHolderScript.theLevel));
			// The distance checks then give the level of the thresholds passed: 2 at 499 (none
			// passed, so it stays) and at 999 alike, until the fall passes 1000.
			Player.Step(5);
			Assert.Equal(2, FallingMonkey.level);
		}
		Assert.Empty(Player.errors);
	}
}
