using UnityEngine;

public class SoundWhenDie : MonoBehaviour {
	
	
	public AudioClip soundToMake;
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		
	}
	
	/// <summary>
	/// Plays on this object's own AudioSource, muted when sound is off.
	/// </summary>
	public void OnDestroy()
	{
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot(soundToMake);
	}
}
