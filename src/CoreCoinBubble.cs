/*
 * A coin that bobs up and down. Touching an object tagged "Monkey" shows a one-second particle
 * effect, removes the coin and plays coinSound unless sound is off.
 */
using UnityEngine;

[System.Serializable]
public class CoreCoinBubble : MonoBehaviour {

	public AudioClip coinSound;
	public GameObject coinParticle;
	
	private int bounce = 100;
	private bool isItUp = true;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual void FixedUpdate () {
		
		// The first up leg lasts 100 steps and later legs 101, at 0.05 units per step.
		if(bounce > 0)
		{
			bounce = bounce-1;
		}
		else
		{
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
			GameObject coinEffect = (GameObject)Instantiate(coinParticle, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Destroy (coinEffect, 1);
			Destroy (this.gameObject);
			
			this.audio.mute = StatHolderScript.soundoff;
			if(!this.audio.mute) AudioSource.PlayClipAtPoint(coinSound, this.gameObject.transform.position);
		}
	}
}
