/*
 * Runs the game-over screen. Start copies the finished run's feet and coins from StatHolderScript,
 * derives the total score, clears those statics for the next run and starts loading the high-score
 * list. FixedUpdate turns clicks or touches on tagged scene objects into replay, menu or a score
 * submission. postScore then sends the score once and hands off to Twitter or Facebook sharing.
 * Those logins finish outside this script, so the fbloggedin and tweetloggedin flags record a
 * pending login, and OnGUI checks the session on every call to resume the share once it is valid.
 */
using System;
[System.Serializable]
public class GameOverScreenWelvavel : UnityEngine.MonoBehaviour
{
  public UnityEngine.GUIStyle myGUIStyle;
  
  public UnityEngine.GUIStyle myOtherGUI;
  
  public UnityEngine.GUIStyle myDialogGUI;
  
  public UnityEngine.GUIStyle myDialogBoxGUI;
  
  public UnityEngine.GUISkin skin;
  
  public UnityEngine.Texture2D centerPiece;
  
  /// <summary>
  /// postScore appends the query parameters straight after this value, so it has to end where the
  /// first parameter can begin.
  /// </summary>
  public string addScoreUrl = "http://www.scoreboard.example/scores/scores.php?";
  
  public string highscoreUrl = "http://www.scoreboard.example/scores/displayscores.php?gamename=Monkey%20Drop%20N%20Pop";
  
  public string gamename = "Monkey Drop N Pop";
  
  public string username = string.Empty;
  
  /// <summary>
  /// Together with cantClick, a one-shot gate per share button, so a press held across several
  /// physics steps starts postScore only once.
  /// </summary>
  public bool canClick = true;
  
  /// <summary>
  /// Shared by both share buttons, so only one upload is attempted unless a request errors;
  /// postScore reopens it only when the request reports an error.
  /// </summary>
  public bool canPost = true;
  
  public bool cantClick = true;
  
  /// <summary>
  /// The loggedin flags mark that a login dialog was opened and a post is waiting; the mesgsent
  /// flags stop OnGUI from starting that post again once the session is valid.
  /// </summary>
  public bool fbmesgsent = false;
  
  public bool fbloggedin = false;
  
  public bool tweetloggedin = false;
  
  public bool tweetmesgsent = false;
  
  public bool messagebox = false;
  
  /// <summary>
  /// Chooses where postScore shares afterwards: true for Twitter, false for Facebook.
  /// </summary>
  public bool tweet = false;
  
  public UnityEngine.GameObject holderOfTheStats;
  
  private UnityEngine.Ray ray;
  
  private int feetfallen;
  
  private int coinscollected;
  
  private int totalScore;
  
