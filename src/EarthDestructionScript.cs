/*
 * Runs the end-of-game scene as a timeline driven by fixed-step counters. The Earth shakes, cracks
 * and throws small blasts, then a ring blast and a final explosion replace it. After that, the
 * stats panel and win image slide in and the menu, replay and share buttons appear. Start moves
 * the run's totals out of StatHolderScript and resets its static state. OnGUI draws what
 * FixedUpdate's counters allow, while share buttons start postScore, which submits the score and
 * then hands off to Facebook or Twitter sharing. Logins finish outside this code, so OnGUI polls
 * the login flags on each call and resumes the post once a session is valid.
 */
using UnityEngine;
using System;
using System.Collections;

public class EarthDestructionScript : MonoBehaviour
{
  public GameObject theEarth;
  public GameObject theCracks;
  public GameObject boom;
  public GameObject miniBoom;
  public GameObject ringBlast;
  public GameObject ringPlaceHolder;
  public GameObject pingDong;
  public GUIStyle theGUIStyle;
  public GUIStyle theOtherGUIStyle;
  public Texture2D youWin;
  public AudioClip screamsOfDoom;
  public AudioClip theMiniBooms;
  public GameObject menu;
  public GameObject replay;
  public GameObject tweetbutton;
  public GameObject facebookbutton;
  public GameObject holderOfTheStats;

  /// <summary>
  /// Random tilt added to the Earth's z angle on each step, between -5 and 5 degrees.
  /// </summary>
  private float randomRock;
  /// <summary>
  /// Fixed steps until the final explosion; it counts from 180 down to -1, and the effects at 89,
  /// 60 and 0 are keyed to its value.
  /// </summary>
  private int finalCountdown = 180;
  /// <summary>
  /// Divisor for the win image's y position in OnGUI; raising it from 0.1 toward 10 slides the
  /// image down from far above the screen.
  /// </summary>
  private float GUIOffset = 0.1f;
  /// <summary>
  /// Fixed steps to wait after finalCountdown reaches -1 before the stats panel appears; it stops
  /// at 0, which is the value OnGUI and FixedUpdate test.
  /// </summary>
  private int statzCountdown = 60;
  public GUIStyle myGUIStyle;
  public GUIStyle myOtherGUI;
  public GUIStyle myDialogGUI;
  public GUIStyle myDialogBoxGUI;

  public string addScoreUrl = "http://www.scores-host.example/games/scores.php?"; // be sure to add a ? to your url
  public string highscoreUrl = "http://www.scores-host.example/games/displayscores.php?gamename=Monkey%20Drop%20N%20Pop";

  public string gamename = "Monkey Drop N Pop";

  public string username = string.Empty;

  /// <summary>
  /// canClick gates the Facebook share button and cantClick gates the tweet button; each lets
  /// postScore start once per scene load.
  /// </summary>
  public bool canClick = true;
  /// <summary>
  /// Lets postScore submit the score only once; it reopens only when the request returns an error.
  /// </summary>
  public bool canPost = true;
  public bool cantClick = true;


  public bool fbmesgsent = false;
  public bool fbloggedin = false;
  public bool tweetloggedin = false;
  public bool tweetmesgsent = false;
  public bool messagebox = false;
  public bool tweet = false;

  /// <summary>
  /// Last ray built from touch or mouse input, stored as an object and cast back to Ray at each
  /// raycast.
  /// </summary>
  private System.Object ray;

  private int feetfallen;
  private int coinscollected;
  private int totalScore;

  public string secretKey = "YOUR_SCORE_SECRET_KEY";

