/*
 * Keeps a bomb hovering around the falling character. While the bomb is more than 30 units from
 * the main camera, FixedUpdate moves it back to a random spot near "PingDong/Root", in a lane
 * chosen by C1L2R3, at a fixed z of -30.6. At levels 5 and 6 it replaces itself with a fireBomb
 * copy that inherits its target and lane. When it hits an object tagged Monkey, it takes 10 life
 * through SendMessage, spawns a timed explosion, pushes five body parts away from itself, plays a
 * sound and jumps back into its lane.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FrogBombScript : MonoBehaviour {
	public GameObject monkeyObject;
	public GameObject myExplosionObject;
	public AudioClip boomSound;
	public float explosionLifeSpan = 0.3f;
	public bool transformExplosion = true; 
	public GameObject monkeyRoot;
	/// <summary>
	/// Lane selector: 1 places the bomb below the root, 2 to its left and 3 to its right. Any other
	/// value leaves the position untouched. The value is also handed on to the fireball that
	/// replaces this bomb.
	/// </summary>
	public int C1L2R3;
	
	
	public GameObject fireBomb;
	
	// Use this for initialization
	public virtual void Start ()
	{
		// FixedUpdate reads monkeyRoot as soon as the bomb is out of range, so this path lookup
		// has to resolve when Start runs.
		monkeyRoot = GameObject.Find ("PingDong/Root");
	}
	
	public virtual void FixedUpdate () //Called fixed number of times per second
	{
		// The spawned fireball gets a random yaw of 0 to 269 degrees, because the integer Range
		// excludes its maximum. It also gets this bomb's target, lane and mute setting. Destroy
		// only takes effect at the end of the frame, while enabled = false stops any further
		// FixedUpdate calls.
		if (FallingMonkey.level == 5) {
			
			GameObject newBomb;
			newBomb = ((GameObject)(Instantiate (fireBomb, gameObject.transform.position, gameObject.transform.rotation)));
			
			newBomb.transform.eulerAngles = new Vector3 (0, System.Convert.ToSingle (UnityEngine.Random.Range (0, 270)), 0);
			
			FireballBombScript bombScript = (FireballBombScript)(newBomb.GetComponent (typeof(FireballBombScript)));
			bombScript.monkeyObject = monkeyObject;
			bombScript.C1L2R3 = C1L2R3;
		
			bombScript.audio.mute = StatHolderScript.soundoff;
			
			Destroy (gameObject);
			enabled = false;
		} //Create Fireballs
		
		// Level 6 does the same swap as level 5.
		if (FallingMonkey.level == 6) {
			
			GameObject newBomb;
			newBomb = ((GameObject)(Instantiate (fireBomb, gameObject.transform.position, gameObject.transform.rotation)));
			
			newBomb.transform.eulerAngles = new Vector3 (0, System.Convert.ToSingle (UnityEngine.Random.Range (0, 270)), 0);
			
			FireballBombScript bombScript = (FireballBombScript)(newBomb.GetComponent (typeof(FireballBombScript)));
			bombScript.monkeyObject = monkeyObject;
			bombScript.C1L2R3 = C1L2R3;
		
			bombScript.audio.mute = StatHolderScript.soundoff;
			
			Destroy (gameObject);
			enabled = false;
		}//Create Fireballs
		
		// A bomb that has drifted out of range is moved back near the root instead of being
		// destroyed.
		if (Vector3.Distance (transform.position,Camera.main.transform.position) > 30) {
			if (C1L2R3 == 1) {
				
				float stuff;
				Vector3 temp;
				// Worked example for lane 1 with the root at x 3, y 100: x becomes 3 plus -5..4,
				// giving -2..7, and y becomes 100 minus 8..24, giving 76..92, always below the
				// root.
				stuff = UnityEngine.Random.Range (-5, 5) + monkeyRoot.transform.position.x;
				temp = gameObject.transform.position;
				temp.x = stuff;
				gameObject.transform.position = temp;
				stuff = monkeyRoot.transform.position.y - UnityEngine.Random.Range (8, 25);
				temp = gameObject.transform.position;
				temp.y = stuff;
				gameObject.transform.position = temp;
				stuff = -30.6f;
				temp = gameObject.transform.position;
				temp.z = stuff;
				gameObject.transform.position = temp;
			}
			
			// Lane 2 puts x 11 to 20 units left of the root. The y offset of -5..14 is subtracted,
			// so y ranges from 5 above the root to 14 below it.
			if (C1L2R3 == 2) {
				
				float stuff;
				Vector3 temp;
				stuff = UnityEngine.Random.Range (-20, -10) + monkeyRoot.transform.position.x;
				temp = gameObject.transform.position;
				temp.x = stuff;
				gameObject.transform.position = temp;
				stuff = monkeyRoot.transform.position.y - UnityEngine.Random.Range (-5, 15);
				temp = gameObject.transform.position;
				temp.y = stuff;
				gameObject.transform.position = temp;
				stuff = -30.6f;
				temp = gameObject.transform.position;
				temp.z = stuff;
				gameObject.transform.position = temp;
			}
			
			// Lane 3 mirrors lane 2 on the right, with x 10 to 19 units past the root.
			if (C1L2R3 == 3) {
				
				float stuff;
				Vector3 temp;
				stuff = UnityEngine.Random.Range (10, 20) + monkeyRoot.transform.position.x;
				temp = gameObject.transform.position;
				temp.x = stuff;
				gameObject.transform.position = temp;
				stuff = monkeyRoot.transform.position.y - UnityEngine.Random.Range (-5, 15);
				temp = gameObject.transform.position;
				temp.y = stuff;
				gameObject.transform.position = temp;
				stuff = -30.6f;
				temp = gameObject.transform.position;
				temp.z = stuff;
				gameObject.transform.position = temp;
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision)
	{
		
		if (collision.transform.tag == "Monkey") {
			
			// These calls go by method name, so renaming MinusLife or KCountdown on the receiving
			// script is not caught by the compiler.
			monkeyObject.SendMessage ("MinusLife", 10);
			monkeyObject.SendMessage ("KCountdown");
			
			GameObject explosion;
			// The explosion takes the camera's rotation and is optionally turned by (90, 180, 0).
			// It is removed after explosionLifeSpan seconds.
			explosion = (GameObject)Instantiate (myExplosionObject, transform.position, Camera.main.transform.rotation);
			if (transformExplosion == true) {
				explosion.transform.Rotate (90, 180, 0);
			}
			Destroy (explosion, explosionLifeSpan);
			
			
			GameObject bodyPart;
			// Each part is found by its object name alone. The bomb first turns to face the part,
			// so its forward vector becomes the direction of the 7000 push; the LookAt must stay
			// before each AddForce.
			bodyPart = GameObject.Find ("Root");
			transform.LookAt (bodyPart.transform.position);
			bodyPart.rigidbody.AddForce (gameObject.transform.forward * 7000, ForceMode.Force);
			
			
			bodyPart = GameObject.Find ("LShin");
			transform.LookAt (bodyPart.transform.position);
			bodyPart.rigidbody.AddForce (gameObject.transform.forward * 7000, ForceMode.Force);
			
			bodyPart = GameObject.Find ("RShin");
			transform.LookAt (bodyPart.transform.position);
			bodyPart.rigidbody.AddForce (gameObject.transform.forward * 7000, ForceMode.Force);
			
			
			bodyPart = GameObject.Find ("LUpperArm");
			transform.LookAt (bodyPart.transform.position);
			bodyPart.rigidbody.AddForce (gameObject.transform.forward * 7000, ForceMode.Force);
			
			
			bodyPart = GameObject.Find ("RUpperArm");
			transform.LookAt (bodyPart.transform.position);
			bodyPart.rigidbody.AddForce (gameObject.transform.forward * 7000, ForceMode.Force);
			
			// By this point bodyPart holds RUpperArm, so the lane placement is measured from the
			// upper arm rather than the root, using the same ranges as FixedUpdate.
			if (C1L2R3 == 1) {
				
				float stuff;
				Vector3 temp;
				stuff = UnityEngine.Random.Range (-5, 5) + bodyPart.transform.position.x;
				temp = gameObject.transform.position;
				temp.x = stuff;
				gameObject.transform.position = temp;
				stuff = bodyPart.transform.position.y - UnityEngine.Random.Range (8, 25);
				temp = gameObject.transform.position;
				temp.y = stuff;
				gameObject.transform.position = temp;
				stuff = -30.6f;
				temp = gameObject.transform.position;
				temp.z = stuff;
				gameObject.transform.position = temp;
			}
			
			if (C1L2R3 == 2) {
				
				float stuff;
				Vector3 temp;
				stuff = UnityEngine.Random.Range (-20, -10) + bodyPart.transform.position.x;
				temp = gameObject.transform.position;
				temp.x = stuff;
				gameObject.transform.position = temp;
				stuff = bodyPart.transform.position.y - UnityEngine.Random.Range (-5, 15);
				temp = gameObject.transform.position;
				temp.y = stuff;
				gameObject.transform.position = temp;
				stuff = -30.6f;
				temp = gameObject.transform.position;
				temp.z = stuff;
				gameObject.transform.position = temp;
			}
			
			if (C1L2R3 == 3) {
				
				float stuff;
				Vector3 temp;
				stuff = UnityEngine.Random.Range (10, 20) + bodyPart.transform.position.x;
				temp = gameObject.transform.position;
				temp.x = stuff;
				gameObject.transform.position = temp;
				stuff = bodyPart.transform.position.y - UnityEngine.Random.Range (-5, 15);
				temp = gameObject.transform.position;
				temp.y = stuff;
				gameObject.transform.position = temp;
				stuff = -30.6f;
				temp = gameObject.transform.position;
				temp.z = stuff;
				gameObject.transform.position = temp;
			}
			
			// The boom plays on the bomb's own source after its mute flag is synced to the global
			// setting.
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot (boomSound);
		}
	}
	
	public virtual void OnDestroy ()
	{
	}
}
