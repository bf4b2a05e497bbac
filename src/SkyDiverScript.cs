/*
 * Once activated, raises the object 0.1 units per physics step, plays its scream once, and
 * destroys it after 300 active steps.
 */
using UnityEngine;

public class SkyDiverScript : MonoBehaviour {
	
	
	public bool isActive;
	public AudioClip aaaah;
	
	
	private int countDown;
	// Use this for initialization
	public SkyDiverScript () {
		countDown=300;

	}
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		if (isActive)
			{
			gameObject.transform.Translate(0,.1f,0);
			countDown--;
			}
		if (countDown<=0)
			Destroy(gameObject);
		
		// countDown equals 299 only right after the first active decrement.
		if (countDown==299)
		{
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot(aaaah);
		}
	}
}
