using UnityEngine;

public static partial class Scenes
{
	// Scene 3: the camera falls after the monkey and loads the core level once it has stopped.
	public static void Transition()
	{
		var monkey = Make("PingDong", new Vector3(0, -5, 0));
		monkey.AddComponent<Rigidbody>();
		Camera camera = MainCamera(Vector3.zero);
		camera.gameObject.AddComponent<Rigidbody>();
		Add<TransitionFallingCameraScript>(camera.gameObject).pingDong = monkey;
	}
}
