/*
 * Gives a star ring a random tilt of -20 to 19 degrees, plays a tweet and removes the ring about
 * duration seconds after its first physics step.
 */
using UnityEngine;

[System.Serializable]
public class RingOfStarsScript : MonoBehaviour
{
	public float duration = 3.0f;
	public AudioClip tweetSound;
	
	public virtual void Start()
	{
		gameObject.transform.Rotate(0,0,Random.Range(-20,20));
		audio.mute = StatHolderScript.soundoff;
		audio.PlayOneShot(tweetSound);
	}
	
	public virtual void FixedUpdate()
	{
		Object.Destroy(gameObject, duration);
	}
}
