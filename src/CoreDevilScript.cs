/*
 * Drives a boss enemy through a startup slide, an attack loop and a death scene, all timed in
 * physics steps inside FixedUpdate. While alive, it turns gradually toward pingDong each step. A
 * random countdown then sets off up to three fireball throws, followed by a scheduled fist pound;
 * the pound's lunge, camera quake and MakeRocks message to scriptHolder are all timed off
 * poundCounter. DeathSequence sets the static dying flag, which switches FixedUpdate to the
 * camera-led death scene and is read by CoreLevelScript to stop normal play.
 */
using UnityEngine;

[System.Serializable]
public class CoreDevilScript : MonoBehaviour
{
    public GameObject pingDong;
    public GameObject otherSwirl;
    public GameObject scriptHolder;
    public GameObject tubeCliff;
    public GameObject circleOfStars;
    public GameObject head;
    public AudioClip swoosh;
    public AudioClip slam;
    public AudioClip deathHowl;
    public AudioClip buttonNoise;
    public AudioClip openDevice;
    public AudioClip sequence;
    public AudioClip flush;

    public GameObject deathCamera;
    public GameObject detonator;

    /// <summary>
    /// Length of the opening phase in physics steps; the attack loop only starts once it reaches
    /// zero.
    /// </summary>
    int startupCinemaCounter = 300;

    Quaternion currRot, newRot;

    /// <summary>
    /// Per-step Slerp factor used to turn toward pingDong: 0.009 means slow tracking, and 0.1 means
    /// a sharp turn during attacks.
    /// </summary>
    int turnCounter = 60;
    float turnTime = 0.009f;

    /// <summary>
    /// While set, turnTime ramps up by 0.001 per step and poCounter is paused; once turnTime
    /// reaches 0.1, the flag clears and turnTime drops back to 0.009.
    /// </summary>
    bool pissedOff;
    int poCounter;
    /// <summary>
    /// poCounter is redrawn from Random.Range(minPO, maxPO), so an attack comes every 100 to 299
    /// un-paused steps.
    /// </summary>
    int maxPO = 300;
    int minPO = 100;

    /// <summary>
    /// Fireballs left before the next pound: three attack turns throw, and the fourth schedules a
    /// pound and refills this to 3.
    /// </summary>
    int fireBallCounter = 3;
    /// <summary>
    /// Pound timeline: 86 to 74 lunge, 49 to 30 quake, 30 spawn rocks, and below 30 ease back to
    /// centerPosition.
    /// </summary>
    int poundCounter;

    int poundTurnCountdown;

    bool atomEffect;

    /// <summary>
    /// Recorded when the startup ends; every step with poundCounter below 30, including its resting
    /// value of 0, pulls the body toward it.
    /// </summary>
    Vector3 centerPosition;

    /// <summary>
    /// Steps left in a stun; ThrowFireball does nothing until it reaches zero.
    /// </summary>
    int stunned;
    float correctFacing;

    /// <summary>
    /// Static, so every instance and CoreLevelScript share the one value; Start clears it, because
    /// a static keeps its value between scene loads.
    /// </summary>
    [System.NonSerialized]
    public static bool dying;
    int dyingCounter;
    bool flushFlag;

    /// <summary>
    /// Steps spent sinking after the death glide before the next scene is loaded.
    /// </summary>
    int winLevelCounter = 180;

    // Use this for initialization
    public virtual void Start() {
        // Resets the shared flag, which may still be true from a previous death.
        dying = false;
        poCounter = Random.Range(minPO, maxPO);

        // Both clips play at half speed, which stretches the stagger and the death animation.
        gameObject.animation["Ouch"].speed = 0.5f;
        gameObject.animation["DeathX"].speed = 0.5f;
    }

    public virtual void PlayTheSwoosh() {
        // The mute state is read from StatHolderScript before every one-shot, so a change to the
        // sound setting takes effect on the next sound.
        audio.mute = StatHolderScript.soundoff;
        audio.PlayOneShot(swoosh);
    }

    public virtual void PlayTheSlam() {
        audio.mute = StatHolderScript.soundoff;
        audio.PlayOneShot(slam);
    }

    public virtual void PlayButtonPress() {
        audio.mute = StatHolderScript.soundoff;
        audio.PlayOneShot(buttonNoise);
    }

    public virtual void PlayOpenDetonator() {
        audio.mute = StatHolderScript.soundoff;
        audio.PlayOneShot(openDevice);
    }

    public virtual void PlayInitiation() {
        audio.mute = StatHolderScript.soundoff;
        audio.PlayOneShot(sequence);
    }

