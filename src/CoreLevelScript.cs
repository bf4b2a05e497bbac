/*
 * Runs the player side of the fight each physics step until CoreDevilScript.dying is set. It
 * spawns skeleSnakes on a random timer, eases the camera to the play position, lifts pingDong to
 * floor height, and drops rocks after MakeRocks is called. Arrow keys and single-finger swipes set
 * latched turn flags and start jumps or rolls. Turning rotates tubeCliff under the player rather
 * than moving the player, and feeds StatHolderScript.totalFeet.
 */
using UnityEngine;

[System.Serializable]
public class CoreLevelScript : MonoBehaviour
{
    public GameObject tubeCliff;
    public GameObject pingDong;
    public GameObject rockTarget;
    public GameObject camMarker;
    public GameObject skeleSnake;

    [System.NonSerialized]
    public static bool lTurnFlag;
    [System.NonSerialized]
    public static bool rTurnFlag;

    /// <summary>
    /// Steps left in the current jump (36) or roll (30); a new jump or roll can only start once it
    /// is zero.
    /// </summary>
    int jumpTimer;
    bool jumpFlag;
    bool rollFlag;

    int rockCounter;
    int rockTimer;

    int skeleSnakeTimer;

    [System.NonSerialized]
    public static GameObject hellCliff;
    CharacterController controller;

    /// <summary>
    /// A turning step counts down from 30, and the step that finds it at zero adds one foot, so
    /// there is one foot per 31 turning steps.
    /// </summary>
    int addFeetCounter = 30;

    public virtual void MakeRocks() {
        rockCounter = 3;
        // The first of three rocks drops after 5 to 9 steps.
        rockTimer = Random.Range(5, 10);
    }

    public virtual void MinusBalls() {

    }

    public virtual void MinusLife(int amt) {

    }

    public virtual void KCountdown() {

    }

    public virtual void Start() {
        pingDong.animation["Run"].speed = 1.5f;
        pingDong.animation["Roll"].speed = 3.2f;

        hellCliff = tubeCliff;

        // The next skeleSnake appears after 450 to 899 steps, and the timer is redrawn in the same
        // range after each spawn.
        skeleSnakeTimer = Random.Range(450, 900);

        controller = pingDong.GetComponent<CharacterController>();

        pingDong.animation.Play("Roll");
    }

    public virtual void HandleSkelesnake() {
        if(skeleSnakeTimer > 0) skeleSnakeTimer--;
        else {
            GameObject skele = Instantiate(skeleSnake, pingDong.transform.position, pingDong.transform.rotation) as GameObject;
            Vector3 skelePosition = skele.transform.position;
            // Placed at the player's position but pinned to the same height the rocks use.
            skelePosition.y = 27.15944f;
            skele.transform.position = skelePosition;
            skeleSnakeTimer = Random.Range(450, 900);
        }
    }

