/*
 * Moves a bomb back near the monkey's root whenever it gets more than 30 units from the main
 * camera. When it hits an object tagged Monkey, it sends damage messages, spawns a short-lived
 * explosion, pushes five monkey body parts away from itself, moves to a new spot and plays a
 * sound. C1L2R3 picks one of three placement zones, 1, 2 or 3, both when drifting and after a hit;
 * any other value leaves the bomb where it is. Start must find PingDong/Root before FixedUpdate
 * uses monkeyRoot.
 */
using UnityEngine;

[System.Serializable]
public class FireballBombScript : MonoBehaviour
{
    public GameObject monkeyObject; //the object that receives the damage messages
    public GameObject myExplosionObject; // the object that is instantiated after the bomb explodes
    public AudioClip boomSound;
    public float explosionLifeSpan = 0.3f;// the amount of lifespan in seconds.
    public bool transformExplosion = true; // if true, it will rotate the instantiated object so it is nice and straight no matter which monkey angle you're at.

    /// <summary>
    /// Set by path in Start, replacing any Inspector value; FixedUpdate places the bomb relative to
    /// its position.
    /// </summary>
    public GameObject monkeyRoot;
    /// <summary>
    /// Zone selector read by FixedUpdate and OnCollisionEnter; a value other than 1, 2 or 3 matches
    /// no branch.
    /// </summary>
    public int C1L2R3;

    public GameObject daBomb;

    public virtual void Start () {
        monkeyRoot = GameObject.Find("PingDong/Root");
    }

    public virtual void FixedUpdate(){
        // Only distance to the camera matters, so a bomb that drifts out of range in any direction
        // is moved back rather than destroyed.
        if(Vector3.Distance(transform.position, Camera.main.transform.position) > 30){
            if(C1L2R3 == 1){
                // The int overload of Random.Range excludes its max, so x lands -5 to 4 from the
                // root and y 8 to 24 below it; root (0, 100) with draws 3 and 10 gives (3, 90). z
                // is left unchanged.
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
                // x lands 20 to 11 left of the root; subtracting -5 to 14 puts y anywhere from 5
                // above to 14 below the root.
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
                // Mirror of zone 2: x lands 10 to 19 right of the root, with the same y band.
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
        // Only colliders tagged Monkey trigger the explosion; any other hit does nothing here.
        if(collision.transform.tag == "Monkey"){
            // SendMessage's default option requires a receiver, so monkeyObject must have
            // MinusLife and KCountdown methods or an error is logged.
            monkeyObject.SendMessage("MinusLife", 10);
            monkeyObject.SendMessage("KCountdown");

            GameObject clone = (GameObject)Instantiate (myExplosionObject, transform.position, Camera.main.transform.rotation); // spawn the explosion.
            if (transformExplosion)
                clone.transform.Rotate(90, 180, 0);
            Destroy (clone, explosionLifeSpan); // destroy the explosion after its lifespan

            // Each LookAt turns the bomb toward one part, so forward points from the bomb to it
            // and the 7000 force pushes that part away. Each part is looked up by name across the
            // scene and needs a Rigidbody.
            GameObject monkeyRTF = GameObject.Find("Root");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 7000);

            monkeyRTF = GameObject.Find("LShin");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 7000);

            monkeyRTF = GameObject.Find("RShin");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 7000);

            monkeyRTF = GameObject.Find("LUpperArm");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 7000);

            monkeyRTF = GameObject.Find("RUpperArm");
            transform.LookAt(monkeyRTF.transform.position);
            monkeyRTF.rigidbody.AddForce(gameObject.transform.forward * 7000);

            // Same zones as FixedUpdate, but measured from monkeyRTF, which now holds RUpperArm
            // rather than monkeyRoot.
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

            // Mute follows the shared sound setting each time, just before the one-shot plays.
            audio.mute = StatHolderScript.soundoff;
            audio.PlayOneShot(boomSound);
        }
    }

    public virtual void OnDestroy(){
    }
}
