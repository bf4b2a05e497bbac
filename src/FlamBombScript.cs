/*
 * Keeps a bomb within 30 units of the main camera by moving it to one of three zones around the
 * monkey's root. When it hits an object tagged Monkey, it sends damage messages, explodes, pushes
 * five body parts with force 5000 and is placed again. While FallingMonkey.level is 4, it replaces
 * itself with a frogBomb copy carrying its monkeyObject, C1L2R3 and mute state. Start finds the
 * monkey root and removes the scene object named BombReplacer.
 */
using UnityEngine;

[System.Serializable]
public class FlamBombScript : MonoBehaviour
{
    public GameObject monkeyObject; //the object that receives the damage messages
    public GameObject myExplosionObject; // the object that is instantiated after the bomb explodes
    public AudioClip boomSound;
    public float explosionLifeSpan = 0.3f;// the amount of lifespan in seconds.
    public bool transformExplosion = true; // if true, it will rotate the instantiated object so it is nice and straight no matter which monkey angle you're at.

    /// <summary>
    /// Set by path in Start, replacing any Inspector value; zone placement in FixedUpdate is
    /// relative to it.
    /// </summary>
    public GameObject monkeyRoot;
    /// <summary>
    /// Zone selector, copied to the frog bomb on the swap; values other than 1, 2 or 3 match no
    /// branch.
    /// </summary>
    public int C1L2R3;

    public GameObject frogBomb;
    private GameObject replacer;

    public virtual void Start () {
        monkeyRoot = GameObject.Find("PingDong/Root");
        // The BombReplacer object is looked up by name and destroyed as this bomb starts.
        replacer = GameObject.Find("BombReplacer");
        Destroy(replacer);
    }

    public virtual void FixedUpdate(){
        // The level is read every tick, so the swap happens on the first physics tick at level 4.
        if(FallingMonkey.level == 4){
            // The copy keeps this bomb's position and rotation; frogBomb must carry FrogBombScript
            // for the fields below to be set.
            GameObject clone = (GameObject)Instantiate(frogBomb, gameObject.transform.position, gameObject.transform.rotation);
            FrogBombScript innerScripterrr = clone.GetComponent<FrogBombScript>();
            innerScripterrr.monkeyObject = monkeyObject;
            innerScripterrr.C1L2R3 = C1L2R3;
            // The copy's AudioSource takes the shared mute setting at once, before it plays
            // anything.
            innerScripterrr.audio.mute = StatHolderScript.soundoff;
            // Destroy takes effect at the end of the frame, so the distance check below still runs
            // once in this tick; disabled, this runs no further tick of the frame.
            Destroy(gameObject);
            enabled = false;
        }
        // A bomb that strays beyond 30 units in any direction is moved back near the root.
        if(Vector3.Distance(transform.position, Camera.main.transform.position) > 30){
            if(C1L2R3 == 1){
                // The int Random.Range excludes its max, so x is -5 to 4 from the root and y 8 to
                // 24 below it; root (2, 50) with draws -5 and 24 gives (-3, 26).
                float newX = Random.Range(-5,5) + monkeyRoot.transform.position.x;
                Vector3 withNewX = gameObject.transform.position;
                withNewX.x = newX;
                gameObject.transform.position = withNewX;

                float newY = monkeyRoot.transform.position.y - Random.Range(8,25);
                Vector3 withNewY = gameObject.transform.position;
                withNewY.y = newY;
                gameObject.transform.position = withNewY;
            }
            if(C1L2R3 == 2){
                // x goes 20 to 11 left of the root; y spans from 5 above to 14 below it, because
                // draws run -5 to 14.
                float newX1 = Random.Range(-20,-10) + monkeyRoot.transform.position.x;
                Vector3 withNewX = gameObject.transform.position;
                withNewX.x = newX1;
                gameObject.transform.position = withNewX;

                float newY1 = monkeyRoot.transform.position.y - Random.Range(-5,15);
                Vector3 withNewY = gameObject.transform.position;
                withNewY.y = newY1;
                gameObject.transform.position = withNewY;
            }
            if(C1L2R3 == 3){
                // x goes 10 to 19 right of the root, with the same y band as zone 2; z is never
                // changed.
                float newX2 = Random.Range(10,20) + monkeyRoot.transform.position.x;
                Vector3 withNewX = gameObject.transform.position;
                withNewX.x = newX2;
                gameObject.transform.position = withNewX;

                float newY2 = monkeyRoot.transform.position.y - Random.Range(-5,15);
                Vector3 withNewY = gameObject.transform.position;
                withNewY.y = newY2;
                gameObject.transform.position = withNewY;
            }
        }
    }

    public virtual void OnCollisionEnter (Collision collision)
    {
        // Only a collider tagged Monkey triggers the blast; other contacts are ignored.
        if(collision.transform.tag == "Monkey"){
            // With SendMessage's default option, monkeyObject must have MinusLife and KCountdown
            // receivers or an error is logged.
            monkeyObject.SendMessage("MinusLife", 10);
            monkeyObject.SendMessage("KCountdown");

            GameObject clone = (GameObject)Instantiate (myExplosionObject, transform.position, Camera.main.transform.rotation); // spawn the explosion.
            if (transformExplosion)
                clone.transform.Rotate(90, 180, 0);
            Destroy (clone, explosionLifeSpan); // destroy the explosion after its lifespan

            // Each LookAt turns forward from the bomb toward one named part, so the 5000 force
            // pushes that part away; each part must have a Rigidbody.
            GameObject monkeyRTF = GameObject.Find("Root");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 5000);

            monkeyRTF = GameObject.Find("LShin");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 5000);

            monkeyRTF = GameObject.Find("RShin");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 5000);

            monkeyRTF = GameObject.Find("LUpperArm");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 5000);

            monkeyRTF = GameObject.Find("RUpperArm");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 5000);

            // Placement here is measured from monkeyRTF, which now holds RUpperArm rather than the
            // root used in FixedUpdate.
            if(C1L2R3 == 1){
                float newX3 = Random.Range(-5,5) + monkeyRTF.transform.position.x;
                Vector3 withNewX = gameObject.transform.position;
                withNewX.x = newX3;
                gameObject.transform.position = withNewX;

                float newY3 = monkeyRTF.transform.position.y - Random.Range(8,25);
                Vector3 withNewY = gameObject.transform.position;
                withNewY.y = newY3;
                gameObject.transform.position = withNewY;
            }
            if(C1L2R3 == 2){
                float newX4 = Random.Range(-20,-10) + monkeyRTF.transform.position.x;
                Vector3 withNewX = gameObject.transform.position;
                withNewX.x = newX4;
                gameObject.transform.position = withNewX;

                float newY4 = monkeyRTF.transform.position.y - Random.Range(-5,15);
                Vector3 withNewY = gameObject.transform.position;
                withNewY.y = newY4;
                gameObject.transform.position = withNewY;
            }
            if(C1L2R3 == 3){
                float newX5 = Random.Range(10,20) + monkeyRTF.transform.position.x;
                Vector3 withNewX = gameObject.transform.position;
                withNewX.x = newX5;
                gameObject.transform.position = withNewX;

                float newY5 = monkeyRTF.transform.position.y - Random.Range(-5,15);
                Vector3 withNewY = gameObject.transform.position;
                withNewY.y = newY5;
                gameObject.transform.position = withNewY;
            }

            // Mute is refreshed from the shared setting right before the one-shot plays.
            audio.mute = StatHolderScript.soundoff;
            audio.PlayOneShot(boomSound);
        }
    }

    public virtual void OnDestroy(){
    }
}
