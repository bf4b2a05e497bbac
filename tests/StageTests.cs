/*
 * Plays the falling scene down through its level depths with the Falling helpers. FallTo moves the
 * root, Played counts clip plays and Count counts live objects by name. The tests check that each
 * level's stage object starts once, moves and goes. They also check that level 6 fades the lava,
 * that level 7's vortex takes the monkey to scene 3, and that the soundtrack changes.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
	[Fact]
	public void EachLevelStartsItsStageObjectOnce()
	{
		Falling.Load();
		Transform shuttle = GameObject.Find("Shuttle").transform;
		float y = shuttle.position.y;
		// A level's event fires on the frame after the one that reaches the level.
		Falling.FallTo(-501);
		Player.Step();
		Assert.Equal(1, Falling.Played("shuttleSound"));
		Player.Step(298);
		// The shuttle moves 0.09 a frame for 299 frames and is gone on the 300th, its sound
		// counted once.
		Assert.Equal(y + 0.09f * 299, shuttle.position.y, 2);
		Player.Step();
		Assert.Equal(0, Falling.Count("Shuttle"));
		Assert.Equal(1, Falling.Played("shuttleSound"));

		Transform diver = GameObject.Find("SkyDiver").transform;
		y = diver.position.y;
		Falling.FallTo(-1501);
		Player.Step(10);
		// The diver rises 1 unit over 10 frames, 0.1 a frame.
		Assert.Equal(y + 1, diver.position.y, 3);
		Assert.Equal(1, Falling.Played("aaaah"));
		Player.Step(290);
		Assert.Equal(0, Falling.Count("SkyDiver"));

		Falling.FallTo(-2001);
		// The root is moved sideways to show the girl takes the root's x and rides under the main
		// camera.
		Falling.Root.position += Vector3.right * 3;
		Player.Step(10);
		Transform girl = GameObject.Find("VolcanoGirl").transform;
		Assert.Equal(1, Falling.Count("VolcanoGirl"));
		Assert.Equal(Falling.Root.position.x, girl.position.x, 3);
		Assert.Same(Camera.main.transform, girl.parent);
		Assert.Equal(1, Falling.Played("scream"));
		y = girl.position.y;
		Player.Step(10);
		// Once started, she drops more than 1 unit in 10 frames.
		Assert.True(y - girl.position.y > 1);
		Player.Step(300);
		Assert.Equal(0, Falling.Count("VolcanoGirl"));

		Material lava = GameObject.Find("LavaPlane").GetComponent<Renderer>().material;
		Falling.FallTo(-3001);
		Player.Step(100);
		// Reaching level 4 leaves the lava fully opaque; the fade belongs to level 6.
		Assert.Equal(1, lava.color.a);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void AtLevelSixTheCoreFadesItsLava()
	{
		Falling.Resume(6, 4);
		Material lava = GameObject.Find("LavaPlane").GetComponent<Renderer>().material;
		Player.Step(100);
		// The alpha is between 0.5 and 0.7 after 100 frames and reaches 0 by 300.
		Assert.InRange(lava.color.a, 0.5f, 0.7f);
		Player.Step(200);
		Assert.Equal(0, lava.color.a);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void AReloadAtLevelSevenStartsOnItsLineWhereTheVortexTakesTheMonkey()
	{
		Falling.Resume(7, 4);
		// Resuming at level 7 puts the root on that level's line near -3000.
		Assert.InRange(Falling.Root.position.y, -3001, -2999);
		int steps = 0;
		while (Application.loadedLevel == 1 && steps++ < 2000) Player.Step();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}

	// A monkey falling into level 7 in the middle touches the skull first; one off to the side
	// misses the skull; the rising vortex catches either.
	[Theory, InlineData(0), InlineData(30)]
	public void AtLevelSevenTheVortexRisesToTheMonkeyAndTakesItToTheTransition(float side)
	{
		Falling.Load();
		Player.LoadScene = n => { };
		Transform vortex = GameObject.Find("Vortex").transform;
		Falling.FallTo(-2999);
		// Side 0 falls onto the skull; side 30 misses it.
		Falling.Root.position += Vector3.right * side;
		while (FallingMonkey.level < 7) Player.Step();
		float y = vortex.position.y;
		Player.Step(10);
		Assert.Equal(y + 1, vortex.position.y, 2);
		int steps = 0;
		while (Application.loadedLevel == 1 && steps++ < 2000) Player.Step();
		Assert.Equal(3, Application.loadedLevel);
		// coreSound plays only when the skull was touched.
		Assert.Equal(side == 0 ? 1 : 0, Falling.Played("coreSound"));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheSkullTouchedMovesOffAndGoes()
	{
		Falling.Load();
		Player.LoadScene = n => { };
		Transform skull = GameObject.Find("CoreSkull").transform;
		Vector3 at = skull.position;
		// Falling to the skull's own height touches it; two frames later its sound has played and
		// it has begun moving down.
		Falling.FallTo(at.y);
		Player.Step(2);
		Assert.Equal(1, Falling.Played("coreSound"));
		Assert.True(skull.position.y < at.y);
		Player.Step(146);
		// The skull lasts 148 frames after the touch and is gone on the 149th.
		Assert.Equal(1, Falling.Count("CoreSkull"));
		Player.Step();
		Assert.Equal(0, Falling.Count("CoreSkull"));
		Assert.Equal(1, Falling.Played("coreSound"));
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheSoundtrackFadesOutSwapsTheClipAndFadesBackIn()
	{
		Falling.Load();
		AudioSource music = GameObject.Find("CameraHolder").GetComponent<AudioSource>();
		Assert.Equal(("levelOneSound", true, 1f), (music.clip.name, music.isPlaying, music.volume));
		Falling.FallTo(-501);
		// FallTo already steps a frame, taking 0.1 off the volume; nine more frames reach 0.
		Assert.Equal(0.9f, music.volume, 3);
		Player.Step(9);
		Assert.Equal(0, music.volume, 3);
		Player.Step(89);
		Assert.Equal("levelOneSound", music.clip.name);
		Player.Step();
		// The clip swaps on the 99th frame after the fade ends, and the new one is played once.
		Assert.Equal(("levelTwoSound", 1), (music.clip.name, Falling.Played("levelTwoSound")));
		Player.Step(11);
		// Eleven frames bring the volume back to 1.
		Assert.Equal(1, music.volume);

		Falling.Resume(4, 4);
		Assert.Equal("levelFourSound", GameObject.Find("CameraHolder").GetComponent<AudioSource>().clip.name);

		Game.Load(1);
		// With musicoff set, the source is muted and the level one clip is never played.
		StatHolderScript.musicoff = true;
		Player.Step();
		Assert.True(GameObject.Find("CameraHolder").GetComponent<AudioSource>().mute);
		Assert.Equal(0, Falling.Played("levelOneSound"));
		Assert.Empty(Player.errors);
	}
}
