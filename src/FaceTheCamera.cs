using UnityEngine;

public class FaceTheCamera : MonoBehaviour {
	public bool x90 = true;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Called every fixed framerate frame
	public void FixedUpdate () {
		this.gameObject.transform.LookAt(Camera.main.transform.position);

		// The 90 degree tilt turns local Y, rather than Z, toward the camera.
		if(x90 == true)
			this.gameObject.transform.Rotate(90.0f, 0.0f, 0.0f);
	}
}
