using UnityEngine;

public class CoreTransitionScript : MonoBehaviour {

	public GameObject lavaPlane;
	private int alphaCounter;
	private bool fadeThrough;
	private float alpha;

	// Starts fading the lava plane
	public virtual void Fade(){
		// The flag is never cleared, so the fade keeps running every step once started.
		fadeThrough = true;
	}
	
	public virtual void Start () {
	}
	
	// Lowers the lava plane's alpha while fading
	public virtual void FixedUpdate () {
		if(fadeThrough ==true){
			// Alpha is lowered by 1/255 per fixed step until it reaches 0, about 5 seconds from opaque.
			alpha = lavaPlane.renderer.material.color.a;
			if(alpha >0)
				alpha-=1/255f;
			if(alpha <0)
				alpha = 0;
			Color lavaColor = lavaPlane.renderer.material.color;
			lavaColor.a = alpha;
			lavaPlane.renderer.material.color = lavaColor;
		}
	}
}
