using UnityEngine;

/// <summary>
/// All fields are static, so values live for the whole run whichever scene is loaded.
/// </summary>
public class StatHolderScript : MonoBehaviour {
	
	////PERSISTENT STUFF (STORES STATS ACROSS SCENES);
	
	[System.NonSerialized]
	public static int totalFeet;
	[System.NonSerialized]
	public static int totalCoins;
	[System.NonSerialized]
	public static int theArmor;
	[System.NonSerialized]
	public static bool gameOn;
	
	[System.NonSerialized]
	public static float theOffset;
	[System.NonSerialized]
	public static float theMonkeyZ;
	[System.NonSerialized]
	public static int theLevel=1;
	/// <summary>
	/// These starting values apply once per run; a new game's falling level sets them again, and
	/// later changes carry across scene loads.
	/// </summary>
	[System.NonSerialized]
	public static int theLife=100;
	[System.NonSerialized]
	public static int numberOfLives = 4;
	
	[System.NonSerialized]
	public static int fiveMinuteCounter;
	
	[System.NonSerialized]
	public static bool soundoff;
	[System.NonSerialized]
	public static bool musicoff;
	
	[System.NonSerialized]
	public static string username;
	
	public void Awake()
	{
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(transform.gameObject);
	}
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
