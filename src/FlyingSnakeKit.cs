/*
 * Flies a creature through a repeating four-phase cycle driven by a frame counter in FixedUpdate:
 * it drifts toward sidePoint01 with the idle clip, swoops toward centerPoint, drifts toward
 * sidePoint02, swoops toward centerPoint again, and then the counter wraps to zero. Each phase
 * moves every axis 5% of the remaining distance per fixed step, so the approach slows as the
 * target nears. Start snaps the object to the world origin and speeds both clips up by five. A hit
 * from a rock or either fireball tag swaps the creature for a bones effect, removes it together
 * with its parent, and plays a sound.
 */
using System;
using UnityEngine;

/**
 * Makes snake cartoon fly
 */

[System.Serializable]
public class FlyingSnakeKit : MonoBehaviour {
	
	public GameObject centerPoint;
	public GameObject sidePoint01;
	public GameObject sidePoint02;
	
	public GameObject explodyBones;
	public AudioClip bones;
	
	//Frame counter
	private int frameCounter;
	
	//previous frame positions
	private float xPOS;
	private float yPOS;
	private float zPOS;
	
	private Quaternion currentRotation;
	
	public FlyingSnakeKit ()
	{
	}
	
	
	// Use this for initialization
	public virtual void Start ()
	{
		Vector3 temp;
		
		// Each axis is zeroed in turn, which leaves the object at the world origin before the
		// first phase pulls it toward sidePoint01.
		temp = gameObject.transform.position;
		temp.x = 0;
		gameObject.transform.position = temp;
		
		temp = gameObject.transform.position;
		temp.y = 0;
		gameObject.transform.position = temp;
		
		temp = gameObject.transform.position;
		temp.z = 0;
		gameObject.transform.position = temp;
		
		gameObject.animation["idle"].speed = 5f;
		gameObject.animation["Swoop"].speed = 5f;
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		
		if (collision.transform.tag == "Rock" || collision.transform.tag == "FireBall" || collision.transform.tag == "SmallFireball") {
			
			GameObject clone;
			clone = (GameObject)Instantiate (explodyBones, gameObject.transform.position, gameObject.transform.rotation);
			// The bones clone is left with no parent, so it stays in the scene when the parent is
			// destroyed on the next line.
			clone.transform.parent = null;
			Destroy (gameObject.transform.parent.gameObject);
			Destroy (gameObject);
			
			// The mute flag follows the global sound setting, and the clip only plays through a
			// point source when sound is on.
			audio.mute = StatHolderScript.soundoff;
			if (!audio.mute) AudioSource.PlayClipAtPoint (bones, gameObject.transform.position);
			
		}
		
	}
	
	public virtual void FixedUpdate () //Called fixed number of times per second
	{
		// Position and rotation are saved before any move, so each axis lerps from where the
		// object stood at the start of this step; for example, x = 10 with a target of 0 gives 10
		// + (0 - 10) * 0.05 = 9.5.
		xPOS = gameObject.transform.position.x;
		yPOS = gameObject.transform.position.y;
		zPOS = gameObject.transform.position.z;
		
		currentRotation = gameObject.transform.rotation;
		
		// The 240-step phase matches its "8 seconds" label only at 30 fixed steps per second; the
		// later ranges carry the same assumption.
		if (frameCounter >= 0 && frameCounter < 240) { //idle (8 seconds)
			
			gameObject.animation.Blend ("idle", 0.3f);
			
			float stuff;
			Vector3 temp;
			stuff = Mathf.Lerp (xPOS, sidePoint01.transform.position.x, 0.05f);
			temp = gameObject.transform.position;
			temp.x = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (yPOS, sidePoint01.transform.position.y, 0.05f);
			temp = gameObject.transform.position;
			temp.y = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (zPOS, sidePoint01.transform.position.z, 0.05f);
			temp = gameObject.transform.position;
			temp.z = stuff;
			gameObject.transform.position = temp;
			
			// The turn toward centerPoint starts only once x is within 0.75 of the side point.
			// LookAt snaps the rotation fully, and the Slerp from the saved rotation keeps just
			// 10% of that turn per step, so the creature eases round.
			if (Mathf.Abs (xPOS - sidePoint01.transform.position.x) < 0.75f) {
				
				gameObject.transform.LookAt (centerPoint.transform.position);
				gameObject.transform.rotation = Quaternion.Slerp (currentRotation, gameObject.transform.rotation, 0.1f);
			}
			
		}
		
		if (frameCounter >= 240 && frameCounter < 270) { //Swoop In (1 second)
			
			gameObject.animation.Blend ("Swoop", 0.3f);
			
			gameObject.transform.LookAt (centerPoint.transform.position);
			float stuff;
			Vector3 temp;
			stuff = Mathf.Lerp (xPOS, centerPoint.transform.position.x, 0.05f);
			temp = gameObject.transform.position;
			temp.x = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (yPOS, centerPoint.transform.position.y, 0.05f);
			temp = gameObject.transform.position;
			temp.y = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (zPOS, centerPoint.transform.position.z, 0.05f);
			temp = gameObject.transform.position;
			temp.z = stuff;
			gameObject.transform.position = temp;
		}
		
		if (frameCounter >= 270 && frameCounter < 510) { //idle (8 seconds)
			
			gameObject.animation.Blend ("idle", 0.3f);
			
			float stuff;
			Vector3 temp;
			stuff = Mathf.Lerp (xPOS, sidePoint02.transform.position.x, 0.05f);
			temp = gameObject.transform.position;
			temp.x = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (yPOS, sidePoint02.transform.position.y, 0.05f);
			temp = gameObject.transform.position;
			temp.y = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (zPOS, sidePoint02.transform.position.z, 0.05f);
			temp = gameObject.transform.position;
			temp.z = stuff;
			gameObject.transform.position = temp;
			
			if (Mathf.Abs (xPOS - sidePoint02.transform.position.x) < 0.75f) {
				
				gameObject.transform.LookAt (centerPoint.transform.position);
				gameObject.transform.rotation = Quaternion.Slerp (currentRotation, gameObject.transform.rotation, 0.1f);
			}
			
		}
		
		// This range uses <= 540, so step 540 still swoops before the counter resets below.
		if (frameCounter >= 510 && frameCounter <= 540) { //Swoop In (1 second)
			
			gameObject.animation.Blend ("Swoop", 0.3f);
			
			gameObject.transform.LookAt (centerPoint.transform.position);
			float stuff;
			Vector3 temp;
			stuff = Mathf.Lerp (xPOS, centerPoint.transform.position.x, 0.05f);
			temp = gameObject.transform.position;
			temp.x = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (yPOS, centerPoint.transform.position.y, 0.05f);
			temp = gameObject.transform.position;
			temp.y = stuff;
			gameObject.transform.position = temp;
			
			stuff = Mathf.Lerp (zPOS, centerPoint.transform.position.z, 0.05f);
			temp = gameObject.transform.position;
			temp.z = stuff;
			gameObject.transform.position = temp;
			
		}
		
		// At 540 the counter goes back to 0 instead of rising, so one full cycle spans 541 steps
		// (0 to 540).
		if (frameCounter < 540) {
			frameCounter++;
		} else {
			frameCounter = 0;
		}
		
	}
}
