using UnityEngine;
public class AutoRotateObject : MonoBehaviour {

	int dir = 1;
	public float speed = 50f;
	bool rotating;
	
	// Use this for initialization
	void Start () {
		animation.GetClip("idle1").wrapMode = WrapMode.Loop;
		animation.Play("idle1");
		// change speed randomly
		speed += Random.Range(-10f, 10f);
		rotating = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(rotating)
		{
			// Scaling by deltaTime gives degrees per second, independent of frame rate.
			transform.Rotate(Vector3.up * speed * Time.deltaTime * dir);
		}
	}

	void OnMouseDown(){
		rotating = !rotating;
		// Direction flips only on resume, so pausing keeps the old direction.
		if (rotating) {
			dir = (dir >= 0 ? -1 : 1);
		}
	}
}
