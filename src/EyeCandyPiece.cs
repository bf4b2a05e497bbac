using UnityEngine;

public class EyeCandyPiece : MonoBehaviour {
	public float speedMultiplier = 1;
		// Use this for initialization
	public void Start () {
	
	}
	
	// Called every fixed framerate frame
	public void FixedUpdate () {
		this.gameObject.transform.Translate(0.1f * speedMultiplier, 0, 0);
		// Pieces farther than 30 units from the camera are destroyed so they don't accumulate.
		if(Vector3.Distance(transform.position, Camera.main.transform.position) > 30)
		{
			Destroy(gameObject);
		}
	}
}
