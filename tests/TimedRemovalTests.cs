using UnityEngine;
using Xunit;

public class TimedRemovalTests
{
	[Fact]
	public void DestroySelfRemovesItsObjectAfterThirtyFrames()
	{
		Game.Fresh();
		var spark = new GameObject("Spark");
		spark.AddComponent<DestroySelf>();
		Player.Step(30);
		Assert.True(GameObject.Find("Spark") != null);
		Player.Step();
		Assert.True(GameObject.Find("Spark") == null);
		Assert.Empty(Player.errors);
	}
}
