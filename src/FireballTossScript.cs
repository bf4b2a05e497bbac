/*
 * Holds a fireball attached to this object for 73 physics ticks after SummonFireball, then swaps
 * it for a flying fireball that is handed the pingDong reference. CreateAtomEffect separately
 * spawns an effect attached to this object.
 */
using UnityEngine;

[System.Serializable]
public class FireballTossScript : MonoBehaviour
{
    public GameObject fireBallObject;

    public GameObject pingDong;

    public GameObject flyingFireObject;

    public GameObject spinningAtomEffect;

    private GameObject fireBallClone;

    private GameObject atomClone;

    private int throwTimer = 0;

    private bool throwFlag = false;

    public virtual void Start (){

    }

    public virtual void SummonFireball (){
        // Removes any fireball still held from an earlier summon, so only one clone is attached at
        // a time.
        Destroy(fireBallClone);
        fireBallClone = (GameObject)Instantiate(fireBallObject, transform.position, transform.rotation);
        // Parented so the held fireball follows this object until it is thrown.
        fireBallClone.transform.parent = transform;

        throwTimer = 73;
        throwFlag = true;
    }

    public virtual void CreateAtomEffect (){
        atomClone = (GameObject)Instantiate(spinningAtomEffect, transform.position, transform.rotation);
        atomClone.transform.parent = transform;
    }

    public virtual void FixedUpdate (){
        // The timer counts down before the flag is checked, so the swap happens 73 ticks after
        // SummonFireball. Calling it again before then restarts the wait with a new held clone.
        if(throwTimer > 0) throwTimer -= 1;

        if(throwFlag == true){
            if(throwTimer == 0){
                Destroy(fireBallClone);
                GameObject flameClone = (GameObject)Instantiate(flyingFireObject, transform.position, transform.rotation);
                // flyingFireObject must carry FlyingFireballScript, or the assignment below throws
                // on null.
                FlyingFireballScript innerFireballScript = flameClone.GetComponent<FlyingFireballScript>();

                innerFireballScript.pingDong = pingDong;

                throwFlag = false;
            }
        }
    }
}