    /// <summary>
    /// Staggers the devil, parents two star rings to the head so they move with it (the second one
    /// three times larger), and stuns it for 150 steps, which blocks fireball throws.
    /// </summary>
    public virtual void HitTheZyngaDevil() {
        gameObject.animation.Blend("Ouch", 0.3f);

        GameObject newSparkleEffect = (GameObject)Instantiate(circleOfStars, head.transform.position, Quaternion.identity);
        newSparkleEffect.transform.parent = head.transform;

        GameObject newerSparkleEffect = (GameObject)Instantiate(circleOfStars, head.transform.position, Quaternion.identity);
        newerSparkleEffect.transform.parent = head.transform;
        newerSparkleEffect.transform.localScale = new Vector3(3, 3, 3);

        stunned = 150;
    }

    public virtual void DeathSequence() {
        // Setting this before anything else stops the attack logic and CoreLevelScript's play
        // logic from the next step on.
        dying = true;
        gameObject.animation.Blend("DeathX", 0.1f);
        // 600 steps: about 100 of camera shake, 500 gliding toward deathCamera, then the sinking
        // phase at zero.
        dyingCounter = 600;

        audio.mute = StatHolderScript.soundoff;
        audio.PlayOneShot(deathHowl);

        Camera.main.transform.LookAt(head.transform.position);

        // Stops whatever the main camera's own audio source is playing, while the howl plays on
        // the devil's source.
        Camera.main.audio.Stop();
    }

    public virtual void ThrowFireball() {
        // The throw is skipped while stunned, but FixedUpdate still spends one fireBallCounter on
        // it.
        if(stunned == 0) {
            gameObject.animation.Play("FireballTossX");
            // Broadcasts to tubeCliff and all its children; the pound sends the same message with
            // true.
            tubeCliff.BroadcastMessage("LayTheSmack", false);
        }
    }

    public virtual void PoundFist() {
        gameObject.animation.Blend("FistPoundX", 0.2f);
        stunned = 240;

        // Clears a static counter shared through TubeCliffRockHandler.
        TubeCliffRockHandler.rockMissCounter = 0;
    }

    public virtual void CreateFireball() {
        // Looks up the child component on each call rather than caching it.
        FireballTossScript fireballToss = gameObject.GetComponentInChildren<FireballTossScript>();
        fireballToss.SummonFireball();
    }

    public virtual void CreateChargeEffect() {
        FireballTossScript fireballToss = gameObject.GetComponentInChildren<FireballTossScript>();
        fireballToss.CreateAtomEffect();
    }

    public virtual void FaceChargePound() {
    }

