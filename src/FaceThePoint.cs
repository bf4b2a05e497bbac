using UnityEngine;

public class FaceThePoint : MonoBehaviour {
	public GameObject anObject;
	public bool x90 = true;
	public bool y90 = false;
	public bool z90 = false;
	// Use this for initialization
	public void Start () {
		
	}
	
	// Called every fixed framerate frame; with no point to face, the object is left as it is
	public void FixedUpdate () {
		if(anObject == null)
			return;
		this.gameObject.transform.LookAt(anObject.transform.position);

		if(x90 == true)
			this.gameObject.transform.Rotate(90.0f, 0.0f, 0.0f);

		if(y90 == true)
			this.gameObject.transform.Rotate(0.0f, 90.0f, 0.0f);

		if(z90 == true)
			this.gameObject.transform.Rotate(0.0f, 0.0f, 90.0f);
	}
}
