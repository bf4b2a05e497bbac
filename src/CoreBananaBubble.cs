using UnityEngine;

/// <summary>
/// Pickup that bobs in place and leaves a first-aid effect when touched by the player.
/// </summary>
[System.Serializable]
public class CoreBananaBubble : MonoBehaviour {

	public AudioClip eatSound;
	
	public GameObject firstAid;
	
	private Vector3 objPos;
	private Quaternion objRot;
	private int bounce;
	private bool isItUp = true;
	
	// Use this for initialization
	public virtual void Start () {
		// 100 fixed steps at 0.05 units each gives about 5 units of travel before the direction
		// flips.
		bounce = 100;
	}
	
	public virtual void FixedUpdate () {
		
		if(bounce > 0)
		{
			bounce = bounce-1;
		}
		else
		{
			// Flipping happens on the step after the count reaches 0, so each leg runs 101 steps.
			isItUp = !isItUp;
			bounce = 100;
		}
		
		if(isItUp)
			this.gameObject.transform.Translate(0, 0.050f, 0);
		else
			this.gameObject.transform.Translate(0, -0.050f, 0);
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
		if(collision.transform.tag == "Monkey")
		{
			GameObject newAid = (GameObject)Instantiate(firstAid, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Destroy (newAid, 2);
			// Destroy takes effect after this update, so the audio lines below still run; the sound
			// plays at this point on a source of its own, which outlives the bubble.
			Destroy (this.gameObject);
			
			this.audio.mute = StatHolderScript.soundoff;
			if(!this.audio.mute) AudioSource.PlayClipAtPoint(eatSound, this.gameObject.transform.position);
		}
	}
}
