/*
 * Tests score posting and sharing on game-over scene 2 and win scene 5 against a local
 * ScoreServer. Each test gets a ScoreServer on a free loopback port and points Scenes.scoreAddress
 * at it. It then builds the scene after a fixed run, types a name and clicks buttons by screen
 * position. Finally it checks what the server stored and what FacebookAndroid and TwitterAndroid
 * recorded. Dispose stops the server after each test.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class ScoreTests : IDisposable
{
	readonly ScoreServer server;

	public ScoreTests()
	{
		// Port 0 makes the OS choose a free port; the listener is stopped so the server can bind
		// that port.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server = new ScoreServer(port);
		Scenes.scoreAddress = server.address;
	}

	public void Dispose() => server.Stop();

	// Scene 2 or 5 after a run of 500 feet and 12 coins, played up to where its name field shows
	// unless told the frames.
	static dynamic Build(int scene, int frames = 0)
	{
		Game.Fresh();
		StatHolderScript.totalFeet = 500;
		StatHolderScript.totalCoins = 12;
		Player.LoadScene = n => { };
		Application.loadedLevel = scene;
		Scenes.Load(scene);
		// With no frame count given, scene 5 needs 240 frames before its name field shows and
		// scene 2 needs one.
		Player.Step(frames > 0 ? frames : scene == 5 ? 240 : 1);
		return GameObject.Find(scene == 5 ? "EarthDestruction" : "GameOverScreen").GetComponent(scene == 5 ? typeof(EarthDestructionScript) : typeof(GameOverScreenWelvavel));
	}

	// Frames go on while the real HTTP answer comes in.
	static void StepUntil(Func<bool> done)
	{
		// The reply arrives on another thread, so this polls at most 400 frames with a 5 ms sleep
		// each; if done never turns true, the assert fails the test instead of looping on.
		for (int i = 0; i < 400 && !done(); i++) { Player.Step(); Thread.Sleep(5); }
		Assert.True(done());
	}

	/// <summary>
	/// The server adds scores from its own thread, so the count is read under the same lock.
	/// </summary>
	int Posted() { lock (server.scores) return server.scores.Count; }

	[Theory, InlineData(2), InlineData(5)]
	public void ShareWithANamePostsTheScoreOnceThenOnFacebookAndTheListShowsIt(int scene)
	{
		dynamic screen = Build(scene);
		GUI.typed = "Ann Lee";
		Player.Step();
		Screens.Click(500, 420);
		StepUntil(() => FacebookAndroid.signedIn);
		ScoreServer.Score score = server.scores.Single();
		string gamename = screen.gamename;
		// The expected 6000 equals Build's 500 feet times 12 coins; the hash is the MD5 of
		// gamename followed by the screen's secretKey.
		Assert.Equal(("Ann Lee", 6000, gamename, Md5.Md5Sum(gamename + screen.secretKey)), (score.name, score.score, score.gamename, score.hash));
		// The Facebook post comes between 95 and 105 frames after sign-in.
		Player.Step(95);
		Assert.Empty(FacebookAndroid.posts);
		Player.Step(10);
		Assert.Contains("Total Score:6000", FacebookAndroid.posts.Single());
		// A second Share must post neither the score nor a second Facebook message.
		Screens.Click(500, 420);
		Player.Step(5);
		Thread.Sleep(100);
		Assert.Equal(1, Posted());
		Assert.Single(FacebookAndroid.posts);

		// Built again with one frame, the screen still shows the placeholder, then fills in lines
		// of name, tab, score.
		screen = Build(scene, 1);
		GUIText list = screen.gameObject.guiText;
		Assert.Equal("Loading Scores", list.text);
		StepUntil(() => list.text != "Loading Scores");
		Assert.Equal("Ann Lee\t6000\n", list.text);
		Assert.Empty(Player.errors);
	}

	[Theory, InlineData(2), InlineData(5)]
	public void TweetAsksForANameThenSignsInPostsAndShowsTheMessageAndShareStillGoesToFacebook(int scene)
	{
		dynamic screen = Build(scene);
		// With no name typed, Tweet and Share send nothing; the sleep gives any stray request time
		// to reach the server.
		Screens.Click(700, 420);
		Screens.Click(500, 420);
		Assert.Equal("Enter Your Name", (string)screen.username);
		Player.Step(5);
		Thread.Sleep(100);
		Assert.Equal(0, Posted());
		GUI.typed = "Ann";
		Player.Step();
		Screens.Click(700, 420);
		StepUntil(() => TwitterAndroid.posts.Count > 0);
		Assert.True(TwitterAndroid.signedIn);
		Assert.Contains("Total Score:6000", TwitterAndroid.posts.Single());
		Assert.Equal(1, Posted());
		Player.Step();
		Assert.Contains("Message Posted Successfully!", GUI.drawn);
		// Clicking here dismisses the message.
		Screens.Click(400, 295);
		Player.Step();
		Assert.DoesNotContain("Message Posted Successfully!", GUI.drawn);
		Assert.Single(TwitterAndroid.posts);
		Assert.Empty(FacebookAndroid.posts);
		// Share after a tweet still posts once to Facebook, but the score is not sent again.
		Screens.Click(500, 420);
		StepUntil(() => FacebookAndroid.signedIn);
		Player.Step(105);
		Assert.Single(FacebookAndroid.posts);
		Assert.Single(TwitterAndroid.posts);
		Assert.Equal(1, Posted());
		Assert.Empty(Player.errors);
	}
}
