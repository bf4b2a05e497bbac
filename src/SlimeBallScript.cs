/*
 * Plays a splat sound when spawned. On hitting an object tagged Monkey, it sends KCountdown and a
 * 5-point MinusLife to camHolder, plays a second sound and destroys itself.
 */
using UnityEngine;

public class SlimeBallScript : MonoBehaviour {

	//sound
	public AudioClip splooch;
	public AudioClip ewwww;
	
	public GameObject camHolder;
	// Use this for initialization
	public void Start () 
	{
					audio.mute = StatHolderScript.soundoff;
					audio.PlayOneShot(splooch);
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
	
	}
	
	public void OnCollisionEnter(Collision collision)
	{
				if(collision.transform.tag == "Monkey")
				{
				camHolder.SendMessage("KCountdown");	
				camHolder.SendMessage("MinusLife", 5);
					audio.mute = StatHolderScript.soundoff;
					audio.enabled = true;
					// PlayClipAtPoint plays on a separate temporary source, so the sound continues
					// after Destroy removes this object.
					if(!audio.mute) AudioSource.PlayClipAtPoint(ewwww, transform.position);
					Destroy(gameObject);
				}	
	}
}
