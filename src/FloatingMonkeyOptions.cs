/*
 * Runs a main menu. OnGUI draws credits and options overlays, lets the player toggle sound and
 * music, and copies both flags into StatHolderScript on every call. FixedUpdate reads arrow keys
 * and touch drags to scroll the credits. It raycasts clicks and touches onto tagged 3D buttons to
 * load scene 1 or open an overlay, and handles Escape and Space. Update mutes or unmutes
 * musicholder's audio from musicoff.
 */
using UnityEngine;

[System.Serializable]
public class FloatingMonkeyOptions : MonoBehaviour
{
    private Ray ray;

    /// <summary>
    /// Escape's state on the previous tick, so a press acts only on the tick the key goes down.
    /// </summary>
    private bool escapeHeld;

    public GUIStyle myGUIStyle;

    public GUIStyle myOtherGUI;

    public bool showcreditsmain = false;

    public bool showoptionsmain = false;

    public float y = Screen.height;

    public Texture2D icon;

    public Texture2D closebtn;

    public GameObject musicholder;

    public Texture2D CreditsMain;

    public Texture2D OptionsMain;

    public Texture2D buttonon;

    public Texture2D buttonoff;

    public Texture2D soundbutton;

    public Texture2D musicbutton;

    public AudioClip monkeySound;

    public bool soundoff = false;

    public bool musicoff = false;

    public int upPos = 100;
    /// <summary>
    /// Offset of the credits view, driven by arrow keys and touch drags and clamped to 0..900 in
    /// FixedUpdate.
    /// </summary>
    public Vector2 myPos;
    public Vector2 scrollPosition = Vector2.zero;

    public virtual void Start (){
        myPos = new Vector2(0,0);
        // A menu loaded again, after a game, starts from the choices already made.
        soundoff = StatHolderScript.soundoff;
        musicoff = StatHolderScript.musicoff;
    }

    public virtual void Update (){
        // Applied every frame, so a toggle made in OnGUI reaches the music by the next Update.
        if (musicoff)
            musicholder.audio.mute = true;
        else
            musicholder.audio.mute = false;
    }

