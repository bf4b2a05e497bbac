/*
 * Spawns a level's worth of pickups and hazards once, in Start: one life object, then 99 objects,
 * all at this object's position and rotation. The loop index picks the kind of object, and for the
 * first 20 indices the level read from StatHolderScript.theLevel picks the prefab. Every spawned
 * script gets the current value of the cycling C1L2R3 counter and the global sound-off flag, and
 * most kinds also get monkeyObject, which scripts such as CoinBubbleScript use to report to.
 * FixedUpdate does no work, so all spawning happens before the first physics step.
 */
using UnityEngine;

[System.Serializable] 
public class BubbleInitiation : MonoBehaviour {

	public GameObject blueBubble;
	public GameObject coin;
	public GameObject monkeyObject;
	
	public GameObject toby;
	public GameObject peopleEater;
	
	public GameObject satellite;
	public GameObject armorObject;
	public GameObject healthObject;
	
	public GameObject bombObject;
	
	public GameObject spikeObject;
	
	public GameObject flamingoObject;
	
	public GameObject tikiObject;
	
	public GameObject frogObject;
	
	public GameObject dudeObject;
	
	public GameObject rockObject;
	public GameObject snakeObject;
	
	public GameObject lifeObject;
	
	private int level;
	/// <summary>
	/// Starts at 3 so that the first loop pass advances it to 1, and spawned objects then receive
	/// 1, 2, 3, 1, 2, ... in order.
	/// </summary>
	private int C1L2R3 = 3;
	private float  randomScale;
	
