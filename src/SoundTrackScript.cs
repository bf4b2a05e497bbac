/*
 * On start, chooses the music clip for FallingMonkey.level. While music is on, it crossfades when
 * the level advances: the volume falls by 0.1 per step, the clip switches when countDown runs out,
 * and the volume then climbs back to 1. currentLevel, nextLevel and countDown carry this state
 * between steps. nextLevel advances only after a fade-in completes, which also resets the
 * countdown for the next change.
 */
using UnityEngine;

public class SoundTrackScript : MonoBehaviour {
	
	//sound
	public AudioClip levelOneSound;
	public AudioClip levelTwoSound;
	public AudioClip levelThreeSound;
	public AudioClip levelFourSound;
	public AudioClip levelFiveSound;
	public AudioClip levelSixSound;
	
	private int countDown;
	private int currentLevel;
	private int nextLevel;
	
	public SoundTrackScript() {
		countDown=100;
		currentLevel=1;
		nextLevel=2;
	}
	
	// Use this for initialization
	public void Start () {
		
		// With music off the source is muted and no clip is chosen; a level outside 1 to 6 also
		// leaves the clip unchanged.
		if (StatHolderScript.musicoff==false)
				{
					audio.mute=false;
					
					if (FallingMonkey.level==1)
						{
							
							audio.clip=levelOneSound;
							audio.Play();
							currentLevel=1;
							nextLevel=2;
						}
					
					if (FallingMonkey.level==2)
						{
							audio.clip=levelTwoSound;
							audio.Play();
							currentLevel=2;
							nextLevel=3;
						}
					
					if (FallingMonkey.level==3)
						{
							audio.clip=levelThreeSound;
							audio.Play();
							currentLevel=3;
							nextLevel=4;
							
						}
					
					if (FallingMonkey.level==4)
						{
							audio.clip=levelFourSound;
							audio.Play();
							currentLevel=4;
							nextLevel=5;
						}
					
					if (FallingMonkey.level==5)
						{
							audio.clip=levelFiveSound;
							audio.Play();
							currentLevel=5;
							nextLevel=6;	
						}
					
					if (FallingMonkey.level==6)
						{
							audio.clip=levelSixSound;
							audio.Play();
							currentLevel=6;
							nextLevel=7;
						}
				}
			else audio.mute=true;
		
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		
		if (StatHolderScript.musicoff==false)
				{	
				
				// The clip test limits each block to the one transition it handles; once the new
				// clip is set, the block stops matching.
				if(FallingMonkey.level==2&&audio.clip==levelOneSound)
					{
					// From 100, the fade-out lasts 99 steps and the switch happens on the 100th.
					// AudioSource clamps volume at 0, so it is silent after about 10 of those
					// steps.
					countDown--;
					if (countDown>0)
						{
							audio.volume= audio.volume-.1f;
						}
						else
							{
								audio.Stop();
								audio.clip=levelTwoSound;
								audio.Play();
								currentLevel=2;
							}
					
					}
				
				if(FallingMonkey.level==3&&audio.clip==levelTwoSound)
					{
					countDown--;
					if (countDown>0)
						{
							audio.volume=audio.volume-.1f;
						}
						else
							{
								audio.Stop();
								audio.clip=levelThreeSound;
								audio.Play();
								currentLevel=3;
							}
					
					}
				
				if(FallingMonkey.level==4&&audio.clip==levelThreeSound)
					{
					countDown--;
					if (countDown>0)
						{
							audio.volume=audio.volume-.1f;
						}
						else
							{
								audio.Stop();
								audio.clip=levelFourSound;
								audio.Play();
								currentLevel=4;
							}
					
					}
				
				if(FallingMonkey.level==5&&audio.clip==levelFourSound)
					{
					countDown--;
					if (countDown>0)
						{
							audio.volume=audio.volume-.1f;
						}
						else
							{
								audio.Stop();
								audio.clip=levelFiveSound;
								audio.Play();
								currentLevel=5;
							}
					
					}
				
				if(FallingMonkey.level==6&&audio.clip==levelFiveSound)
					{
					countDown--;
					if (countDown>0)
						{
							audio.volume=audio.volume-.1f;
						}
						else
							{
								audio.Stop();
								audio.clip=levelSixSound;
								audio.Play();
								currentLevel=6;
							}
					
					}
				
				
				
				// After a switch, currentLevel equals nextLevel, so the volume rises. For example,
				// going from level 1 to 2 gives currentLevel 2 and nextLevel 2, the volume climbs
				// from 0 by 0.1 per step until it reaches 1, then nextLevel becomes 3 and
				// countDown goes back to 100.
				if (currentLevel==nextLevel)
				{
					if (audio.volume>=1)
						{
							nextLevel++;
							countDown=100;
						}
						else
							audio.volume=audio.volume+.1f;
				
				}
			}
		
		
		
	}
}