  public void OnGUI()
  {


    bool sessionvalid = FacebookAndroid.isSessionValid();
    bool tweetsessionvalid = TwitterAndroid.isLoggedIn();

    // y is -(Screen.height / GUIOffset): with a height of 800, an offset of 0.1 gives -8000 (off
    // screen), 1 gives -800 and 10 gives -80, so the image descends as FixedUpdate raises
    // GUIOffset.
    GUI.Label(new Rect(0, -(Screen.height/GUIOffset), Screen.width, Screen.width), youWin);

    if(statzCountdown == 0)
    {
      GUI.Label(new Rect(Screen.width - 120, Screen.height/2 - 26, Screen.width - 100, 64), feetfallen.ToString(), theGUIStyle);
     
      GUI.Label(new Rect(Screen.width - 120, Screen.height/2 + 6, Screen.width - 100, 64), coinscollected.ToString(), theGUIStyle);


      GUI.Label(new Rect(Screen.width - 120, Screen.height/2 + 38, Screen.width - 100, 64), totalScore.ToString(), theGUIStyle);

      // The field edits username directly; the share handlers read it and replace a blank name
      // with the prompt text, which then shows here.
      username = GUI.TextField (new Rect (Screen.width - 125, Screen.height/2 + 70, 110, 25), username);

      GUI.Label(new Rect (32, Screen.height/2 - 26, 256, 64), "Feet Fallen:", theGUIStyle);
      GUI.Label(new Rect (32, Screen.height/2 + 6, 256, 64), "Coins Collected:", theGUIStyle);
      GUI.Label(new Rect (32, Screen.height/2 + 38, 256, 64), "Total Score:", theGUIStyle);
      GUI.Label(new Rect (32, Screen.height/2 + 70, 256, 64), "Your name:", theGUIStyle);


    }
    // Resumes a Facebook post once the login started by facebookShare has succeeded. OnGUI can run
    // several times per frame, so clearing fbloggedin first and checking fbmesgsent keep the post
    // from starting twice.
    if(fbloggedin == true && sessionvalid && !fbmesgsent)
    {
      fbloggedin = false;
              
      facebooklogedIn();

    }

    // Same polling for Twitter: once the login dialog has produced a session, tweetShare runs
    // again and this time posts.
    if(tweetloggedin == true && tweetsessionvalid && !tweetmesgsent)
    {
      tweetloggedin = false;

      tweetShare();
    }

    // Set by tweetShare after posting; the box stays until OK is pressed.
    if(messagebox == true)
    {
      GUI.Box(new Rect(Screen.width/2 - 175, Screen.height/2, 350, 100),"Message Posted Successfully!",myDialogBoxGUI);
      if(GUI.Button(new Rect(Screen.width/2 - 40, Screen.height/2 + 40,80,30),"OK",myDialogGUI))
        messagebox = false;
    }
  }

  // Use this for initialization
  public void Start ()
  {


    // Restores the name that postScore saved on an earlier visit to this scene.
    if (!String.IsNullOrEmpty(StatHolderScript.username))
          username = StatHolderScript.username; 

    // The buttons stay hidden until GUIOffset passes 7 in FixedUpdate.
    menu.renderer.enabled = false;
    replay.renderer.enabled = false;
    tweetbutton.renderer.enabled = false;
    facebookbutton.renderer.enabled = false;

    TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY" , "YOUR_TWITTER_CONSUMER_SECRET");

    // The score is feet times coins, so 120 feet and 5 coins give 600, and no coins gives 0. The
    // totals are copied before the static counters are cleared for the next run.
    totalScore = StatHolderScript.totalFeet * StatHolderScript.totalCoins;
    feetfallen = StatHolderScript.totalFeet;
    coinscollected = StatHolderScript.totalCoins;
    StatHolderScript.totalFeet = 0;
    StatHolderScript.totalCoins = 0;

    StatHolderScript.theLevel = 1;
    StatHolderScript.theLife = 0;
    StatHolderScript.theArmor = 0;
    StatHolderScript.gameOn = false;
    StatHolderScript.fiveMinuteCounter = 0;

    // Kept so the menu button can destroy the stats holder before loading scene 0.
    holderOfTheStats = GameObject.Find ("StatHolder");
    StartCoroutine(getScores());
  }

