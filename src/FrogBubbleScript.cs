/*
 * Keeps a bubble circling the falling character in the same way as the frog bomb. It recycles into
 * its lane near the root when more than 30 units from the camera, and at level 4 it replaces
 * itself with a spikeObject copy that carries its target and lane. Touching an object tagged
 * Monkey only plays the bubble's noise.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FrogBubbleScript : MonoBehaviour {
	
	public GameObject monkeyObject;
	public AudioClip noise;
	public int C1L2R3;
	public GameObject monkeyRoot;
	public GameObject spikeObject;
	/// <summary>
	/// Set once the spike replacement exists, so the recycle block does not run on the removed
	/// object later in the same step.
	/// </summary>
	private bool deadFlag = false;
	
	// Use this for initialization
	public virtual void Start ()
	{
		monkeyRoot = GameObject.Find ("PingDong/Root");
		audio.clip = noise;
	}
	
	public virtual void FixedUpdate () //Called fixed number of times per second
	{
		if ((FallingMonkey.level == 4)) {
			
			GameObject newBubble;
			newBubble = ((GameObject)(Instantiate (spikeObject, gameObject.transform.position, gameObject.transform.rotation)));
			
			SpikeBallScript spikeScript = (SpikeBallScript)(newBubble.GetComponent (typeof(SpikeBallScript)));
			spikeScript.monkeyObject = monkeyObject;
			spikeScript.C1L2R3 = C1L2R3;
			deadFlag = true;
			
			// DestroyImmediate removes the object at once, unlike a deferred Destroy. That is why
			// the check below tests deadFlag first instead of reading this transform.
			DestroyImmediate (gameObject);
		}
		
		// The lanes use the same ranges as the bomb's. For example, lane 3 with the root at x 0
		// places x between 10 and 19.
		if ((!deadFlag && (Vector3.Distance (transform.position,Camera.main.transform.position) > 30))) {
			if (C1L2R3 == 1) {
				
				float stuff;
				Vector3 temp;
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
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot (noise);
		}
	}
}
