/*
 * Once the monkey collides with this object, its skull slides backward and down each fixed step
 * and plays a sound once. After about 150 steps both the skull and this object are destroyed.
 */
using UnityEngine;

public class CoreVortexSkullTransitionScript : MonoBehaviour {

	public GameObject theSkull;
	public AudioClip coreSound;
	private bool skullActive;
	private int skullCountdown;
	
	// Use this for initialization
	public CoreVortexSkullTransitionScript(){
		skullCountdown = 150;
	}
	
	public virtual void OnCollisionEnter(Collision collision){
		if(collision.transform.tag == "Monkey")
			skullActive = true;
	}
	
	public virtual void Start () {
	}
	
	// Moves the skull away once the monkey has touched it, then removes it
	public virtual void FixedUpdate () {
		if(skullActive ==true)
		{
			// The countdown is still 150 on the first active step, so the sound plays on the
			// second.
			if(skullCountdown == 149){
				audio.mute = StatHolderScript.soundoff;
				audio.PlayOneShot(coreSound);
			}
			theSkull.transform.Translate(theSkull.transform.forward*-.1f, Space.World);
			theSkull.transform.Translate(0, -.05f, 0, Space.World);
			if(skullCountdown >0)
				skullCountdown -=1;
			else Destroy(theSkull);
			if(skullCountdown ==1){
				Destroy(theSkull);
				Destroy(gameObject);
			}
		}
	}
}