	// Use this for initialization
	public virtual void Start () {

		GameObject newLife = (GameObject)Instantiate(lifeObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
		LifeScript currentNewLife = (LifeScript)newLife.GetComponent(typeof(LifeScript));
		currentNewLife.monkeyObject = monkeyObject;
		// Integer Random.Range excludes its upper bound, so the life object gets 1 or 2, never 3.
		currentNewLife.C1L2R3 = Random.Range(1, 3);
		currentNewLife.audio.mute = StatHolderScript.soundoff;
		
		// Read once here, so changing StatHolderScript.theLevel later does not change what this
		// spawner has already created.
		level = StatHolderScript.theLevel;
	
		// Index bands: 0–9 level hazard, 10–19 second level object, 20–24 armor (5), 25–29 health
		// (5), 30–59 coins (30) and 60–98 blue bubbles (39). With a level outside 1–6 the first
		// two bands spawn nothing, which leaves 79 objects.
		for (int i=0;i<99;i++)
		{
			// The counter advances before spawning, so the object made in this pass, whatever its
			// band, gets one C1L2R3 value: i=0 gives 1, i=4 gives 2 and i=98 gives 3.
			if(C1L2R3 == 1)
				C1L2R3 = 2;
			else if(C1L2R3 == 2)
				C1L2R3 = 3;
			else if(C1L2R3 == 3)
				C1L2R3 = 1;
			
			if(i<10)
			{
				if(level == 1)
				{
					// The values 0–99 hold 50 even and 50 odd numbers, so each of the ten slots is
					// equally likely to be a toby or a peopleEater.
					int ranNum = Random.Range(0,100);
					if(ranNum%2 == 0)
					{
						GameObject astroCave = (GameObject)Instantiate(toby, this.gameObject.transform.position, this.gameObject.transform.rotation);
						TobyScript currentAstroCave = (TobyScript)astroCave.GetComponent(typeof(TobyScript));
						currentAstroCave.monkeyObject = monkeyObject;
						currentAstroCave.C1L2R3 = C1L2R3;
						currentAstroCave.audio.mute = StatHolderScript.soundoff;
					}
					else
					{
						GameObject peopleCave = (GameObject)Instantiate(peopleEater, this.gameObject.transform.position, this.gameObject.transform.rotation);
						// Rotate works in local space by default, so this turns the copy 150–209
						// degrees about Y relative to the spawner. The top is 209 because integer
						// Random.Range excludes 210.
						peopleCave.transform.Rotate(0, Random.Range(150, 210), 0);
						PeopleEaterScript currentPeopleCave = (PeopleEaterScript)peopleCave.GetComponent(typeof(PeopleEaterScript));
						currentPeopleCave.monkeyObject = monkeyObject;
						currentPeopleCave.C1L2R3 = C1L2R3;
						currentPeopleCave.audio.mute = StatHolderScript.soundoff;
					}
				}
				else if(level == 2)
				{
					GameObject spikeCave = (GameObject)Instantiate(spikeObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					SpikeBallScript currentSpikeCave = (SpikeBallScript)spikeCave.GetComponent(typeof(SpikeBallScript));
					currentSpikeCave.monkeyObject = monkeyObject;
					currentSpikeCave.C1L2R3 = C1L2R3;
					currentSpikeCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 3)
				{
					GameObject tikiCave = (GameObject)Instantiate(tikiObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					// The script is looked up on the new object or its children, and the tiki and
					// dude kinds are given no monkeyObject.
					TikimanScript currentTikiCave = (TikimanScript)tikiCave.GetComponentInChildren(typeof(TikimanScript));
					currentTikiCave.C1L2R3 = C1L2R3;
					currentTikiCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 4)
				{
					GameObject dudeCave = (GameObject)Instantiate(dudeObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					dudeCave.transform.Rotate(0, Random.Range(150, 210), 0);
					GeoBroScript currentDudeCave = (GeoBroScript)dudeCave.GetComponentInChildren(typeof(GeoBroScript));
					currentDudeCave.C1L2R3 = C1L2R3;
					currentDudeCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 5)
				{
					GameObject snakeCave = (GameObject)Instantiate(snakeObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					NewSnakeScript currentSnakeCave = (NewSnakeScript)snakeCave.GetComponentInChildren(typeof(NewSnakeScript));
					currentSnakeCave.C1L2R3 = C1L2R3;
					// The snake script takes monkeyObject through its camHolder field, and levels
					// 5 and 6 spawn the same snake setup.
					currentSnakeCave.camHolder = monkeyObject;
					currentSnakeCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 6)
				{
					GameObject snakeCave = (GameObject)Instantiate(snakeObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					NewSnakeScript currentSnakeCave = (NewSnakeScript)snakeCave.GetComponentInChildren(typeof(NewSnakeScript));
					currentSnakeCave.C1L2R3 = C1L2R3;
					currentSnakeCave.camHolder = monkeyObject;
					currentSnakeCave.audio.mute = StatHolderScript.soundoff;
				}
			}
			
			if(i>=10 && i<20)
			{
				if(level == 1)
				{
					GameObject satCave = (GameObject)Instantiate(satellite, this.gameObject.transform.position, this.gameObject.transform.rotation);
					SatBombScript currentSatCave = (SatBombScript)satCave.GetComponent(typeof(SatBombScript));
					currentSatCave.monkeyObject = monkeyObject;
					currentSatCave.C1L2R3 = C1L2R3;
					currentSatCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 2)
				{
					GameObject newBomb = (GameObject)Instantiate(bombObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					BombScript currentNewBomb = (BombScript)newBomb.GetComponent(typeof(BombScript));
					currentNewBomb.monkeyObject = monkeyObject;
					currentNewBomb.C1L2R3 = C1L2R3;
					currentNewBomb.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 3)
				{
					GameObject flamCave = (GameObject)Instantiate(flamingoObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					flamCave.transform.Rotate(0, Random.Range(130, 210), 0);
					FlamBombScript currentFlamCave = (FlamBombScript)flamCave.GetComponent(typeof(FlamBombScript));
					currentFlamCave.monkeyObject = monkeyObject;
					currentFlamCave.C1L2R3 = C1L2R3;
					currentFlamCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 4)
				{
					GameObject frogCave = (GameObject)Instantiate(frogObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					FrogBombScript currentFrogCave = (FrogBombScript)frogCave.GetComponent(typeof(FrogBombScript));
					currentFrogCave.monkeyObject = monkeyObject;
					currentFrogCave.C1L2R3 = C1L2R3;
					currentFrogCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 5)
				{
					GameObject rockCave = (GameObject)Instantiate(rockObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					// Level 5 replaces the rock's rotation outright with a yaw of 0–269 degrees,
					// while level 6 keeps the spawner's rotation.
					rockCave.transform.eulerAngles = new Vector3(0, Random.Range(0, 270), 0);
					FireballBombScript currentRockCave = (FireballBombScript)rockCave.GetComponent(typeof(FireballBombScript));
					currentRockCave.monkeyObject = monkeyObject;
					currentRockCave.C1L2R3 = C1L2R3;
					currentRockCave.audio.mute = StatHolderScript.soundoff;
				}
				else if(level == 6)
				{
					GameObject rockCave = (GameObject)Instantiate(rockObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
					FireballBombScript currentRockCave = (FireballBombScript)rockCave.GetComponent(typeof(FireballBombScript));
					currentRockCave.monkeyObject = monkeyObject;
					currentRockCave.C1L2R3 = C1L2R3;
					currentRockCave.audio.mute = StatHolderScript.soundoff;
				}
			}
			
			// The bands from here on do not depend on the level.
			if(i>=20 && i<25)
			{
				GameObject amrCave = (GameObject)Instantiate(armorObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
				ArmorScript currentAmrCave = (ArmorScript)amrCave.GetComponent(typeof(ArmorScript));
				currentAmrCave.monkeyObject = monkeyObject;
				currentAmrCave.C1L2R3 = C1L2R3;
				currentAmrCave.audio.mute = StatHolderScript.soundoff;
			}
			
			if(i>=25 && i<30)
			{
				GameObject hthCave = (GameObject)Instantiate(healthObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
				HealthScript currentHthCave = (HealthScript)hthCave.GetComponent(typeof(HealthScript));
				currentHthCave.monkeyObject = monkeyObject;
				currentHthCave.C1L2R3 = C1L2R3;
				currentHthCave.audio.mute = StatHolderScript.soundoff;
			}
			
			if(i>=30 && i<60)
			{
				GameObject coinCave = (GameObject)Instantiate(coin, this.gameObject.transform.position, this.gameObject.transform.rotation);
				CoinBubbleScript currentCoinCave = (CoinBubbleScript)coinCave.GetComponent(typeof(CoinBubbleScript));
				currentCoinCave.monkeyObject = monkeyObject;
				currentCoinCave.C1L2R3 = C1L2R3;
				currentCoinCave.audio.mute = StatHolderScript.soundoff;
			}
			
			// Takes every remaining index, 60 through 98.
			if(i>=60)
			{
				GameObject blueCave = (GameObject)Instantiate(blueBubble, this.gameObject.transform.position, this.gameObject.transform.rotation);
				BlueBallScript currentBlueCave = (BlueBallScript)blueCave.GetComponent(typeof(BlueBallScript));
				currentBlueCave.monkeyObject = monkeyObject;
				currentBlueCave.C1L2R3 = C1L2R3;
				currentBlueCave.audio.mute = StatHolderScript.soundoff;
			}					
		}
	}
	
	public virtual void FixedUpdate () {
	
	}
}