  // Called every fixed framerate frame
  public void FixedUpdate ()
  {

    // Stops at -1 so the test below stays true and statzCountdown can count down; the panel
    // appears after 181 + 60 fixed steps.
    if (finalCountdown >= 0)
    {
      finalCountdown--;
    }

    if (finalCountdown == -1 && statzCountdown >= 1)
    {
      statzCountdown--;
    }

    if(statzCountdown == 0)
    {

      // Adds 0.1 per step until the offset reaches about 10, roughly 100 steps.
      if(GUIOffset < 10.0f)
      {
        GUIOffset = GUIOffset + 0.1f;
      }

      if (GUIOffset > 7)
      {
        menu.renderer.enabled = true;
        replay.renderer.enabled = true;
        tweetbutton.renderer.enabled = true;
        facebookbutton.renderer.enabled = true;
      }
    }

    randomRock = UnityEngine.Random.Range (-5.0f, 5.0f);
    if (theEarth != null)
    {
      Vector3 earthAngles = theEarth.transform.eulerAngles;
      earthAngles.z = earthAngles.z + randomRock;
      theEarth.transform.eulerAngles = earthAngles;

      if (theEarth.transform.eulerAngles.z > 5) { earthAngles = theEarth.transform.eulerAngles; earthAngles.z = 5; theEarth.transform.eulerAngles = earthAngles; }
      if (theEarth.transform.eulerAngles.z < -5) { earthAngles = theEarth.transform.eulerAngles; earthAngles.z = -5; theEarth.transform.eulerAngles = earthAngles; }
    }

    if (finalCountdown < 90)
    {
      if (finalCountdown == 89) 
      {
        audio.PlayOneShot (theMiniBooms);
        theCracks.transform.localScale = new Vector3(1.01f, 1.01f, 1.01f);
      }

      // Fires every sixth step from 84 down to 24, eleven blasts in all. Each is offset in its own
      // axes by x from -8 to 22, y from -15 to 15 and z of -28.
      if (finalCountdown % 6 == 0 && finalCountdown > 20)
      {
        GameObject newMiniBoom = (GameObject)Instantiate (miniBoom, theEarth.transform.position, theEarth.transform.rotation);
        newMiniBoom.transform.Translate(UnityEngine.Random.Range(-15.0f, 15.0f) + 7, UnityEngine.Random.Range(-15.0f, 15.0f), -28);
        Destroy (newMiniBoom, 1);
      }
    }
    if (finalCountdown == 60)
    {
      GameObject ringBlasting = (GameObject)Instantiate (ringBlast, theEarth.transform.position, ringPlaceHolder.transform.rotation); 
      Destroy (ringBlasting, 2);
    }
    // Removes the Earth and cracks and hands the new pingDong instance to the camera's
    // FaceThePoint so the camera turns toward it. From here pingDong refers to that instance, and
    // the null check above stops the rocking.
    if (finalCountdown == 0)
    {
      GameObject theBoom = (GameObject)Instantiate (boom, theEarth.transform.position, theEarth.transform.rotation); 
      GameObject pingDongWho = (GameObject)Instantiate (pingDong, new Vector3(0, 0, -92), theEarth.transform.rotation); 

      FaceThePoint ftp = (FaceThePoint)Camera.main.GetComponent(typeof(FaceThePoint));


      ftp.anObject = pingDongWho;
      
      pingDong = pingDongWho;

      Destroy (theBoom, 3);
      Destroy (theEarth);
      Destroy (theCracks);
    }

    // Touch sets the ray first, and a held mouse button below overrides it.
    if(Input.touchCount > 0)
    {
      ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
    }

    // These tests repeat on every fixed step while input is held, so only the click flags stop a
    // held press from posting more than once.
    if(Input.GetKey(KeyCode.Mouse0) || Input.touchCount > 0)      
    {
      if (Input.GetKey(KeyCode.Mouse0))
      {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
      }
      RaycastHit hit = new RaycastHit();

      if (Physics.Raycast((Ray)ray, out hit, 100))
      {
          print(hit.transform.tag);
          if (hit.transform.tag == "ReplayButton") {
              Application.LoadLevel(1);
          }
      }

      if (Physics.Raycast((Ray)ray, out hit, 100))
      {
        print(hit.transform.tag);
        if (hit.transform.tag == "MenuButton") {

          Destroy(holderOfTheStats);
          Application.LoadLevel(0);
        }
      }

      if (Physics.Raycast((Ray)ray, out hit, 100))
      {
          print(hit.transform.tag);
          if (hit.transform.tag == "ShareButton") {
            // A missing name, or the prompt itself, writes the prompt into the text field instead
            // of posting.
            if(username  == null || username == "Enter Your Name" || username == string.Empty)
            username = "Enter Your Name";
            else if(canClick == true){

              canClick = false;
              // tweet selects where postScore hands off. It is read after the request returns, so
              // the last share button pressed decides.
              tweet = false;
              StartCoroutine(postScore(username, totalScore));

          }
          
           }
      }

      if (Physics.Raycast((Ray)ray, out hit, 100))
      {
        if (hit.transform.tag == "TweetShare")
        {
          if(username  == null || username == "Enter Your Name" || username == string.Empty)
            username = "Enter Your Name";

          else if(cantClick == true){

            cantClick = false;

            tweet = true;

            StartCoroutine(postScore(username, totalScore));






          }

         
        }
      }


      
    }
    if(Input.GetKey(KeyCode.Escape)) 
    { 
      Application.Quit(); 
    }


  }

