/*
 * Spawns hazards and pickups at this object's position while the level is turning. When a
 * countdown runs out, it picks one prefab at random, parents the clone to cliffRock, and then
 * waits a random number of fixed steps before the next roll.
 */
using UnityEngine;

public class CoreSpawningScript : MonoBehaviour {

	public GameObject fireBall;
	public GameObject coin;
	public GameObject banana;
	public GameObject lifeobject;
	public GameObject coreScriptHolder;
	public GameObject cliffRock;
	
	private int spawnCountdown;
	private CoreLevelScript cliffScript;
	
	
	// Use this for initialization
	public virtual void Start () {
		spawnCountdown =200;
	}
	
	// Spawns a random object each time the countdown runs out while the level is turning
	public virtual void FixedUpdate () {
		if(spawnCountdown>0)
			spawnCountdown-=1;
		else if(CoreLevelScript.lTurnFlag==true || CoreLevelScript.rTurnFlag == true){
		// Integer Random.Range excludes its upper bound, so the roll is 1 to 10.
		int randomSpawnObject = Random.Range(1,11);
		
		if(randomSpawnObject >= 1 && randomSpawnObject <= 3){
		GameObject clone = (GameObject)Instantiate(fireBall, gameObject.transform.position, gameObject.transform.rotation);
		clone.transform.parent = cliffRock.transform;
		}
		
		if(randomSpawnObject >= 4 && randomSpawnObject <= 6){
		GameObject clone = (GameObject)Instantiate(coin, gameObject.transform.position, gameObject.transform.rotation);
		clone.transform.parent = cliffRock.transform;
		}
		
		if(randomSpawnObject >= 7 && randomSpawnObject <= 9){
		GameObject clone = (GameObject)Instantiate(banana, gameObject.transform.position, gameObject.transform.rotation);
		clone.transform.parent = cliffRock.transform;
		}
		
		// A roll of 10 spawns a life object only below four lives; otherwise nothing spawns this
		// round.
		if(randomSpawnObject >9 && StatHolderScript.numberOfLives <4){
		GameObject clone = (GameObject)Instantiate(lifeobject, gameObject.transform.position, gameObject.transform.rotation);
		clone.transform.parent = cliffRock.transform;
		}
		
		// The next wait is 15 to 89 steps.
		int randomTime = Random.Range(15,90);
		spawnCountdown = randomTime;
		}
	}
}
