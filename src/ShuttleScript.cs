/*
 * Once activated, moves the shuttle forward and slightly upward each physics step, plays its sound
 * on the first active step, and destroys it after 300 active steps.
 */
using UnityEngine;

public class ShuttleScript : MonoBehaviour {
	
	public float forwardSpeed;
	public bool isActive;
	public AudioClip shuttleSound;
	
	private int countDown;
	
	// Use this for initialization
	public ShuttleScript () {
		forwardSpeed=.1f;
		countDown=300;

	}
	public void Start () {
		audio.mute = StatHolderScript.soundoff;
		audio.clip=shuttleSound;
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		if (isActive)
			{

			// countDown is still 300 only before the first active decrement, so the clip plays
			// once.
			if (countDown==300)
				{
					audio.mute = StatHolderScript.soundoff;
					audio.PlayOneShot(shuttleSound);
				}	
			
			
			gameObject.transform.Translate(.001f,.09f,forwardSpeed);
			countDown--;
			}
		if (countDown<=0)
			Destroy(gameObject);
	}
}
