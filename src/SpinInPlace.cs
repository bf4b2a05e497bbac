using UnityEngine;

public class SpinInPlace : MonoBehaviour {
	public float spinX;
	public float spinY;
	public float spinZ;
	// Use this for initialization
	public SpinInPlace () {
		spinY=5f;
		

	}
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		
		 // Degrees per fixed step on each axis; the default spins 5 about y.
		 gameObject.transform.Rotate(spinX,spinY, spinZ);
		
	}
}