  /// <summary>
  /// Only the MD5 of gamename followed by this key goes into the request, as the hash parameter;
  /// the key itself is never sent.
  /// </summary>
  public string secretKey = "YOUR_SECRET_KEY";
  /// <summary>
  /// Unity can call this several times per frame, once per GUI event, so the login checks and
  /// resumed shares below run on every call.
  /// </summary>
  public virtual void OnGUI()
  {
    bool isLoggedInStatus = FacebookAndroid.isSessionValid();
    bool isTwitterLoggedIn = TwitterAndroid.isLoggedIn();
    UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 300, UnityEngine.Screen.height / 2 - 96, 256F, 64F), this.feetfallen.ToString(), this.myOtherGUI);
    UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 300, UnityEngine.Screen.height / 2 - 64, 256F, 64F), this.coinscollected.ToString(), this.myOtherGUI);
    UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 300, UnityEngine.Screen.height / 2 - 32, 256F, 64F), this.totalScore.ToString(), this.myOtherGUI);
    UnityEngine.GUI.Label(new UnityEngine.Rect(32F, UnityEngine.Screen.height / 2 - 90, 256F, 64F), "Feet Fallen:", this.myGUIStyle);
    UnityEngine.GUI.Label(new UnityEngine.Rect(32F, UnityEngine.Screen.height / 2 - 58, 256F, 64F), "Coins Collected:", this.myGUIStyle);
    UnityEngine.GUI.Label(new UnityEngine.Rect(32F, UnityEngine.Screen.height / 2 - 26, 256F, 64F), "Total Score:", this.myGUIStyle);
    UnityEngine.GUI.Label(new UnityEngine.Rect(32F, UnityEngine.Screen.height / 2 + 6, 256F, 64F), "Your name:", this.myGUIStyle);
    this.username = UnityEngine.GUI.TextField(new UnityEngine.Rect(UnityEngine.Screen.width - 145, UnityEngine.Screen.height / 2 + 6, 110F, 25F), this.username);
    // Resumes a Facebook share after the login dialog; the flag is cleared before the call so the
    // post starts only once even though OnGUI keeps running.
    if(fbloggedin && isLoggedInStatus && !fbmesgsent)
    {
      fbloggedin = false;
      facebooklogedIn();
    }
    // Same pattern for Twitter: tweetShare, called again with a valid session, now posts instead
    // of reopening the login.
    if(tweetloggedin && isTwitterLoggedIn && !tweetmesgsent)
    {
      tweetloggedin = false;
      tweetShare();
    }
    if(messagebox)
    {
      UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 175, UnityEngine.Screen.height / 2, 350F, 100F), "Message Posted Successfully!", this.myDialogBoxGUI);
      if(UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 40, UnityEngine.Screen.height / 2 + 40, 80F, 30F), "OK", this.myDialogGUI))
      {
        this.messagebox = false;
      } 
    } 
  }
  
  /// <summary>
  /// The stats are copied into fields before StatHolderScript is reset, so the screen still shows
  /// the run that just ended.
  /// </summary>
  public virtual void Start()
  {
    TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
    // The score is the product, e.g. 120 feet and 7 coins give 840; a run with no coins scores 0.
    this.totalScore = StatHolderScript.totalFeet * StatHolderScript.totalCoins;
    this.feetfallen = StatHolderScript.totalFeet;
    this.coinscollected = StatHolderScript.totalCoins;
    StatHolderScript.totalFeet = 0;
    StatHolderScript.totalCoins = 0;
    StatHolderScript.theLevel = 1;
    StatHolderScript.theLife = 0;
    StatHolderScript.theArmor = 0;
    StatHolderScript.gameOn = false;
    StatHolderScript.fiveMinuteCounter = 0;
    // Kept so the MenuButton branch can destroy the StatHolder object before loading level 0.
    this.holderOfTheStats = UnityEngine.GameObject.Find("StatHolder");
    this.StartCoroutine_Auto(this.getScores());
  }
  
  public virtual void FixedUpdate()
  {
    if((UnityEngine.Input.touchCount > 0))
    {
      this.ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.GetTouch(0).position);
    } 
    // When a touch and the left mouse button are both active, the mouse position replaces the
    // touch ray.
    if((UnityEngine.Input.GetKey(UnityEngine.KeyCode.Mouse0) || (UnityEngine.Input.touchCount > 0)))
    {
      if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Mouse0))
      {
        this.ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
      } 
      UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
      // Each button check casts the same ray up to 100 units and acts only on the tag of the
      // collider it hits.
      if(UnityEngine.Physics.Raycast(this.ray, out hit, 100.0F) && hit.transform.tag == "ReplayButton")
      {
        UnityEngine.Application.LoadLevel(1);
      } 
      if(UnityEngine.Physics.Raycast(this.ray, out hit, 100.0F) && hit.transform.tag == "MenuButton")
      {
        UnityEngine.Object.Destroy(this.holderOfTheStats);
        UnityEngine.Application.LoadLevel(0);
      } 
      if(UnityEngine.Physics.Raycast(this.ray, out hit, 100.0F) && hit.transform.tag == "ShareButton")
      {
        // An empty name, or the prompt text itself, counts as no name: the field is filled with
        // the prompt and nothing is posted.
        if((this.username == null || ((this.username == "Enter Your Name" || this.username == string.Empty))))
        {
          this.username = "Enter Your Name";
        }
        else if(this.canClick)
        {
          // The gate closes before the coroutine starts, so a held press cannot launch a second
          // submission.
          this.canClick = false;
          this.tweet = false;
          this.StartCoroutine_Auto(this.postScore(this.username, this.totalScore));
        } 
      } 
      if(UnityEngine.Physics.Raycast(this.ray, out hit, 100.0F) && hit.transform.tag == "TweetShare")
      {
        if((this.username == null || ((this.username == "Enter Your Name" || this.username == string.Empty))))
        {
          this.username = "Enter Your Name";
        }
        else if(this.cantClick)
        {
          this.cantClick = false;
          this.tweet = true;
          this.StartCoroutine_Auto(this.postScore(this.username, this.totalScore));
        } 
      } 
    } 
    if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
    {
      UnityEngine.Application.Quit();
    } 
  }
  
  /// <summary>
  /// Uploads at most once through canPost, then always goes on to share, so using the second button
  /// after a successful upload skips the upload and only shares.
  /// </summary>
  public virtual System.Collections.IEnumerator postScore(string name, int score)
  {
    // The hash covers only gamename and secretKey, not the name or score, so it is the same for
    // every submission.
    string sec = this.gamename + this.secretKey;
    string hash = Md5.Md5Sum(sec);
    StatHolderScript.username = name;
    if(this.canPost)
    {
      this.canPost = false;
      // Name and game name are URL-escaped; the int score goes in as plain digits, e.g. score=840.
      string highscore_url = this.addScoreUrl + "name=" + UnityEngine.WWW.EscapeURL(name) + "&score=" + score + "&gamename=" + UnityEngine.WWW.EscapeURL(this.gamename) + "&hash=" + hash;
      UnityEngine.WWW hs_post = new UnityEngine.WWW(highscore_url);
      yield return hs_post;
      // A post that failed leaves posting open, so the share button not yet used posts again.
      if((!string.IsNullOrEmpty(hs_post.error)))
      {
        this.canPost = true;
      } 
    } 
    if(this.tweet)
    {
      this.tweetShare();
    }
    else
    {
      this.facebookShare();
    } 
  }
  
  /// <summary>
  /// Needs a GUIText on this object; it shows a loading note until the download ends, then the raw
  /// response body, or leaves the note and logs the error.
  /// </summary>
  public virtual System.Collections.IEnumerator getScores()
  {
    this.gameObject.guiText.text = "Loading Scores";
    UnityEngine.WWW hs_get = new UnityEngine.WWW(this.highscoreUrl);
    yield return hs_get;
    if((!string.IsNullOrEmpty(hs_get.error)))
    {
      UnityEngine.MonoBehaviour.print("There was an error getting the high score: " + hs_get.error);
    }
    else
    {
      this.gameObject.guiText.text = hs_get.text;
    } 
  }
  
  public virtual void completionHandler(string error, bool result)
  {}
  
  /// <summary>
  /// Without a valid session it sets fbloggedin and opens the login with publish_stream permission,
  /// leaving OnGUI to post once the session turns valid; with a valid session it posts right away.
  /// </summary>
  public virtual void facebookShare()
  {
    FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
    if((!FacebookAndroid.isSessionValid()))
    {
      string[] args = new string[]{"publish_stream"};
      this.fbloggedin = true;
      FacebookAndroid.loginWithRequestedPermissions(args);
    }
    else
    {
      this.fbloggedin = false;
      this.StartCoroutine_Auto(this.postfacebookmessage());
    } 
  }
  
  public virtual void facebooklogedIn()
  {
    this.fbloggedin = false;
    bool isLoggedInStatus = FacebookAndroid.isSessionValid();
    if(isLoggedInStatus)
    {
      this.fbloggedin = false;
      this.StartCoroutine_Auto(this.postfacebookmessage());
    } 
  }
  
  /// <summary>
  /// When logged in it posts a status update with the three stats; otherwise it opens the login
  /// dialog and sets tweetloggedin, so OnGUI calls this again once the login succeeds.
  /// </summary>
  public virtual void tweetShare()
  {
    this.messagebox = true;
    bool isTwitterLoggedIn = TwitterAndroid.isLoggedIn();
    if(isTwitterLoggedIn)
    {
      this.tweetmesgsent = true;
      this.tweetloggedin = false;
      TwitterAndroid.postUpdate("Check out my score on Monkey Drop N Pop : Feet Fallen:" + this.feetfallen + ", Coins Collected:" + this.coinscollected + ", Total Score:" + this.totalScore);
      this.messagebox = true;
    }
    else
    {
      this.tweetloggedin = true;
      TwitterAndroid.showLoginDialog();
    } 
  }
  
  /// <summary>
  /// Sets fbmesgsent at once so OnGUI stops resuming the share, then waits two seconds before
  /// opening the post dialog with a link, title, picture and a caption of the stats.
  /// </summary>
  public virtual System.Collections.IEnumerator postfacebookmessage()
  {
    this.fbmesgsent = true;
    yield return new UnityEngine.WaitForSeconds(2);
    FacebookAndroid.showPostMessageDialogWithOptions("http://apps.facebook.com/monkeydropnpop/", "Monkey Drop N Pop", "http://www.gamesite.example/game/logo.png", "Check out my score on Monkey Drop N Pop : Feet Fallen:" + this.feetfallen + ", Coins Collected:" + this.coinscollected + ", Total Score:" + this.totalScore);
  }
}
