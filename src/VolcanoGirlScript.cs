/*
 * Screams once and attaches itself to the main camera. Then, each physics step, it copies the
 * monkey's x and sinks 0.1 world units.
 */
using UnityEngine;

[System.Serializable]
public class VolcanoGirlScript : MonoBehaviour {
	
	public GameObject monkeyObject;
	
	public AudioClip scream;
	
	// Use this for initialization
	void Start () {
		audio.PlayOneShot(scream);
		
		animation.Play("idle");
		
		// Because it is parented to the camera, it is carried along whenever the camera moves.
		this.gameObject.transform.parent = Camera.main.transform;
	}
	
	void FixedUpdate () {
		
		animation.Play("idle");
		
		Vector3 pos = this.transform.position;
		pos.x = monkeyObject.transform.position.x;
		this.transform.position = pos;
		
		if(this.transform.position.y <= monkeyObject.transform.position.y)
			this.transform.Translate(0, -.1f, 0, Space.World);
		else
			this.transform.Translate(0, -.1f, 0, Space.World);
	}
}
