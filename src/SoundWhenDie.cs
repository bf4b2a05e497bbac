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
	/// Plays at this object's point on a source of its own, which outlives this object, unless
	/// sound is off.
	/// </summary>
	public void OnDestroy()
	{
			audio.mute = StatHolderScript.soundoff;
			if(!audio.mute) AudioSource.PlayClipAtPoint(soundToMake, transform.position);
	}
}