  public IEnumerator postScore(object name, object score)
  {
      // The hash sent with the request is built from the game name joined with secretKey.
      string sec = gamename + secretKey;
      string hash = Md5.Md5Sum (sec);

      
      // This connects to a server side script that will add the name and score.
      // Supply it with a string representing the players name and the players score.

      StatHolderScript.username = (string) name;

      if(canPost == true)
      {

        canPost = false;

        var highscore_url = addScoreUrl + "name=" + WWW.EscapeURL((string) name) + "&score=" + score + "&gamename=" + WWW.EscapeURL(gamename) + "&hash=" + hash;

        var hs_post = new WWW(highscore_url);

        yield return hs_post; // Wait until the download is done

        // A post that failed leaves posting open, so the share button not yet used posts again.
        if(!string.IsNullOrEmpty(hs_post.error))
          canPost = true;


      }
      
      // Sharing runs whether the score was posted now, posted earlier, or failed.
      if(tweet == true)
        tweetShare();
      else
        facebookShare();

  }

  public IEnumerator getScores()
  {
      gameObject.guiText.text = "Loading Scores";
      var hs_get = new WWW(highscoreUrl);
      yield return hs_get; // Wait until the download is done
      // On an error the label keeps "Loading Scores" and the error goes only to the console.
      if (!string.IsNullOrEmpty(hs_get.error))
          print("There was an error getting the high score: " +  hs_get.error);
      else
          gameObject.guiText.text = hs_get.text; // this is a GUIText that will display the scores in game.
  }

  public void completionHandler(string error, bool result) 
  {

  }


  public virtual void facebookShare()
  {

      FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
      string[] permissions = new string[]{"publish_stream"};
      if(FacebookAndroid.isSessionValid() == false)
      {

        // Marks a login in progress so OnGUI calls facebooklogedIn once the session turns valid.
        fbloggedin = true;
        FacebookAndroid.loginWithRequestedPermissions(permissions);
      }
      else
      {
        fbloggedin = false; 
        StartCoroutine(postfacebookmessage());
      }

  }

  /// <summary>
  /// Called from OnGUI after the login has made the session valid.
  /// </summary>
  public virtual void facebooklogedIn()
  {
    fbloggedin = false;
    bool sessionvalid = FacebookAndroid.isSessionValid();

    if(sessionvalid)
    {
      fbloggedin = false;
              
      StartCoroutine(postfacebookmessage());

    }
  }

  public virtual void tweetShare()
  {
    bool tweetsessionvalid = TwitterAndroid.isLoggedIn();

    if(tweetsessionvalid)
    {

      messagebox = true;
      tweetmesgsent = true;
      tweetloggedin = false;

      TwitterAndroid.postUpdate("I just beat my Monkey Drop N Pop Game, Check out my score: " + "Feet Fallen:" + feetfallen + ", Coins Collected:"+ coinscollected + ", Total Score:" + totalScore + ". Can you beat my score, and win the game? I am the Ultimate Purple Monkey in the Universe!!!");
      messagebox = true;
    }
    else
    {
      // Marks a login in progress so OnGUI calls tweetShare again when it succeeds.
      tweetloggedin = true;

      TwitterAndroid.showLoginDialog();
    }
  }

  public virtual IEnumerator postfacebookmessage()
  {
    // Set before the two-second wait so OnGUI's polling cannot start a second post meanwhile.
    fbmesgsent = true;
    yield return new WaitForSeconds(2);


    FacebookAndroid.showPostMessageDialogWithOptions("http://apps.facebook.com/monkeydropnpop/", "Monkey Drop N Pop",  "http://www.game-site.example/game/logo.png", "I just beat my Monkey Drop N Pop Game, Check out my score: " + "Feet Fallen:" + feetfallen + ", Coins Collected:"+ coinscollected + ", Total Score:" + totalScore + ". Can you beat my score, and win the game? I am the Ultimate Purple Monkey in the Universe!!!");

     
  }
  
}
