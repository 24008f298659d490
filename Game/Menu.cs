/*
 * Runs a game's start screen with Unity's immediate-mode GUI, where a set of boolean flags acts as
 * the current screen. Start reads stored settings and scores from PlayerPrefs and chooses between
 * the intro and the main buttons. Update handles Escape, the blink timer, the volume and the tap
 * that ends the intro. OnGUI redraws every flagged screen on each GUI pass and moves between
 * screens by flipping flags when buttons are clicked. The MainMenu, LoadingSurvival and
 * LoadingTimeMode coroutines make the timed transitions, and PlayerPrefs keys such as "INTRO",
 * "VOLUME", "TIMEMODE", "LOADBUTTON" and "theEndTimes" carry state between launches and scenes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// More than one screen flag can be true at once, and OnGUI draws each true flag's screen in a
/// fixed order. A screen must therefore clear the flag of the screen it replaces. The play, stats,
/// options and quit screens clear buttons on every pass, and the three stats sub-screens clear
/// stats, to keep that rule.
/// </summary>
public class Menu : MonoBehaviour {
	

	public GUISkin guiSkin;
	/// <summary>
	/// These styles, down to LanguageStyle, come from the Inspector, but OnGUI rewrites each one's
	/// fontSize from the screen height on every pass, so a font size set in the Inspector never
	/// shows.
	/// </summary>
	public GUIStyle Menustyle; 
	public GUIStyle Menustyle2;
	public GUIStyle Menustyle3; 
	public GUIStyle Menustyle4;
	public GUIStyle Menustyle5;
	public GUIStyle Menustyle6;
	public GUIStyle Menustyle7;
	public GUIStyle Menustyle8;
	public GUIStyle Tutorialstyle;
	public GUIStyle Tutorialstyle2;
	public GUIStyle style;
	public GUIStyle style2;
	public GUIStyle forLoading;
	public GUIStyle forLoading2;
	public GUIStyle forLoading3;
	public GUIStyle Vol;
	public GUIStyle LanguageStyle;
	/// <summary>
	/// okTick marks the active choice on the volume screen, and louketo is drawn beside the Time
	/// Mode button while "TIMEMODE" is "LOCKED".
	/// </summary>
	public Texture okTick;
	public Texture louketo;
	/// <summary>
	/// intro and prosexe select the two full-screen titles shown before the main buttons, and quit
	/// selects the exit dialog.
	/// </summary>
	private bool intro,prosexe,quit;
	/// <summary>
	/// buttons selects the main Play/Stats/Options screen. Start sets it true only when the intro
	/// was already seen; otherwise it keeps its serialized value until MainMenu sets it.
	/// </summary>
	public bool buttons;
	/// <summary>
	/// question shows the Achievements notice. touchToSkipIntro lets only the first tap during the
	/// intro start MainMenu.
	/// </summary>
	private bool question,touchToSkipIntro;
	private bool play;
	private bool stats;
	private bool options;
	private bool deaths;
	private bool sec;
	private bool waves;
	/// <summary>
	/// Set by Update every frame, so the "Tap Anywhere" prompt blinks.
	/// </summary>
	private bool skip;
	private bool tutorial;
	private bool warning;
	/// <summary>
	/// loadTime and loadSurvival are set by their loading coroutines and show a loading screen with
	/// an OK button.
	/// </summary>
	private bool loadTutorial,loadTime,loadSurvival;
	/// <summary>
	/// Each wait flag replaces its loading screen with a wait message once that screen's OK button
	/// is pressed.
	/// </summary>
	private bool wait1,wait2,wait3;
	private bool volume;
	/// <summary>
	/// These three are the sub-screens of Stats, and each one's Back button returns to stats.
	/// </summary>
	private bool currentState,theEndScores,timeModeScores;
	/// <summary>
	/// groundStagonesStop is shown during the intro and backgroundFloor with the menu; Start or
	/// MainMenu switches them.
	/// </summary>
	public GameObject groundStagonesStop,backgroundFloor;
	public GameObject music;
	/// <summary>
	/// Start turns camera1 on and camera2 off; camera2 comes on together with the main buttons.
	/// </summary>
	public GameObject camera1,camera2;
	/// <summary>
	/// Mute and Unmute set this only to 0 or 1, and Update copies it into AudioListener.volume
	/// every frame. Start replaces this starting value with the stored "VOLUME".
	/// </summary>
	private float myVolume = 1f;
	/// <summary>
	/// Both are read once in Start, from "WAVESTIME" and "BESTEUSTOXIA", and they feed the time and
	/// accuracy lines of Current State.
	/// </summary>
	private float xronos,tois100;
	
	string printXronos;
	
	//the end
	int head1,head2,head3,head4,head5;
	/// <summary>
	/// With head1 to head5 these are five row slots for The End Scores; each row holds headshots,
	/// accuracy and a time in seconds.
	/// </summary>
	float accuracy1,accuracy2,accuracy3,accuracy4,accuracy5,roloi1,roloi2,roloi3,roloi4,roloi5;
	/// <summary>
	/// Rebuilt from roloi1 to roloi5 on every OnGUI pass while The End Scores is open.
	/// </summary>
	string endXronos1,endXronos2,endXronos3,endXronos4,endXronos5;
	

	// Use this for initialization
	void Start () {
		// Values are cached here once per scene load. Current State reads accuracy and time from
		// these fields but reads waves, kills and headshots from PlayerPrefs on every pass.
		tois100 = PlayerPrefs.GetFloat ("BESTEUSTOXIA");
		
		Debug.Log(PlayerPrefs.GetInt ("theEndTimes"));
		// At most one slot is filled per launch. With theEndTimes = 3 only head3, accuracy3 and
		// roloi3 receive the stored values, a count of 7 still lands in slot 5, and a count of 0
		// or below fills none.
		if(PlayerPrefs.GetInt ("theEndTimes") == 1){
			head1 = PlayerPrefs.GetInt ("theEndBESTHEADSHOTS");
			accuracy1 = PlayerPrefs.GetFloat("theEndBESTEUSTOXIA");
			roloi1 = PlayerPrefs.GetFloat("theEndWAVESTIME");
		}
		if(PlayerPrefs.GetInt ("theEndTimes") == 2){
			head2 = PlayerPrefs.GetInt ("theEndBESTHEADSHOTS");
			accuracy2 = PlayerPrefs.GetFloat("theEndBESTEUSTOXIA");
			roloi2 = PlayerPrefs.GetFloat("theEndWAVESTIME");
		}
		if(PlayerPrefs.GetInt ("theEndTimes") == 3){
			head3 = PlayerPrefs.GetInt ("theEndBESTHEADSHOTS");
			accuracy3 = PlayerPrefs.GetFloat("theEndBESTEUSTOXIA");
			roloi3 = PlayerPrefs.GetFloat("theEndWAVESTIME");
		}
		if(PlayerPrefs.GetInt ("theEndTimes") == 4){
			head4 = PlayerPrefs.GetInt ("theEndBESTHEADSHOTS");
			accuracy4 = PlayerPrefs.GetFloat("theEndBESTEUSTOXIA");
			roloi4 = PlayerPrefs.GetFloat("theEndWAVESTIME");
		}
		if(PlayerPrefs.GetInt ("theEndTimes") >= 5){
			head5 = PlayerPrefs.GetInt ("theEndBESTHEADSHOTS");
			accuracy5 = PlayerPrefs.GetFloat("theEndBESTEUSTOXIA");
			roloi5 = PlayerPrefs.GetFloat("theEndWAVESTIME");
		}
		
		
		xronos = PlayerPrefs.GetFloat("WAVESTIME");
		// A missing key reads as 0, so on a fresh install runTimes becomes 1 here. The block below
		// runs only while runTimes < 2, which means only on the first launch.
		int runTimes = PlayerPrefs.GetInt ("runTimes");
		runTimes = runTimes + 1;
		PlayerPrefs.SetInt ("runTimes",runTimes);
		// This is the intro camera setup; camera2 is enabled later, on the SEEN branch or by
		// MainMenu.
		camera1.SetActive(true);
		camera2.SetActive(false);

		if(runTimes < 2 ){
		// These are first-launch defaults: the intro will play, volume is full and Time Mode is
		// locked. This class never writes "UNLOCKED".
		PlayerPrefs.SetString("INTRO","NOTSEEN");
		PlayerPrefs.SetFloat ("VOLUME",1);
		PlayerPrefs.SetString("TIMEMODE","LOCKED");
		}
		
			// This runs on every launch, so the stored volume always replaces the field's starting
			// 1.
			myVolume = PlayerPrefs.GetFloat("VOLUME");
	
		// Any INTRO value other than "SEEN" takes the intro branch. The quit dialog's Run button
		// writes "NOTSEEN", so quitting that way brings the intro back. Both branches play the
		// AudioSource attached to this object.
		if (PlayerPrefs.GetString("INTRO") == "SEEN"){
			audio.Play();
			intro = false;
			prosexe = false;
			buttons = true;
			groundStagonesStop.SetActive (false);
			backgroundFloor.SetActive(true);
			camera2.SetActive(true);
		}
		else{
			// buttons is not touched here; the intro stays until the first tap starts MainMenu.
			intro = true;
			touchToSkipIntro = true;
			audio.Play();
			groundStagonesStop.SetActive (true);
			backgroundFloor.SetActive(false);
		}
	}
	
		/// <summary>
		/// Runs every frame, before the GUI passes. Escape and the intro tap only change flags,
		/// which OnGUI reads afterwards.
		/// </summary>
		void Update(){
		
		

		// Escape opens the quit dialog only from the main buttons screen. From any other screen it
		// clears quit instead, and on the quit dialog it goes back to the main buttons as Stay does.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(buttons){
				quit = true;
			}
			else{
				if(quit) buttons = true;
				quit = false;
			}
		}
	

		// Time.time is cut to whole seconds. At 3.7 s, seconds is 3 and skip is false; from 4.0 to
		// 4.99 s skip is true, so the prompt flips each second.
		float seconds = (int)Time.time;
		skip = seconds %2 == 0;
		// Applied every frame, so a Mute or Unmute click is heard from the next frame on.
		AudioListener.volume = myVolume;
			
		//TOUCH TO SKIP INTRO
		if (Input.GetMouseButton(0) && touchToSkipIntro && PlayerPrefs.GetString("INTRO") == "NOTSEEN"){
			touchToSkipIntro = false;
			StartCoroutine (MainMenu());
		}
		
	}

	
	/// <summary>
	/// Unity calls this at least once per frame, and again for input events. Every flagged screen
	/// is redrawn on each call, and GUI.Button returns true on the call that handles its click.
	/// </summary>
	public void OnGUI(){
		
			// Sizes follow the screen height; at 1080 px tall, 0.1 gives 108 and 0.07 gives 76
			// (75.6 rounded).
			Menustyle.fontSize = Mathf.RoundToInt (Screen.height *0.1f);
			Menustyle2.fontSize = Mathf.RoundToInt (Screen.height * 0.13f);
			Menustyle3.fontSize = Mathf.RoundToInt (Screen.height * 0.09f);
			Menustyle4.fontSize = Mathf.RoundToInt (Screen.height * 0.08f);
			Menustyle5.fontSize = Mathf.RoundToInt (Screen.height * 0.1f);
			Menustyle6.fontSize = Mathf.RoundToInt (Screen.height * 0.1f);
			Menustyle7.fontSize = Mathf.RoundToInt (Screen.height * 0.07f);
			Menustyle8.fontSize = Mathf.RoundToInt (Screen.height * 0.07f);
			Tutorialstyle.fontSize = Mathf.RoundToInt (Screen.height * 0.07f);
			Tutorialstyle2.fontSize = Mathf.RoundToInt (Screen.height * 0.08f);
			forLoading.fontSize = Mathf.RoundToInt (Screen.height * 0.08f);
			forLoading2.fontSize = Mathf.RoundToInt (Screen.height * 0.07f);
			forLoading3.fontSize = Mathf.RoundToInt (Screen.height * 0.08f);
			style.fontSize = Mathf.RoundToInt (Screen.height * 0.2f);
			style2.fontSize = Mathf.RoundToInt (Screen.height * 0.04f);
			Vol.fontSize = Mathf.RoundToInt (Screen.height * 0.1f);
			LanguageStyle.fontSize = Mathf.RoundToInt (Screen.height*0.04f);
		
			
		///////////////////////////////////////////////////////Intro////////////////////////////////////////
		
			if (intro){
				// Rects are in pixels from the top left. x is half the width minus half the box
				// width, and width and height both scale with the screen height, so boxes stay
				// square and centered. On 1920x1080 this box is 540 px square at (690, 270).
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.25f , Screen.height * 0.25f, Screen.height * 0.5f , Screen.height * 0.5f), "Zombie Targets", style);
			if(skip){
				GUI.Box(new Rect (Screen.width * 0.15f - Screen.height * 0.17f , Screen.height * 0.04f , Screen.height * 0.34f , Screen.height * 0.1f),"Tap Anywhere To Start",style2);
			}
				
			}
			// Shown only for the 0.5 s that MainMenu waits.
			if (prosexe){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.25f , Screen.height * 0.25f, Screen.height * 0.5f , Screen.height * 0.5f), "B E W A R E", style);
			}
		
		
		//////////////////////////////////////////////////////////////Menu///////////////////////////////////
		
			if (buttons){
		
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.01f, Screen.height * 0.2f , Screen.height * 0.2f), "Zombie Targets",Menustyle2);
			
					// The main buttons are 0.2 of the height tall, stacked at 0.2, 0.4 and 0.6 of
					// the height, with Achievements at 0.8.
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.2f , Screen.height * 0.2f , Screen.height * 0.4f , Screen.height * 0.2f) , "Play",Menustyle)){
						play = true;
					}
		
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.2f , Screen.height * 0.4f , Screen.height * 0.4f , Screen.height * 0.2f), "Stats",Menustyle)){
						stats = true;
					}
				
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.2f , Screen.height * 0.6f , Screen.height * 0.4f , Screen.height * 0.2f), "Options",Menustyle)){
						options = true;
					}
			
					// Because && short-circuits, the Achievements button is not drawn at all once
					// theEndTimes is 1 or more. A missing key reads as 0, so the button shows. A
					// click only opens the notice.
					if (PlayerPrefs.GetInt("theEndTimes") <= 0 && GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.3f , Screen.height * 0.8f , Screen.height * 0.6f , Screen.height * 0.2f), "Achievements",Menustyle)){
						buttons = false;
						question = true;
					}
			}	
		
			// Clearing buttons on every pass keeps the main buttons hidden for as long as the mode
			// screen is open.
			if (play){
				buttons = false;
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.01f, Screen.height * 0.2f , Screen.height * 0.2f), "Game Mode",Menustyle2);
			
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.2f , Screen.height * 0.2f , Screen.height * 0.2f) , "Survival",Menustyle)){
						// A new Survival run resets the stored run stats, sets LOAD to "OFF" and
						// sets LOADBUTTON to 0. Clearing play lets the loading screen from
						// LoadingSurvival take the whole view.
						PlayerPrefs.SetInt("BESTKILLS",0);
						PlayerPrefs.SetFloat("BESTEUSTOXIA",0);
						PlayerPrefs.SetInt("BESTHEADSHOTS",0);
						PlayerPrefs.SetInt("BESTWAVES",0);
						PlayerPrefs.SetFloat("WAVESTIME",0);
						PlayerPrefs.SetString("LOAD","OFF");
						PlayerPrefs.SetInt("LOADBUTTON",0);
						play = false;
						StartCoroutine (LoadingSurvival());
					}
				// While locked, the button is drawn in Menustyle6 with louketo to its right, and
				// clicking it changes nothing.
				if(PlayerPrefs.GetString ("TIMEMODE") == "LOCKED"){
					GUI.Box(new Rect (Screen.width * 0.5f + Screen.height * 0.3f,  Screen.height * 0.43f, Screen.height * 0.12f,  Screen.height * 0.12f),louketo,Menustyle6);
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.4f , Screen.height * 0.2f , Screen.height * 0.2f) , "Time Mode",Menustyle6)){
					}
				}	
					// Only the exact string "UNLOCKED" gives a working button. A TIMEMODE value
					// that is neither string draws no Time Mode button at all.
					if (PlayerPrefs.GetString ("TIMEMODE") == "UNLOCKED"){ if(GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.4f , Screen.height * 0.2f , Screen.height * 0.2f) , "Time Mode",Menustyle)){
						play = false;
						StartCoroutine (LoadingTimeMode());
					}
				
				}

					// With LOADBUTTON 0, Load is drawn in the same Menustyle6 look as the locked
					// Time Mode button, and a click changes nothing.
					if (PlayerPrefs.GetInt ("LOADBUTTON") == 0) { if(GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f) , "Load",Menustyle6)){
					}
				
					}
					// LOADBUTTON 1 sets LOAD to "ON" and takes the same LoadingSurvival path as
					// Survival without resetting the stored stats. Any LOADBUTTON value other than
					// 0 or 1 draws no Load button.
					if (PlayerPrefs.GetInt ("LOADBUTTON") == 1){ if(GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f) , "Load",Menustyle)){
							PlayerPrefs.SetString("LOAD","ON");
						play = false;
						StartCoroutine (LoadingSurvival());
					}
				
					}
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.8f , Screen.height * 0.2f , Screen.height * 0.2f) , "Back",Menustyle3)){
					play = false;
					buttons = true;
				}
			
			}
		
			// Clearing buttons on every pass hides the main screen; the sub-screens clear stats in
			// the same way.
			if (stats){
				buttons = false;
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.005f, Screen.height * 0.2f , Screen.height * 0.2f), "Statistics",Menustyle2);
			
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.2f , Screen.height * 0.2f , Screen.height * 0.2f) , "Survival Current State",Menustyle7)){
						stats = false;
						currentState = true;
				}
			
					// Below 1 the title is a plain label; from 1 up, the same text in the same
					// rect becomes a button that opens the scores.
					if (PlayerPrefs.GetInt("theEndTimes") <= 0){
				
						GUI.Label (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.4f , Screen.height * 0.2f , Screen.height * 0.2f), "The End Scores",Menustyle8);
					}
			
					if (PlayerPrefs.GetInt("theEndTimes") >= 1 && GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.4f , Screen.height * 0.2f , Screen.height * 0.2f), "The End Scores",Menustyle7)){
						stats = false;
						theEndScores = true;
					}
					if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f), "Time Mode Scores",Menustyle8)){
						stats = false;
						timeModeScores = true;
					}
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.8f , Screen.height * 0.2f , Screen.height * 0.2f) , "Back",Menustyle3)){
					stats = false;
					buttons = true;
				}
			}
			
			
		
			// Clearing stats on every pass keeps the Stats list hidden behind this screen.
			if (currentState){
				stats = false;
				// The stored value is shown with "%" appended after rounding only, so 72.6 shows
				// 73%.
				int accuracyPercent = Mathf.RoundToInt (tois100);
			
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.005f, Screen.height * 0.2f , Screen.height * 0.2f), "Current State",Menustyle2);
			
				// Read from PlayerPrefs on every pass, unlike accuracy and time, which come from
				// the values cached in Start.
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.2f , Screen.height * 0.2f , Screen.height * 0.2f) , "Wave : " + PlayerPrefs.GetInt("BESTWAVES").ToString(),Menustyle7);
				
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.31f , Screen.height * 0.2f , Screen.height * 0.2f) , "Dead Undeads : " + PlayerPrefs.GetInt("BESTKILLS").ToString() ,Menustyle7);
			
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.42f , Screen.height * 0.2f , Screen.height * 0.2f) , "Headshots : " + PlayerPrefs.GetInt("BESTHEADSHOTS").ToString(),Menustyle7);
			
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.53f , Screen.height * 0.2f , Screen.height * 0.2f) , "Accuracy : " + accuracyPercent.ToString() + "%" ,Menustyle7);
				
				// xronos is a number of seconds. For xronos = 125.4: minutes 2.09 shows "02",
				// seconds 5.4 shows "05", fraction 1254 % 10 = 4 shows "04", which gives "02'
				// 05,04''". Each part is floored, since the {0:00} format rounds.
				float minutes = Mathf.Floor(xronos/60.0f);
				float seconds = Mathf.Floor(xronos%60.0f);
				float fraction = Mathf.Floor((xronos*10)%10);
				printXronos = string.Format("{0:00}' {1:00},{2:00}''",minutes,seconds,fraction);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.64f , Screen.height * 0.2f , Screen.height * 0.2f) , "Time : " + printXronos,Menustyle7);
						
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.8f , Screen.height * 0.2f , Screen.height * 0.2f) , "Back",Menustyle3)){
					stats = true;
					currentState = false;
				}
			}
			
			
			if (theEndScores){
				stats = false;
			
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.005f, Screen.height * 0.2f , Screen.height * 0.2f), "The End Scores",Menustyle2);
			
				// Rows appear cumulatively: row n once the count is at least n. Slots that were
				// never loaded show 0.
				if (PlayerPrefs.GetInt("theEndTimes") >= 1){
					// Each row formats its own roloi value the same way as the Current State time.
					// The Acc column gets no "%" sign.
					int accuracyPercent = Mathf.RoundToInt (accuracy1);
					float minutes1 = Mathf.Floor(roloi1/60.0f);
					float seconds1 = Mathf.Floor(roloi1%60.0f);
					float fraction1 = Mathf.Floor((roloi1*10)%10);
					endXronos1 = string.Format("{0:00}' {1:00},{2:00}''",minutes1,seconds1,fraction1);
					
					// The four columns sit at x = 0 and at 0.2, 0.5 and 0.82 of the width, each
					// less half a 0.1-height box.
					GUI.Box (new Rect (0                    	, Screen.height * 0.2f , Screen.height * 0.1f , Screen.height * 0.1f) , "1.",Menustyle7);
					GUI.Box (new Rect (Screen.width * 0.2f - Screen.height * 0.05f , Screen.height * 0.2f , Screen.height * 0.1f , Screen.height * 0.1f) , "Headshots:" + head1.ToString(),Menustyle7);
				
					GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.05f , Screen.height * 0.2f , Screen.height * 0.1f , Screen.height * 0.1f) , "Acc:" + accuracyPercent.ToString() ,Menustyle7);
					
					
					GUI.Box (new Rect (Screen.width * 0.82f - Screen.height * 0.05f , Screen.height * 0.2f , Screen.height * 0.1f , Screen.height * 0.1f) , "Time:" + endXronos1,Menustyle7);
					
				}
				if (PlayerPrefs.GetInt("theEndTimes") >= 2){
					int accuracyPercent = Mathf.RoundToInt (accuracy2);
					float minutes1 = Mathf.Floor(roloi2/60.0f);
					float seconds1 = Mathf.Floor(roloi2%60.0f);
					float fraction1 = Mathf.Floor((roloi2*10)%10);
					endXronos2 = string.Format("{0:00}' {1:00},{2:00}''",minutes1,seconds1,fraction1);
					
					// Rows 1 to 3 sit at 0.2, 0.3 and 0.4 of the height.
					GUI.Box (new Rect (0                    	, Screen.height * 0.3f , Screen.height * 0.1f , Screen.height * 0.1f) , "2.",Menustyle7);
					GUI.Box (new Rect (Screen.width * 0.2f - Screen.height * 0.05f , Screen.height * 0.3f , Screen.height * 0.1f , Screen.height * 0.1f) , "Headshots:" + head2.ToString(),Menustyle7);
				
					GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.05f , Screen.height * 0.3f , Screen.height * 0.1f , Screen.height * 0.1f) , "Acc:" + accuracyPercent.ToString() ,Menustyle7);
				
					
					GUI.Box (new Rect (Screen.width * 0.82f - Screen.height * 0.05f , Screen.height * 0.3f , Screen.height * 0.1f , Screen.height * 0.1f) , "Time:" + endXronos2,Menustyle7);
					}
				
				
				
				if (PlayerPrefs.GetInt("theEndTimes") >= 3){
					int accuracyPercent = Mathf.RoundToInt (accuracy3);
					float minutes1 = Mathf.Floor(roloi3/60.0f);
					float seconds1 = Mathf.Floor(roloi3%60.0f);
					float fraction1 = Mathf.Floor((roloi3*10)%10);
					endXronos3 = string.Format("{0:00}' {1:00},{2:00}''",minutes1,seconds1,fraction1);
					
					GUI.Box (new Rect (0                    	, Screen.height * 0.4f , Screen.height * 0.1f , Screen.height * 0.1f) , "3.",Menustyle7);
					GUI.Box (new Rect (Screen.width * 0.2f - Screen.height * 0.05f , Screen.height * 0.4f , Screen.height * 0.1f , Screen.height * 0.1f) , "Headshots:" + head3.ToString(),Menustyle7);
				
					GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.05f , Screen.height * 0.4f , Screen.height * 0.1f , Screen.height * 0.1f) , "Acc:" + accuracyPercent.ToString() ,Menustyle7);
					
					
					GUI.Box (new Rect (Screen.width * 0.82f - Screen.height * 0.05f , Screen.height * 0.4f , Screen.height * 0.1f , Screen.height * 0.1f) , "Time:" + endXronos3,Menustyle7);
					}
				if (PlayerPrefs.GetInt("theEndTimes") >= 4){
					int accuracyPercent = Mathf.RoundToInt (accuracy4);
					float minutes1 = Mathf.Floor(roloi4/60.0f);
					float seconds1 = Mathf.Floor(roloi4%60.0f);
					float fraction1 = Mathf.Floor((roloi4*10)%10);
					endXronos4 = string.Format("{0:00}' {1:00},{2:00}''",minutes1,seconds1,fraction1);
					
					// Rows 4 and 5 jump to 0.6 and 0.7 of the height, so a gap is left between
					// rows 3 and 4.
					GUI.Box (new Rect (0                    	, Screen.height * 0.6f , Screen.height * 0.1f , Screen.height * 0.1f) , "4.",Menustyle7);
					GUI.Box (new Rect (Screen.width * 0.2f - Screen.height * 0.05f , Screen.height * 0.6f , Screen.height * 0.1f , Screen.height * 0.1f) , "Headshots:" + head4.ToString(),Menustyle7);
				
					GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.05f , Screen.height * 0.6f , Screen.height * 0.1f , Screen.height * 0.1f) , "Acc:" + accuracyPercent.ToString() ,Menustyle7);
					
					
					GUI.Box (new Rect (Screen.width * 0.82f - Screen.height * 0.05f , Screen.height * 0.6f , Screen.height * 0.1f , Screen.height * 0.1f) , "Time:" + endXronos4,Menustyle7);
					}
				if (PlayerPrefs.GetInt("theEndTimes") >= 5){
					int accuracyPercent = Mathf.RoundToInt (accuracy5);
					float minutes1 = Mathf.Floor(roloi5/60.0f);
					float seconds1 = Mathf.Floor(roloi5%60.0f);
					float fraction1 = Mathf.Floor((roloi5*10)%10);
					endXronos5 = string.Format("{0:00}' {1:00},{2:00}''",minutes1,seconds1,fraction1);
					
					// Row 5 ends at 0.8 of the height, where the Back button starts.
					GUI.Box (new Rect (0                    	, Screen.height * 0.7f , Screen.height * 0.1f , Screen.height * 0.1f) , "5.",Menustyle7);
					GUI.Box (new Rect (Screen.width * 0.2f - Screen.height * 0.05f , Screen.height * 0.7f , Screen.height * 0.1f , Screen.height * 0.1f) , "Headshots:" + head5.ToString(),Menustyle7);
				
					GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.05f , Screen.height * 0.7f , Screen.height * 0.1f , Screen.height * 0.1f) , "Acc:" + accuracyPercent.ToString() ,Menustyle7);
					
					
					GUI.Box (new Rect (Screen.width * 0.82f - Screen.height * 0.05f , Screen.height * 0.7f , Screen.height * 0.1f , Screen.height * 0.1f) , "Time:" + endXronos5,Menustyle7);
				}
										
				// Back returns to the Stats list, not to the main buttons.
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.8f , Screen.height * 0.2f , Screen.height * 0.2f) , "Back",Menustyle3)){
					stats = true;
					theEndScores = false;
				}
			}
			
			if (timeModeScores){
				stats = false;
				// Torpilos stores "best" as float.MaxValue, or nothing (read as 0), until a run ends
				// with no notebook left; only then is the time shown, rounded to a tenth as there.
				float best = PlayerPrefs.GetFloat("best");
			
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.005f, Screen.height * 0.2f , Screen.height * 0.2f), "Time Mode Scores",Menustyle2);
			
				if (best != 0 && best != float.MaxValue){
					// The time is rounded to one decimal; best = 83.46 gives Round(834.6) = 835,
					// which is shown as 83.5.
					GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.2f , Screen.height * 0.2f , Screen.height * 0.2f) , "Best : " + (Mathf.Round(best *10)/10),Menustyle7);
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.8f , Screen.height * 0.2f , Screen.height * 0.2f) , "Back",Menustyle3)){
					stats = true;
					timeModeScores = false;
				}
			}
		
				
		
			// Clearing buttons on every pass keeps the main screen hidden while the volume screen
			// is open.
			if (options){
				buttons = false;
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.01f, Screen.height * 0.2f , Screen.height * 0.2f), "Volume",Menustyle2);
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.3f , Screen.height * 0.3f , Screen.height * 0.2f , Screen.height * 0.2f) , "Mute",Menustyle5)){
					// Mute acts only when the volume is exactly 1, and Unmute only when it is
					// exactly 0. A stored VOLUME of any other value makes both buttons do nothing
					// and shows no tick.
					if(myVolume == 1){
					myVolume = 0;
					PlayerPrefs.SetFloat("VOLUME",myVolume);
					}
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.3f , Screen.height * 0.55f , Screen.height * 0.2f , Screen.height * 0.2f) , "Unmute",Menustyle5)){
					
					if(myVolume == 0){
					myVolume = 1;
					PlayerPrefs.SetFloat("VOLUME",myVolume);
					}
				}
				
				// The tick sits to the right of the button for the current state: beside Mute when
				// muted, beside Unmute when the volume is 1.
				if(myVolume == 0){
					GUI.Box (new Rect (Screen.width * 0.5f  , Screen.height * 0.28f , Screen.height * 0.15f , Screen.height * 0.15f) , okTick, Menustyle5);
					
				
				}
				
				
				if (myVolume == 1){
					GUI.Box (new Rect (Screen.width * 0.5f  , Screen.height * 0.53f , Screen.height * 0.15f , Screen.height * 0.15f) , okTick, Menustyle5);
					
				}
				
			
				
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.8f , Screen.height * 0.2f , Screen.height * 0.2f) , "Back",Menustyle3)){
					
					options = false;
					buttons = true;
				}

			
			
			}
			
					
			// The Achievements click has already cleared buttons, so only this notice shows until
			// OK restores the main screen.
			if (question){
				GUI.Label (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.2f , Screen.height * 0.2f , Screen.height * 0.2f), "You have to finish",Menustyle5);
				GUI.Label (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.3f , Screen.height * 0.2f , Screen.height * 0.2f), "'Survival' first.",Menustyle5);
				if (GUI.Button(new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f) , "OK",Menustyle3)){
					buttons = true;
					question = false;
				}
				
			}
		
		
		
			// Clearing buttons on every pass keeps the main screen hidden under the dialog until
			// Stay or Escape brings it back.
			if (quit){
				buttons = false;
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.1f , Screen.height * 0.2f , Screen.height * 0.2f), "Dont Be Afraid",Menustyle2);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.3f , Screen.height * 0.2f , Screen.height * 0.2f), "You Are Not Alone",Menustyle2);
				
			
				// Run saves INTRO as "NOTSEEN" and sets actionTimes to 0 before quitting.
				// Application.Quit is ignored in the Editor, so there the dialog stays open.
				if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.35f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f) , "Run",Menustyle3)){
						PlayerPrefs.SetString("INTRO","NOTSEEN");
						PlayerPrefs.SetInt("actionTimes",0);
						Application.Quit();
				}
				// Same result as pressing Escape while the dialog is open.
				if (GUI.Button (new Rect (Screen.width * 0.5f + Screen.height * 0.15f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f) , "Stay",Menustyle3)){
						buttons = true;
						quit = false;
				}
	}
		
	if (loadTutorial){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.02f, Screen.height * 0.2f , Screen.height * 0.2f), "Tutorial is L o a d i n g...",forLoading);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.4f , Screen.height * 0.2f , Screen.height * 0.2f), "Please be aware of your surroundings.",forLoading2);
		
			
	
	 // OK loads the scene at once, without waiting for a coroutine, and switches this screen to
	 // its wait message.
	 if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.15f,Screen.height * 0.7f , Screen.height * 0.3f , Screen.height * 0.3f) , "OK I AM READY",forLoading3)){
						Application.LoadLevel("Survival");
						loadTutorial = false;
						wait1 = true;
				}
	}
	
		if (wait1){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.45f, Screen.height * 0.2f , Screen.height * 0.2f), "P l e a s e   W a i t",forLoading);
				}
		// Set by LoadingTimeMode, which loads "SurvivalRoom" on its own after 5.1 s unless OK is
		// pressed first.
		if (loadTime){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.02f, Screen.height * 0.2f , Screen.height * 0.2f), "Time Mode is L o a d i n g...",forLoading);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.4f , Screen.height * 0.2f , Screen.height * 0.2f), "Please be aware of your surroundings.",forLoading2);
				
			
	 if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.15f,Screen.height * 0.7f , Screen.height * 0.3f , Screen.height * 0.3f) , "OK I AM READY",forLoading3)){
						Application.LoadLevel("SurvivalRoom");
						loadTime = false;
						wait2 = true;
				}
	}
	
		if (wait2){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.45f, Screen.height * 0.2f , Screen.height * 0.2f), "Zombies are C o m i n g...",forLoading);
				}
		// Set by LoadingSurvival, for both the Survival and the Load buttons, and shown for up to
		// 10.1 s.
		if (loadSurvival){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.02f, Screen.height * 0.2f , Screen.height * 0.2f), "Survival is L o a d i n g...",forLoading);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.15f, Screen.height * 0.2f , Screen.height * 0.2f), "Please be aware of your surroundings.",forLoading2);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.3f , Screen.height * 0.2f , Screen.height * 0.2f), "Unlock weapons within the game...",forLoading2);
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.6f , Screen.height * 0.2f , Screen.height * 0.2f), "Find the secret bonus!",forLoading2);
			
	 // Loads "Survival" now instead of at the end of the coroutine's wait.
	 if (GUI.Button (new Rect (Screen.width * 0.5f - Screen.height * 0.15f,Screen.height * 0.7f , Screen.height * 0.3f , Screen.height * 0.3f) , "OK I AM READY",forLoading3)){
						Application.LoadLevel("Survival");
						loadSurvival = false;
						wait3 = true;
				}
	}
	
		// This wait message sits higher than the one for Time Mode.
		if (wait3){
				GUI.Box (new Rect (Screen.width * 0.5f - Screen.height * 0.1f , Screen.height * 0.25f, Screen.height * 0.2f , Screen.height * 0.2f), "Zombies are C o m i n g...",forLoading);
				}
		
	}
	
	

	/// <summary>
	/// Started once from Update by the first tap. It shows the prosexe title for 0.5 s, then saves
	/// INTRO as "SEEN" and makes the same scene-object, camera and buttons changes that Start makes
	/// when the intro was already seen, so the next launch skips the intro.
	/// </summary>
	IEnumerator MainMenu(){
		intro = false;
		prosexe = true;
		yield return new WaitForSeconds (0.5f);
		PlayerPrefs.SetString("INTRO","SEEN");
		tutorial = true;
		prosexe = false;
		groundStagonesStop.SetActive(false);
		backgroundFloor.SetActive(true);
		camera2.SetActive(true);
		buttons = true;
		
		
	}
	
	/// <summary>
	/// Shows the Survival loading screen right away and loads "Survival" after 10.1 s. OnGUI's OK
	/// button can load it sooner.
	/// </summary>
	IEnumerator LoadingSurvival(){
		loadSurvival = true;
		yield return new WaitForSeconds(10.1f);
		Application.LoadLevel("Survival");
	}
	
	/// <summary>
	/// Works like LoadingSurvival but waits 5.1 s and loads "SurvivalRoom".
	/// </summary>
	IEnumerator LoadingTimeMode(){
		loadTime = true;
		yield return new WaitForSeconds(5.1f);
		Application.LoadLevel("SurvivalRoom");
	}
	
	
	
}
