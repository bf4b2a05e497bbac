/*
 * Shows the end-of-run totals and handles the buttons on the game-over screen. OnGUI draws the
 * feet, coins and score on the right and their captions on the left. FixedUpdate recomputes the
 * score, casts a ray up to 100 units from a touch or a held mouse button, and acts on the tag of
 * the object it hits. Escape quits the application.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameOverScreen : MonoBehaviour {
	public GUIStyle myGUIStyle;
	public GUIStyle myOtherGUI;
	public Texture2D centerPiece;
	private int totalScore;
	
	public GameOverScreen ()
	{
	}
	
	
	public virtual void OnGUI ()
	{
		// The values sit 6 pixels higher than their captions (-96 against -90), and each row is 32
		// pixels below the last.
		GUI.Label(new Rect(Screen.width-300, (Screen.height/2)-96,256,64), StatHolderScript.totalFeet.ToString(),myOtherGUI);
		GUI.Label(new Rect(Screen.width-300, (Screen.height/2)-64,256,64), StatHolderScript.totalCoins.ToString(),myOtherGUI);
		GUI.Label(new Rect(Screen.width-300, (Screen.height/2)-32,256,64), totalScore.ToString(),myOtherGUI);
		GUI.Label(new Rect(32, (Screen.height/2)-90,256,64), "Feet Fallen:",myGUIStyle);
		GUI.Label(new Rect(32, (Screen.height/2)-58,256,64), "Coins Collected:",myGUIStyle);
		GUI.Label(new Rect(32, (Screen.height/2)-26,256,64), "Total Score:",myGUIStyle);
	}
	
	public virtual void Start ()
	{}
	
	public virtual void FixedUpdate ()
	{
		// The score is a product, so 120 feet and 7 coins give 840, and zero coins give zero.
		totalScore = StatHolderScript.totalFeet * StatHolderScript.totalCoins;
		// A touch sets the ray first, and a held mouse button replaces it. Each button check casts
		// the ray again.
		Ray ray=new Ray();
		if(Input.touchCount>0)
			ray = Camera.main.ScreenPointToRay( Input.GetTouch(0).position );
		if (Input.GetKey(KeyCode.Mouse0) || Input.touchCount>0)
		{
			if (Input.GetKey(KeyCode.Mouse0))
				ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit, 100) 
			   && !ReferenceEquals(hit, null) 
			   && hit.transform.tag =="ReplayButton")
			{
				// Replay loads scene 1 and resets level and totals, and ends the old game, so the
				// new run starts from zero.
				Application.LoadLevel(1);
				FallingMonkey.level = 1;
				StatHolderScript.totalFeet = 0;
				StatHolderScript.totalCoins = 0;
				StatHolderScript.gameOn = false;
			}
			if(Physics.Raycast(ray, out hit, 100) 
			   && !ReferenceEquals(hit, null)
			   && hit.transform.tag =="MenuButton")
			{
			   // Returning to the menu ends the game but leaves the totals and level as they were.
			   Application.LoadLevel(0);
			   StatHolderScript.gameOn = false;
			}
			if(Physics.Raycast(ray, out hit, 100) 
			   && !ReferenceEquals(hit, null)
			   && hit.transform.tag =="ShareButton")
			{
			}
		}
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit ();
		}	
	}
}
