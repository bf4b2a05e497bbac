using UnityEngine;

/// <summary>
/// The falling level's life pickup: it stays in its lane near the monkey, and on contact with the
/// monkey it gives one life, leaves its particle and jumps to a new spot in its lane.
/// </summary>
[System.Serializable]
public class LifeScript : MonoBehaviour
{
	public GameObject monkeyObject;
	public GameObject particleObject;
	public AudioClip lifeSound;
	public int C1L2R3;
	public GameObject monkeyRoot;

	public virtual void Start () {
		monkeyRoot = GameObject.Find("PingDong/Root");
	}

	public virtual void FixedUpdate () {
		if(Vector3.Distance(transform.position, Camera.main.transform.position) > 30)
			MoveIntoLane();
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
		if(collision.transform.tag == "Monkey"){
			monkeyObject.SendMessage("AddLife", 1);
			GameObject particlePrefab = (GameObject)Instantiate(particleObject, transform.position, transform.rotation);
			Destroy(particlePrefab, 0.5f);
			MoveIntoLane();
			audio.mute = StatHolderScript.soundoff;
			audio.PlayOneShot(lifeSound);
		}
	}

	// Lane 1 is below the monkey, lane 2 to its left and lane 3 to its right.
	void MoveIntoLane () {
		Vector3 spot = transform.position;
		Vector3 root = monkeyRoot.transform.position;
		if(C1L2R3 == 1){
			spot.x = Random.Range(-5,5) + root.x;
			spot.y = root.y - Random.Range(8,25);
		}
		if(C1L2R3 == 2){
			spot.x = Random.Range(-20,-10) + root.x;
			spot.y = root.y - Random.Range(-5,15);
		}
		if(C1L2R3 == 3){
			spot.x = Random.Range(10,20) + root.x;
			spot.y = root.y - Random.Range(-5,15);
		}
		transform.position = spot;
	}
}