    public virtual void FixedUpdate() {
        // The dying branch replaces all normal behaviour, so turning, attacks and pounds stop once
        // DeathSequence runs.
        if(dying) {
            if(dyingCounter > 0) dyingCounter--;

            // With the decrement first, this holds for counter values 599 down to 501, which is 99
            // steps.
            if(dyingCounter > 500) {
                Camera.main.transform.Translate(Camera.main.transform.forward * 0.05f, Space.World);

                // Moves one unit up and down in the camera's local space on alternate steps, so
                // the shake cancels out over each pair.
                if(dyingCounter % 2 == 0) Camera.main.transform.Translate(Vector3.up);
                else                      Camera.main.transform.Translate(Vector3.down);
            }

            else if(dyingCounter > 0) {
                // Each axis moves 5% of its remaining distance per step; for example, 20 units
                // away gives a 1-unit move, then 0.95, and so on.
                var xPosition = Mathf.Lerp(Camera.main.transform.position.x, deathCamera.transform.position.x, 0.05f);
                Vector3 camPosition = Camera.main.transform.position;
                camPosition.x = xPosition;
                Camera.main.transform.position = camPosition;

                var yPosition = Mathf.Lerp(Camera.main.transform.position.y, deathCamera.transform.position.y, 0.05f);
                camPosition = Camera.main.transform.position;
                camPosition.y = yPosition;
                Camera.main.transform.position = camPosition;

                var zPosition = Mathf.Lerp(Camera.main.transform.position.z, deathCamera.transform.position.z, 0.05f);
                camPosition = Camera.main.transform.position;
                camPosition.z = zPosition;
                Camera.main.transform.position = camPosition;

                Camera.main.transform.LookAt(detonator.transform.position);
            }

            else if(dyingCounter == 0) {
                var xPosition = Mathf.Lerp(Camera.main.transform.position.x, 0, 0.05f);
                Vector3 camPosition = Camera.main.transform.position;
                camPosition.x = xPosition;
                Camera.main.transform.position = camPosition;

                var yPosition = Mathf.Lerp(Camera.main.transform.position.y, 36.7f, 0.05f);
                camPosition = Camera.main.transform.position;
                camPosition.y = yPosition;
                Camera.main.transform.position = camPosition;

                var zPosition = Mathf.Lerp(Camera.main.transform.position.z, 71.9f, 0.05f);
                camPosition = Camera.main.transform.position;
                camPosition.z = zPosition;
                Camera.main.transform.position = camPosition;

                gameObject.animation.Blend("Ouch", 0.3f);
                gameObject.transform.Rotate(0, 5, 0);

                gameObject.transform.Translate(0, -1, 0);

                Camera.main.transform.LookAt(head.transform.position);

                // flushFlag makes sure the sound plays only on the first step at zero.
                if(!flushFlag) {
                    audio.mute = StatHolderScript.soundoff;
                    audio.PlayOneShot(flush);
                    flushFlag = true;
                }

                if(winLevelCounter > 0) winLevelCounter--;

                // Reached after 180 steps at zero; LoadLevel keeps being called each step while
                // the counter stays at zero.
                if(winLevelCounter == 0) Application.LoadLevel(5);
            }
        }

        else {
            if(stunned > 0) stunned--;

            // Reads the current rotation, snaps to face pingDong to get the target rotation, then
            // blends between the two, so the turn covers only turnTime of the gap each step.
            currRot = gameObject.transform.rotation;
            gameObject.transform.LookAt(pingDong.transform);
            newRot = gameObject.transform.rotation;

            if(poundTurnCountdown > 0) poundTurnCountdown--;

            // The countdown is set to 60 on the fourth attack turn and reaches 1 fifty-nine steps
            // later; it then falls to 0 and does not fire again.
            if(poundTurnCountdown == 1) {
                PoundFist();
                fireBallCounter = 3;
                poundCounter = 86;
                turnTime = 0.1f;
                tubeCliff.BroadcastMessage("LayTheSmack", true);
            }

            gameObject.transform.rotation = Quaternion.Slerp(currRot, newRot, turnTime);

            //cinematic opener -- swirling 'Devil' paraphanalia
            if(startupCinemaCounter > 0) {
                startupCinemaCounter--;

                // Slides forward 0.01 per step in local z until 4.11, so the approach ends early
                // if the object starts close.
                if(gameObject.transform.localPosition.z < 4.11f) {
                    Vector3 localPos = gameObject.transform.localPosition;
                    localPos.z = gameObject.transform.localPosition.z + 0.01f;
                    gameObject.transform.localPosition = localPos;
                }

                if(startupCinemaCounter == 0) {
                    Destroy(otherSwirl);
                    centerPosition = gameObject.transform.position;
                }
            }

            else {
                if(poCounter == 0) {
                    pissedOff = true;
                    atomEffect = true;

                    // ThrowFireball runs on each of the first three attack turns whether or not it
                    // is blocked by a stun.
                    if(fireBallCounter > 0) {
                        ThrowFireball();

                        fireBallCounter--;
                    }

                    else {
                        fireBallCounter = 3;

                        // This value is not below 0.1, so the pissedOff check further down clears
                        // the flag and restores 0.009 in this same step.
                        turnTime = 0.1f;

                        poundTurnCountdown = 60;
                    }

                    poCounter = Random.Range(minPO, maxPO);
                }

                // From 0.009, the ramp reaches 0.1 after about 90 steps, during which poCounter
                // stays frozen.
                if(pissedOff) {
                    if(turnTime < 0.1f) turnTime += 0.001f;
                    else {
                        pissedOff = false;

                        turnTime = 0.009f;
                    }
                }

                //--pissed off

                if(poCounter > 0 && !pissedOff) poCounter--;

                //---------- pound cinemtics ---------------------------------------
                if(poundCounter > 73) {
                    gameObject.transform.LookAt(pingDong.transform.position);
                    gameObject.transform.Translate(Vector3.forward * 4, Space.Self);
                    gameObject.transform.Translate(Vector3.up * 2.2f, Space.World);

                    poundCounter--;

                    var xPosition = Mathf.Lerp(Camera.main.transform.position.x, 0.0f, 0.1f);
                    Vector3 camPosition = Camera.main.transform.position;
                    camPosition.x = xPosition;
                    Camera.main.transform.position = camPosition;

                    var yPosition = Mathf.Lerp(Camera.main.transform.position.y, 49.7f, 0.1f);
                    camPosition = Camera.main.transform.position;
                    camPosition.y = yPosition;
                    Camera.main.transform.position = camPosition;

                    var zPosition = Mathf.Lerp(Camera.main.transform.position.z, 121.0f, 0.1f);
                    camPosition = Camera.main.transform.position;
                    camPosition.z = zPosition;
                    Camera.main.transform.position = camPosition;
                } 

                // On the step the lunge leaves 73, this also decrements, so the counter drops two
                // that step.
                if(poundCounter > 0 && poundCounter <= 73) poundCounter--;

                //--quakes

                if(poundCounter < 50 && poundCounter >= 30) {
                    Handheld.Vibrate();

                    if(poundCounter % 2 == 0) Camera.main.transform.Translate(Vector3.up);
                    else Camera.main.transform.Translate(Vector3.down);
                }

                //--explode

                if(poundCounter == 30) scriptHolder.SendMessage("MakeRocks");

                //--reset position

                if(poundCounter < 30) gameObject.transform.position = Vector3.Slerp(gameObject.transform.position, centerPosition, 0.05f);
            }
        }
    }
}
