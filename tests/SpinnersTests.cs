/*
 * Sets up one of each spinning or animated piece, plays 50 frames and checks each angle, animation
 * and position. It then holds and releases the mouse over the rotator to check that it stops and
 * then turns back.
 */
using UnityEngine;
using Xunit;

public class SpinnersTests
{
	/// <summary>
	/// The Animation is added before the script, so the script joins an object that already has
	/// one.
	/// </summary>
	static GameObject Animated<T>(string name, Vector3 at) where T : Component
	{
		GameObject made = Scenes.Make(name, at);
		made.AddComponent<Animation>();
		Scenes.Add<T>(made);
		return made;
	}

	[Fact]
	public void SpinnersTurnAndAClickPausesTheRotatorThenReversesIt()
	{
		Game.Fresh();
		Scenes.MainCamera(new Vector3(0, 0, -10));
		GameObject rotator = Animated<AutoRotateObject>("Rotator", Vector3.zero);
		rotator.AddComponent<SphereCollider>();
		Scenes.Add<SpinInPlace>(Scenes.Make("Spinner", new Vector3(0, 5, 0)));
		Scenes.Add<SparkScript>(Scenes.Make("Spark", new Vector3(0, -5, 0)));
		GameObject bat = Animated<BatScript>("Bat", new Vector3(5, 0, 0));
		GameObject flamingo = Animated<FlamingoScript>("Flamingo", new Vector3(-5, 0, 0));
		Scenes.Add<EyeCandyPiece>(Scenes.Make("EyeCandy", new Vector3(0, 0, 10))).speedMultiplier = 2;
		// The mouse is at screen centre, over the rotator at the origin in front of the camera.
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);

		// The rotator reaching its speed in degrees after 50 frames makes 50 frames one second, so
		// Spinner turns 250 and Spark 500 degrees a second.
		Player.Step(50);
		float speed = rotator.GetComponent<AutoRotateObject>().speed; // 40 to 60 degrees a second
		Assert.Equal(speed, rotator.transform.eulerAngles.y, 2);
		Assert.Equal(WrapMode.Loop, rotator.animation.GetClip("idle1").wrapMode);
		Assert.Equal("idle1", rotator.animation.playing);
		Assert.Equal(250 % 360, GameObject.Find("Spinner").transform.eulerAngles.y, 2);
		Assert.Equal(500 % 360, GameObject.Find("Spark").transform.eulerAngles.y, 2);
		Assert.Equal("BatFlap", bat.animation.playing);
		Assert.Equal("Flap", flamingo.animation.playing);
		Assert.Equal(10, GameObject.Find("EyeCandy").transform.position.x, 3);

		Input.held.Add(KeyCode.Mouse0);
		Player.Step(10);
		// Held for 10 frames, it gains only 2 percent of speed, one frame's worth, and then stops.
		Assert.Equal(speed * 1.02f, rotator.transform.eulerAngles.y, 2);
		Input.held.Remove(KeyCode.Mouse0);
		Player.Step();
		Input.held.Add(KeyCode.Mouse0);
		Player.Step();
		// A second click while stopped leaves the angle as it was.
		Assert.Equal(speed * 1.02f, rotator.transform.eulerAngles.y, 2);
		Input.held.Remove(KeyCode.Mouse0);
		Player.Step(51);
		// Once released, the rotator turns back to 0 within 51 frames.
		Assert.Equal(0, rotator.transform.eulerAngles.y % 360, 2);

		// By now the EyeCandy piece has removed itself.
		Assert.True(GameObject.Find("EyeCandy") == null);
		Assert.Empty(Player.errors);
	}
}