    public virtual void FixedUpdate() {
        if(!CoreDevilScript.dying) {
            HandleSkelesnake();

            //--relocate camera for natural play mode

            var newCamPosition = Vector3.Lerp(Camera.main.transform.position, new Vector3(0.0f, 36.7f, 71.9f), 0.006f);
            Camera.main.transform.position = newCamPosition;

            //--relocate pingdong

            if(pingDong.transform.position.y < 27.06437f) {
                Vector3 pingDongPosition = pingDong.transform.position;
                pingDongPosition.y = pingDong.transform.position.y + 0.1f;
                pingDong.transform.position = pingDongPosition;
            }

            //--make/throw rocks

            if(rockCounter > 0) {
                if(rockTimer > 0) rockTimer--;

                else {
                    GameObject rock = Instantiate(rockTarget, pingDong.transform.position, pingDong.transform.rotation) as GameObject;
                    Vector3 rockPosition = rock.transform.position;
                    rockPosition.y = 27.15944f;
                    rock.transform.position = rockPosition;

                    // Tipped 90° about X, shifted a random -9 to 9 along its rotated local Y, then
                    // parented to tubeCliff so it turns with the cliff.
                    rock.transform.Rotate(90, 0, 0);

                    rock.transform.Translate(0, Random.Range(-9.0f, 9.0f), 0);
                    rock.transform.parent = tubeCliff.transform;

                    rockCounter--;

                    rockTimer = Random.Range(15, 90);
                }
            }

            //--turn direction flags

            if(Input.GetKey(KeyCode.LeftArrow)) {
                lTurnFlag = true;
                rTurnFlag = false;
            }

            // Checked after the left arrow, so holding both keys ends with a right turn.
            if(Input.GetKey(KeyCode.RightArrow)) {
                lTurnFlag = false;
                rTurnFlag = true;
            }

            //--jump/roll

            if(jumpTimer > 0) jumpTimer--;
            else {
                jumpFlag = false;
                rollFlag = false;
            }

            if(Input.GetKey(KeyCode.UpArrow) && jumpTimer == 0) {
                jumpTimer = 36;
                pingDong.animation.CrossFade("Jump", 0.2f);
                jumpFlag = true;
            }

            // The jump is symmetric: timer values 36 to 19 rise 0.4 each (18 steps, 7.2 units) and
            // 18 to 1 fall back the same 7.2.
            if(jumpTimer > 0 && jumpTimer <= 18 && jumpFlag) pingDong.transform.Translate(0, -0.4f, 0);
            if(jumpTimer >= 19 && jumpTimer <= 36 && jumpFlag) pingDong.transform.Translate(0, 0.4f, 0);

            // A roll starts when the down key is released, not while it is held.
            if(Input.GetKeyUp(KeyCode.DownArrow) && jumpTimer == 0) {
                jumpTimer = 30;
                pingDong.animation.CrossFade("Roll", 0.2f);
                rollFlag = true;
            }

            //fix collider

            if(rollFlag == true) {
                controller.height = 1.0f;
                Vector3 controllerCenter = controller.center;
                controllerCenter.y = 0.1f;
                controller.center = controllerCenter;
            }

            else {
                controller.height = 2.94f;
                Vector3 controllerCenter = controller.center;
                controllerCenter.y = 0.77f;
                controller.center = controllerCenter;
            }

            //--handle touch

            if(Input.touchCount > 0) {
                var touch = Input.GetTouch(0);

                if(touch.phase == TouchPhase.Moved) {
                    var touchDelta = Input.GetTouch(0).deltaPosition;

                    // Only the dominant axis of the first finger's movement counts; equal x and y
                    // movement does nothing.
                    if(Mathf.Abs(touchDelta.x) > Mathf.Abs(touchDelta.y)) {
                        if(touchDelta.x > 0) {
                            lTurnFlag = false;
                            rTurnFlag = true;
                        }

                        else {
                            lTurnFlag = true;
                            rTurnFlag = false;
                        }
                    }

                   if(Mathf.Abs(touchDelta.y) > Mathf.Abs(touchDelta.x)) {
                        if(touchDelta.y > 0 && jumpTimer == 0) {
                            jumpTimer = 36;
                            pingDong.animation.CrossFade("Jump", 0.2f);
                            jumpFlag = true;
                        }

                        else if(touchDelta.y < 0 && jumpTimer == 0) {
                            jumpTimer = 30;
                            pingDong.animation.CrossFade("Roll", 0.2f);
                            rollFlag = true;
                        }
                    }
                }

            }

            //--turn/tilt

            if(lTurnFlag) {
                // The cliff turns 0.5° per step about its Z axis, and pingDong's yaw eases 20% per
                // step toward 90°, taking the shortest way around.
                tubeCliff.transform.Rotate(0, 0, -0.5f);
                if(jumpTimer == 0) pingDong.animation.CrossFade("Run", 0.2f);

                Vector3 leftAngles = pingDong.transform.eulerAngles;
                leftAngles.y = Mathf.LerpAngle(pingDong.transform.eulerAngles.y, 90.0f, 0.2f);
                pingDong.transform.eulerAngles = leftAngles;

                if(addFeetCounter > 0) addFeetCounter--;
                else {
                    addFeetCounter = 30;
                    StatHolderScript.totalFeet++;
                }
            }

            if(rTurnFlag) {
                // The mirror of the left turn: the opposite spin, and facing 270°.
                tubeCliff.transform.Rotate(0, 0, 0.5f);
                if(jumpTimer == 0) pingDong.animation.CrossFade("Run", 0.2f);

                Vector3 rightAngles = pingDong.transform.eulerAngles;
                rightAngles.y = Mathf.LerpAngle(pingDong.transform.eulerAngles.y, 270.0f, 0.2f);
                pingDong.transform.eulerAngles = rightAngles;

                if(addFeetCounter > 0) addFeetCounter--;
                else {
                    addFeetCounter = 30;
                    StatHolderScript.totalFeet++;
                }
            }
        }
    }
}