    public virtual void OnGUI () {
        if (showcreditsmain){
            // The close button is drawn both before and after the full-screen backdrop; IMGUI
            // draws later controls on top, so the second copy is the visible one, and either copy
            // clears the flag.
            if(GUI.Button(new Rect(Screen.width/2 - 75, Screen.height/2 + 40, 150, 75), closebtn, myGUIStyle))
                showcreditsmain = false;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), CreditsMain, myGUIStyle);
            // The view is Screen.height/2 - 50 tall over 1100 units of content. Its offset comes
            // from myPos rather than scrollPosition, so keys and drags decide what shows.
            scrollPosition = GUI.BeginScrollView(new Rect(0, 100, Screen.width, Screen.height/2 - 50), myPos, new Rect(0, 0, Screen.width - 50, 1100));
            GUI.Label(new Rect(Screen.width/2 - 100, 50, 200, 64), "Created By", myGUIStyle);
            GUI.Button(new Rect(0, 100, Screen.width, 2000), icon, myGUIStyle);
            GUI.EndScrollView();
            if(GUI.Button(new Rect(Screen.width/2 - 75, Screen.height/2 + 40, 150, 75), closebtn, myGUIStyle))
                showcreditsmain = false;
        }

        if (showoptionsmain){
            if(GUI.Button(new Rect(Screen.width/2 - 75, Screen.height/2 + 40, 150, 75), closebtn, myGUIStyle))
                showoptionsmain = false;
            // Each pair of toggle buttons shares one rect, and the flag picks buttonon or
            // buttonoff, so a click flips the setting. The pairs are drawn again after the
            // backdrop so they sit on top of it.
            if(soundoff == false)
             if(GUI.Button(new Rect(Screen.width - 100, 140, 50, 50), buttonon, myGUIStyle))
                 soundoff = true;
            if(soundoff)
             if(GUI.Button(new Rect(Screen.width - 100, 140, 50, 50), buttonoff, myGUIStyle))
                 soundoff = false;
            if(musicoff == false)
             if(GUI.Button(new Rect(Screen.width - 100, 240, 50, 50), buttonon, myGUIStyle))
                 musicoff = true;
            if(musicoff)
             if(GUI.Button(new Rect(Screen.width - 100, 240, 50, 50), buttonoff, myGUIStyle))
                 musicoff = false;
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), OptionsMain, myGUIStyle);
            GUI.Button(new Rect(30, 150, 150, 41), soundbutton, myGUIStyle);
            if(soundoff == false)
             if(GUI.Button(new Rect(Screen.width - 100, 140, 50, 50), buttonon, myGUIStyle))
                 soundoff = true;
            if(soundoff)
             if(GUI.Button(new Rect(Screen.width - 100, 140, 50, 50), buttonoff, myGUIStyle))
                 soundoff = false;
            GUI.Button(new Rect(30, 250, 150, 41), musicbutton, myGUIStyle);
            if(musicoff == false)
             if(GUI.Button(new Rect(Screen.width - 100, 240, 50, 50), buttonon, myGUIStyle))
                 musicoff = true;
            if(musicoff)
             if(GUI.Button(new Rect(Screen.width - 100, 240, 50, 50), buttonoff, myGUIStyle))
                 musicoff = false;
            if(GUI.Button(new Rect(Screen.width/2 - 75, Screen.height/2 + 40, 150, 75), closebtn, myGUIStyle))
                showoptionsmain = false;
        }

        // Written on every OnGUI call, so the shared statics always match the menu, even with both
        // overlays closed.
        StatHolderScript.musicoff = musicoff;
        StatHolderScript.soundoff = soundoff;
    }

    public virtual void FixedUpdate () {

        // Mac related
        if (Input.GetKey(KeyCode.UpArrow))
            myPos.y = myPos.y - 1;
        if (Input.GetKey(KeyCode.DownArrow))
            myPos.y = myPos.y + 1;
        // The clamp runs before the touch drag below is added, so a drag can push myPos past
        // 0..900 until the next tick's clamp.
        if (myPos.y > 900)
            myPos.y = 900;
        if (myPos.y < 0)
            myPos.y = 0;

        // iPhone related.
        if(Input.touchCount > 0){
        // Only the first touch is used; its ray is kept for the raycasts below unless the mouse
        // button is also held.
        ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
        Vector2 tPos = Input.GetTouch(0).deltaPosition;
        myPos.y = myPos.y + tPos.y;
        }

        // GetKey is held state, so holding over a button re-triggers it every tick. Each button
        // is ignored while an overlay is open.
        if (Input.GetKey(KeyCode.Mouse0) || Input.touchCount > 0){
            // When the mouse is held, its ray replaces any touch ray from above.
            if (Input.GetKey(KeyCode.Mouse0))
                ray = Camera.main.ScreenPointToRay (Input.mousePosition);

            RaycastHit HitInfo = new RaycastHit();

            // Each check casts again out to 100 units; only the play button also needs both
            // overlays closed, while each overlay opens only if the other is shut.
            if(Physics.Raycast (ray, out HitInfo, 100))
            if (HitInfo.transform.tag == "PlayButton" && showcreditsmain == false && showoptionsmain == false){
                audio.mute = soundoff;
                audio.PlayOneShot(monkeySound);
                Application.LoadLevel(1);
            }
            if(Physics.Raycast (ray, out HitInfo, 100))
            if (HitInfo.transform.tag == "CreditsButton" && showoptionsmain == false)
                showcreditsmain = true;
            if(Physics.Raycast (ray, out HitInfo, 100))
            if (HitInfo.transform.tag == "OptionsButton" && showcreditsmain == false)
                showoptionsmain = true;
        }

        // Escape closes overlays first, and quits only when none is open. Each acts on the tick
        // the key goes down, so one press, however long, does one of them.
        if (Input.GetKey(KeyCode.Escape) && !escapeHeld){
            if(showcreditsmain || showoptionsmain){
                showcreditsmain = false;
                showoptionsmain = false;
            }else
                Application.Quit();
        }
        escapeHeld = Input.GetKey(KeyCode.Escape);
        // Space loads scene 1 at once, even while an overlay is open.
        if (Input.GetKey(KeyCode.Space))
            Application.LoadLevel(1);
    }
}
