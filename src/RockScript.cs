/*
 * Handles a rock's impact. Hitting a Monkey-tagged collider explodes the rock, removes it and its
 * marker, plays a bang and vibrates the device. Any other hit also explodes and removes them, and
 * unless the monkey was hit first it sends MissedTheMonkey to the object named HellTubeCliff.
 */
using UnityEngine;

[System.Serializable]
public class RockScript : MonoBehaviour
{
	public GameObject xPlosion;
	public GameObject marker;
	public UnityEngine.GameObject cliffTube;
	
	public AudioClip kaPow;
	public AudioClip vroom;

	/// <summary>
	/// Counts down once per physics step, and after a miss report it is set to 5000, blocking
	/// further reports from this rock until it reaches zero.
	/// </summary>
	int hitAcknowledgmentCounter=0;
	bool hitFlag=false;

	public virtual void Start()
	{
		cliffTube = UnityEngine.GameObject.Find("HellTubeCliff");
	}
	
	public virtual void FixedUpdate()
	{
		if(hitAcknowledgmentCounter>0)
		{
			hitAcknowledgmentCounter--;
		}
	}
	
	public virtual void OnCollisionEnter( Collision collision )
	{
		if(collision.transform.tag=="Monkey")
		{
			hitFlag = true;

			GameObject explosion;
			explosion = (GameObject)Object.Instantiate(xPlosion, gameObject.transform.position,gameObject.transform.rotation);
			Object.Destroy(explosion, 1);

			Object.Destroy(marker);
			// Destroy waits for the end of the frame, so the audio lines below still run, and
			// PlayClipAtPoint plays from a temporary source that outlives this object.
			Object.Destroy(gameObject);
			
			audio.mute = StatHolderScript.soundoff;
			if(!audio.mute) AudioSource.PlayClipAtPoint(kaPow, gameObject.transform.position);

			Handheld.Vibrate();
		}

		if(collision.transform.tag!="Monkey")
		{
			GameObject explosion;
			explosion = (GameObject)Object.Instantiate(xPlosion, gameObject.transform.position, gameObject.transform.rotation);

			// hitFlag is set by an earlier monkey contact on this rock, so a following ground
			// contact is not reported as a miss.
			if(hitFlag==false)
			{
				if(hitAcknowledgmentCounter==0)
				{
					cliffTube.SendMessage("MissedTheMonkey");
					hitAcknowledgmentCounter=5000;
				}
			}

			Object.Destroy(explosion, 1);
			Object.Destroy(marker);
			Object.Destroy(gameObject);

			audio.mute = StatHolderScript.soundoff;
			if(!audio.mute) AudioSource.PlayClipAtPoint(kaPow, gameObject.transform.position);
		}
	}
}
