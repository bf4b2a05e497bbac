/*
 * Scene 3 stays loaded for 557 frames and switches to level 4 on the 558th.
 */
using UnityEngine;
using Xunit;

public class TransitionTests
{
	[Fact]
	public void TransitionCameraLoadsTheCoreLevelAfterItsFall()
	{
		Game.Load(3);
		Player.LoadScene = n => { };
		Player.Step(557);
		Assert.Equal(3, Application.loadedLevel);
		Player.Step();
		Assert.Equal(4, Application.loadedLevel);
		Assert.Empty(Player.errors);
	}
}
