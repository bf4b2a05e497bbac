using UnityEngine;

public class DestroySelf : MonoBehaviour {

	public int frameCountdown;
	
	// Use this for initialization
	public DestroySelf(){
		// This is a default frame count. The object is destroyed on the first fixed step after it
		// reaches 0.
		frameCountdown = 30;
	}
	
	public virtual void Start () {	
	}
	
	// Destroys the object once the countdown runs out
	public virtual void FixedUpdate () {
		if(frameCountdown >0)
			frameCountdown-=1;
		else Destroy(gameObject);
	}
}
