/*
 * Bobs this object between heights 1 and 2.5, moving 0.01 per physics tick and reversing at each
 * bound. The GUI and audio fields are Inspector settings; Update and OnGUI are empty.
 */
using UnityEngine;

[System.Serializable]
public class FloatingMenuMonkey : MonoBehaviour
{
    private float fDistance;

    /// <summary>
    /// While true the object moves down and while false it moves up; it starts true, so the first
    /// motion is downward.
    /// </summary>
    private bool goingUp = true;

    private object ray;

    // OnGUI settings.
    public GUIStyle myGUIStyle;

    public GUIStyle myOtherGUI;

    public bool showcredits = true;

    public bool showoptions = true;

    public float y = Screen.height;

    public Texture2D icon;

    public Texture2D closebtn;

    public GameObject creditsbutton;

    public Texture2D CreditsMain;

    public Texture2D OptionsMain;

    public Texture2D buttonon;

    public Texture2D buttonoff;

    public Texture2D soundbutton;

    public Texture2D musicbutton;

    public AudioClip monkeySound;

    public bool soundoff = false;

    public bool musicoff = false;

    public Vector2 scrollPosition = Vector2.zero;

    public virtual void Start () {
        fDistance = Random.Range(1,2);
    }

    public virtual void Update () {
    }

    public virtual void OnGUI () {
    }

    public virtual void FixedUpdate () {
        if (goingUp == true){
            float currentY = gameObject.transform.position.y;
            // Reaching 1 or below flips direction without moving on that tick. A full pass from
            // 2.5 down to 1 takes 150 ticks.
            if (currentY <= 1)
            { // if it went past a defined value, say go the other way
                goingUp = false;
                fDistance = Random.Range(1,2);
            }else{
                float newY = gameObject.transform.position.y - 0.01f;
                Vector3 position = gameObject.transform.position;
                position.y = newY;
                gameObject.transform.position = position;
            }
        }else if (goingUp == false){
            float currentY = gameObject.transform.position.y;
            // Float steps of 0.01 can land just past 2.5 before this check catches them; the tick
            // that flips direction does not move the object.
            if (currentY >= 2.5f)
            { // if it went past a defined value, say go the other way
                goingUp = true;
                fDistance = Random.Range(1,2);
            }else{
                float newY = gameObject.transform.position.y + 0.01f;
                Vector3 position = gameObject.transform.position;
                position.y = newY;
                gameObject.transform.position = position;
            }
        }
    }
}
