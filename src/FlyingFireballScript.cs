using System;
using UnityEngine;

[System.Serializable]
public class FlyingFireballScript : MonoBehaviour {
	
	// Animation
	public GameObject pingDong;

	public GameObject hellCliff;
	public GameObject xPlosion;
	
	// Sounds
	public AudioClip boomSound;
	public AudioClip swoosh;
	
	private int lifeSpan;
	
	/// <summary>
	/// lifeSpan counts FixedUpdate steps, so 90 steps at the default 50 per second gives the
	/// fireball about 1.8 seconds before it removes itself.
	/// </summary>
	public FlyingFireballScript ()
	{
		lifeSpan = 90;
	}
	
	
	// Use this for initialization
	public virtual void Start ()
	{
		Vector3 temp = pingDong.transform.position;
		temp.y += 2;
		
		// The aim point sits 2 units above the hero and is shifted 4.5 units against the current
		// turn direction.
		if (CoreLevelScript.lTurnFlag == true) {
			temp.x += 4.5f;
		}
		
		if (CoreLevelScript.rTurnFlag == true) {
			temp.x -= 4.5f;
		}
		
		// Parenting to the cliff makes the fireball move with the scrolling level while its
		// physics force still applies.
		gameObject.transform.parent = CoreLevelScript.hellCliff.transform;
		
		gameObject.transform.LookAt (temp);
		gameObject.rigidbody.AddForce (gameObject.transform.forward * 9000, ForceMode.Force);
	}
	
	public virtual void FixedUpdate () //Called fixed number of times per second
	{
		
		if (lifeSpan > 0) {
			lifeSpan--;
		} else {
			Destroy (gameObject);
		}
		
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		
		GameObject clone;
		clone = (GameObject)Instantiate (xPlosion, gameObject.transform.position, gameObject.transform.rotation);
		Destroy (clone, 0.3f);
		
		Destroy (gameObject);
		
		// Sound plays after Destroy is queued, at this point on a source of its own, because this
		// object's source goes with it at the end of the frame.
		audio.mute = StatHolderScript.soundoff;
		if (!audio.mute) AudioSource.PlayClipAtPoint (boomSound, gameObject.transform.position);
	}
}
