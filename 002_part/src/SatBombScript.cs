using UnityEngine;

/// <summary>
/// The satellite bomb of levels 1 and 2: it does what the fireball bomb does, and at level 3 it
/// replaces itself with the flamingo, which carries the chain on.
/// </summary>
[System.Serializable]
public class SatBombScript : FireballBombScript
{
    public GameObject flamingo;

    public override void FixedUpdate() {
        if (FallingMonkey.level == 3){
            GameObject gameObject = 
                (GameObject) Instantiate(flamingo, 
                    this.gameObject.transform.position, 
                    this.gameObject.transform.rotation);
            gameObject.transform.Rotate(0, UnityEngine.Random.Range(130, 210), 0);
            FlamBombScript flamBombScript = 
                (FlamBombScript) gameObject.GetComponent(typeof(FlamBombScript));
            flamBombScript.monkeyObject = monkeyObject;
            flamBombScript.C1L2R3 = C1L2R3;
            flamBombScript.audio.mute = StatHolderScript.soundoff;
            Destroy(this.gameObject);
        }
        base.FixedUpdate();
    }
}
