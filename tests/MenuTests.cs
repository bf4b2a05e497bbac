/*
 * Screens turns a click at a GUI point (y down) into both a mouse position, with y flipped by
 * Screen.height because Input counts from the bottom, and a GUI click, then holds Mouse0 for one
 * frame. MenuTests load scene 0 and replace the loader with one that does nothing, so a button's
 * load only changes Application.loadedLevel. The tests cover Play by click or tap, the credits and
 * options overlays, the bobbing monkey, and Escape.
 */
using UnityEngine;
using Xunit;

// Input as the example's commands give it.
public static class Screens
{
	// A mouse click at a GUI point (y down) for one frame.
	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		GUI.click = new Vector2(x, y);
		Hold(KeyCode.Mouse0, 1);
	}

	public static void Hold(KeyCode key, int frames)
	{
		Input.held.Add(key);
		Player.Step(frames);
		Input.held.Remove(key);
	}
}

public class MenuTests
{
	static FloatingMonkeyOptions Menu()
	{
		Game.Load(0);
		Player.LoadScene = n => { };
		Player.Step();
		return GameObject.Find("MenuOptions").GetComponent<FloatingMonkeyOptions>();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void PlayButtonPlaysTheMonkeySoundAndLoadsTheFallingLevel(bool tap)
	{
		FloatingMonkeyOptions options = Menu();
		if (tap)
		{
			// Touches count from the bottom, so 480 - 390 is the same point as the click at (400,
			// 390).
			Input.touches.Add(new Touch { position = new Vector2(400, 480 - 390), phase = TouchPhase.Began });
			Player.Step();
		}
		else Screens.Click(400, 390);
		Assert.Equal(new[] { options.monkeySound }, AudioSource.played);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void OverlaysOpenScrollToggleAndCloseWhilePlayWaits()
	{
		FloatingMonkeyOptions options = Menu();
		AudioSource music = options.musicholder.audio;
		Screens.Click(150, 390);
		Assert.True(options.showcreditsmain);
		// Play is ignored while the credits are open.
		Screens.Click(400, 390);
		Assert.Equal(0, Application.loadedLevel);
		// Scrolling stops at 900 after 950 frames held, and ten frames up bring it to 890, one
		// unit a frame.
		Screens.Hold(KeyCode.DownArrow, 950);
		Assert.Equal(900, options.scrollPosition.y);
		Screens.Hold(KeyCode.UpArrow, 10);
		Assert.Equal(890, options.myPos.y);
		Screens.Click(400, 300);
		Assert.False(options.showcreditsmain);

		Screens.Click(650, 390);
		// (725, 165) and (725, 265) turn sound and music off; a second click on (725, 265) turns
		// music back on while sound stays off.
		Screens.Click(725, 165);
		Screens.Click(725, 265);
		Player.Step();
		Assert.True(StatHolderScript.soundoff && StatHolderScript.musicoff && music.mute);
		Screens.Click(725, 265);
		Player.Step();
		Assert.False(StatHolderScript.musicoff || music.mute);
		Assert.True(StatHolderScript.soundoff);
		Screens.Click(400, 300);
		Assert.False(options.showoptionsmain);

		Screens.Click(650, 390);
		// The first Escape only closes the options; after a frame, another Escape quits.
		Screens.Hold(KeyCode.Escape, 5);
		Assert.False(options.showoptionsmain || Application.quitRequested);
		Player.Step();
		Screens.Hold(KeyCode.Escape, 1);
		Assert.True(Application.quitRequested);
		// Nothing was played because sound was turned off.
		Assert.Empty(AudioSource.played);

		// The menu loaded again, as after a game, keeps the choice of sound off.
		Player.LoadScene = Scenes.Load;
		Application.LoadLevel(0);
		Player.Step(2);
		Assert.True(StatHolderScript.soundoff && GameObject.Find("MenuOptions").GetComponent<FloatingMonkeyOptions>().soundoff);
		Assert.Empty(Player.errors);
	}

	[Fact]
	public void TheMonkeyBobsBetweenOneAndTwoAndAHalfAndSpacePlays()
	{
		Menu();
		Transform monkey = GameObject.Find("FloatingMenuMonkey").transform;
		// low starts above the range and high below it, so the first frame sets both.
		float low = 9, high = 0;
		for (int i = 0; i < 500; i++)
		{
			Player.Step();
			low = System.Math.Min(low, monkey.position.y);
			high = System.Math.Max(high, monkey.position.y);
		}
		Assert.InRange(low, 0.98f, 1f);
		Assert.InRange(high, 2.5f, 2.52f);
		Screens.Hold(KeyCode.Space, 1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}
}
