/*
 * On its first physics step the marker creates one rock at (0, 100, 0) and links the rock back to
 * itself. Every later step turns the rock to face the marker and adds a 5-unit impulse toward it.
 */
using UnityEngine;

[System.Serializable]
public class RockMarkerScript : MonoBehaviour
{
	public GameObject theRock;
	private GameObject rockInstance;
	private bool madeRock = false;
	
	public virtual void Start()
	{
	}
	
	public virtual void FixedUpdate()
	{
		if(madeRock==false)
		{
			rockInstance = (GameObject)Object.Instantiate(theRock, new Vector3(0, 100, 0),Quaternion.identity);
			
			madeRock = true;
			
			RockScript rockScript;
			rockScript = (RockScript)rockInstance.GetComponent(typeof(RockScript));
			rockScript.marker = gameObject;
			
		}
		
		// Unity's null check becomes true once RockScript destroys the rock, which also destroys
		// this marker.
		if(rockInstance!=null)
		{
			rockInstance.transform.LookAt(gameObject.transform.position);
			rockInstance.rigidbody.AddForce(rockInstance.transform.forward*5, ForceMode.Impulse);
		}
	}
}
