/*
 * Runs one survival session in Unity. Start builds the weapon stock and wave state, either fresh
 * or from PlayerPrefs, then starts coroutines that spawn waves, advance the wave when no enemy is
 * left, poll the radar and play the opening sequence. Update grants kill-count bonuses once each
 * and turns the inventory's selected weapon string into gunType, plus the prefab, sound, lifetime
 * and crosshair a shot will use. OnGUI draws the HUD and fire buttons, decrements per-weapon ammo,
 * instantiates projectiles and runs the pause and end screens. These parts communicate through
 * shared flags such as waves, dontSpawn and pause, and Save writes the state back to PlayerPrefs
 * for the next load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Survival : MonoBehaviour
{
	/// <summary>
	/// Update sets gunType from inventory.selectedGun every frame, and OnGUI branches on it to
	/// choose which ammo counter to decrement and whether the fire button is a click or a held
	/// button.
	/// </summary>
	public enum GunType { empty,
		hand,
		knife,
		handGun,
		AutohandGun,
		daggers,
		revolver,
		shotgun,
		AssaultRifle,
		grenade,
		healthBonus
	};

	/// <summary>
	/// Taken from the same GameObject in Start. Its selectedGun string and display flags are read
	/// here and also written: Update switches the selection to HAND when the chosen weapon's ammo
	/// runs out.
	/// </summary>
	private InventoryGUI inventory;		public GUIStyle style, bulletStyle;			
	private Player player;				public GUIStyle anamoni, anamoni_1, anamoni2,anamoni3,anamoni4, ending, textStyle;				
										public GUISkin guiSkin;						
										
	public Texture texturePause;
	public Texture2D redButton, blackButton, skull;
	public Texture crossNull, crossRed, crossGrenade, crossAssaultRifle, crossShotgun, crossGun,
	crossDaggers, crossHand, crossRevolver, crossKnife, okTick;
	private Texture cross;

	private bool redCross;
	public Texture handgunTex, grenadeTex, knifeTex, assaultRifleTex, autohandgunTex, daggersTex, revolverTex, shotgunTex, handTex;
	private Texture gunsTex;
	
	/// <summary>
	/// cantShoot hides the crosshair and fire buttons, map shows the radar icons, and endeikseis
	/// shows the HUD counters and pause button. Koumbia and Continue switch them on; the pause
	/// button and the end screen switch them off.
	/// </summary>
	public bool cantShoot, map, endeikseis;
	public Transform target, target2;
	Transform zombies;
	
	public GameObject radarAlert, spawnSeirina, startSeirina, pauseSound, theEndSound;
	private GameObject whatBullet;
	public GameObject sfairaHands, sfairaKnife, sfaira, stileto;
	public GameObject sfairaRevolver, sfairaShotgun;
	public GameObject xeirombobida;
	public GameObject monsterPref1, monsterPref2, bossPref;
	private GameObject newMonster;
	
	private GameObject pathBoss, pathPref0, newPath;
	
	public AudioClip acHand, acKnife, acHandGun, acAutohandGun, acRevolver,acGrenade,acDaggers, acShotGun,
	 acAssaultRifle,	acEmptyGun;
	private AudioClip curAC;
	public float bulletSpeed;
	private float bulletTimelife;
    public GunType gunType;

	public GameObject musicBackground, music;
	private float myVolume;
	/// <summary>
	/// Current wave number, starting at 1. everySec raises it when the field is cleared, and Spawn
	/// picks the wave's monster table from it.
	/// </summary>
	public int waveSpawn = 1;
	/// <summary>
	/// Smallest enemy distance from the world origin. Radar refreshes it each second and resets it
	/// to float.MaxValue before each pass, so it keeps that value when no enemy exists.
	/// </summary>
	public float minEnemyDist = float.MaxValue;

	/// <summary>
	/// deikse lets OnGUI draw the fire button once Koumbia's intro has finished. autoFire, set per
	/// weapon in Update, chooses a held RepeatButton over a single-click Button.
	/// </summary>
	bool deikse, autoFire;
	/// <summary>
	/// Index into guiSkin.customStyles for the fire button image: 6 normally and 7 while a
	/// ShootDelay cooldown runs.
	/// </summary>
	int fireButton;	public bool fireButtonLooks;
	
	/// <summary>
	/// bullets is a per-frame copy of the selected weapon's counter, refreshed in Update. OnGUI
	/// tests and displays it but decrements only the per-weapon fields.
	/// </summary>
	int 	bullets=0,
			bulletsHand,
			bulletsKnife;
	public int	bulletsAssaultRifle,
			bulletsHandGun;
	int		bulletsRevolver,
			bulletsAutoHandGun,
			bulletsShotgun,
			bulletsGrenade,
			bulletsDaggers;
			
	string remainingBullets;

	/// <summary>
	/// Running totals persisted by Save. On the pause and end screens their ratio times 100, capped
	/// at 100, becomes player.posostoEustoxias.
	/// </summary>
	public float eustoxia, sfairesRixtikan;

	/// <summary>
	/// waves is set after the current wave has spawned and gates the pause button. dontSpawn is set
	/// when spawning for the wave is finished, and lets everySec move to the next wave once no
	/// enemy remains.
	/// </summary>
	public bool dontSpawn, waves;
	bool lastWave, bossWave;
	public bool bonus;

	/// <summary>
	/// One flag per kill threshold, so each bonus in Update is granted only once. Save writes all
	/// of them and Start reads them back on a load.
	/// </summary>
	bool bonus5, bonus10, bonus15, bonus20, bonus25, bonus30, bonus35, bonus40, bonus45, bonus50,
	bonus60,bonus70,bonus80,bonus90, bonusLIFE, bonus100,bonus117, bonus118;	public string whatBonus;
	public bool theEnd;
	bool lookAround;
	bool autosave;

	public bool pause				= false;
	bool mute;
	
	/// <summary>
	/// Playback position of each tagged sound that was playing when the pause button was hit, keyed
	/// by its GameObject, so Continue can resume it from there.
	/// </summary>
	Dictionary<GameObject, float> times = new Dictionary<GameObject, float>(); bool canPlay;
	bool popUp;
	
	bool bonus75timesLaunch;
	public bool radarOk			= true;
	public bool instructInventory, instructFirebutton;
	 
	public bool show;
	public int kills	=	 0;										
	public int actionTimes;
	public float actionXronos;
	
	public GameObject autoFireFlash,shotgunFlash, gunFlash, revolverFlash, emptyFlash;
	private GameObject gunfireFlash, you;

	/// <summary>
	/// Every object tagged sound, gathered once in Start. The pause and Continue handlers walk this
	/// array.
	/// </summary>
	AudioSource audioSource;  GameObject[] hxoi;
	
	public GameObject helicopter;
	
	bool button;	
	
	/// <summary>
	/// liveZombies is the enemy count from the latest everySec pass. theEndTimes counts finished
	/// games across runs through PlayerPrefs.
	/// </summary>
	int liveZombies, intoSceneZombies, theEndTimes;
	/// <summary>
	/// Set on the first GUI call of the end screen, so TheEnd is started only once even though
	/// OnGUI repeats.
	/// </summary>
	bool timesAdd;
	
	string nameButton;
	bool dontFire;
	
	public bool radarContact, radarDanger, head;
	bool alert;
	
	void Awake() {
	}
	
	/// <summary>
	/// Sets up the session and then starts the coroutines. The LOAD key chooses between a fresh
	/// stock (OFF) and restoring what Save stored (ON). The Player object is found and then
	/// deactivated, and Koumbia activates it again after the opening delay.
	/// </summary>
	void Start () {
		if (Application.loadedLevel == 2)
			Debug.Log("survival");
		if (Application.loadedLevel == 3)	
			Debug.Log("room");
		if (Application.loadedLevel == 4)
			Debug.Log("helicopter");
	
		theEndTimes = PlayerPrefs.GetInt("theEndTimes");					
		hxoi = GameObject.FindGameObjectsWithTag("sound");
		
		musicBackground.audio.Play();
		
		
		inventory = GetComponent<InventoryGUI>();			
		
		you = GameObject.Find("Player");
		player = you.GetComponent<Player>();
		you.SetActive(false);
				
	    // Shooting stays disabled until Koumbia clears cantShoot. 6 is the idle fire-button style
	    // index.
	    cantShoot	=	 true;		fireButton	=	 6;
	    
	    Debug.Log(PlayerPrefs.GetInt("runTimes"));
	    
		gunType = GunType.handGun; 
	   
	   						// Set before the LOAD test, so the handgun has 128 rounds even if LOAD
	   						// holds neither OFF nor ON.
	   						bulletsHandGun = 128;
		if (PlayerPrefs.GetString("LOAD") == "OFF") {
			// Launch counts 75 to 77 give a 960-round assault rifle and the banner. The opposite
			// test below gives every other count 120 rounds, so exactly one of the two applies.
			if (PlayerPrefs.GetInt("runTimes") >= 75 && PlayerPrefs.GetInt("runTimes") <= 77) {
								bulletsAssaultRifle	= 960;
								inventory.displayAssaultRifle = true;
								bonus75timesLaunch = true;
			}
						
			// actionTimes is read and written back unchanged here; it is incremented once, after
			// both branches.
			actionTimes			= PlayerPrefs.GetInt("actionTimes");
						PlayerPrefs.SetInt("actionTimes", actionTimes);
						actionXronos = 0;
			PlayerPrefs.SetFloat("actionXronos", 0);
			 			// A fresh game zeroes the saved play clock and both accuracy totals in
			 			// PlayerPrefs as well as in memory.
			 			PlayerPrefs.SetFloat("actionXronosSaved", 0);	kills = 0;	waveSpawn = 1;
			 			eustoxia = 0;		sfairesRixtikan	= 0;
			PlayerPrefs.SetFloat("sfairesRixtikan", sfairesRixtikan);
			PlayerPrefs.SetFloat("eustoxia", eustoxia);
			 		gunType 		= GunType.handGun;
		        	bulletsKnife 	= 999000;	bulletsHand 	= 999000;		bulletsHandGun	= 128;
		        					bulletsRevolver = 48;				bulletsAutoHandGun 	= 48;
		        					bulletsGrenade 	= 5;				bulletsDaggers	=21;
		       if (PlayerPrefs.GetInt("runTimes") <= 74 || PlayerPrefs.GetInt("runTimes") >= 78) {
		       						bulletsAssaultRifle	= 120;
		       }            
		        					bulletsShotgun	= 24;
		}

		 // Restores the state Save wrote. Save stores waves and dontSpawn as false, so Spawn plays
		 // the loaded wave again from its start.
		 if (PlayerPrefs.GetString("LOAD") == "ON") {
		 		if (PlayerPrefs.GetInt("runTimes") >= 75 && PlayerPrefs.GetInt("runTimes") <= 77) {
								bulletsAssaultRifle	= 960;
								inventory.displayAssaultRifle = true;
								bonus75timesLaunch = true;
			}
		 						actionTimes				= PlayerPrefs.GetInt("actionTimesLoaded");
		 						actionXronos			+= PlayerPrefs.GetFloat("actionXronosSaved"); 
		 	liveZombies			= PlayerPrefs.GetInt("liveZombies");
			waveSpawn			= PlayerPrefs.GetInt("waveSpawn");
						waves					= PlayerPrefsX.GetBool("waves");
			dontSpawn			= PlayerPrefsX.GetBool("dontSpawn");
			        			kills 					= PlayerPrefs.GetInt("kills");
			sfairesRixtikan		= PlayerPrefs.GetFloat("sfairesRixtikan");
			eustoxia			= PlayerPrefs.GetFloat("eustoxia");					            
			    				bulletsKnife 			= PlayerPrefs.GetInt("bulletsKnife");
			                	bulletsHand 			= PlayerPrefs.GetInt("bulletsHand");
			                	bulletsHandGun 			= PlayerPrefs.GetInt("bulletsHandGun");				bulletsRevolver 		= PlayerPrefs.GetInt("bulletsRevolver");
			                	bulletsAutoHandGun 		= PlayerPrefs.GetInt("bulletsAutoHandGun");			bulletsGrenade	 		= PlayerPrefs.GetInt("bulletsGrenade");
			                	bulletsDaggers 			= PlayerPrefs.GetInt("bulletsDaggers");				bulletsAssaultRifle 	= PlayerPrefs.GetInt("bulletsAssaultRifle");	
			                	
			                	bulletsShotgun 			= PlayerPrefs.GetInt("bulletsShotgun");
			        			
			        	lastWave				= PlayerPrefsX.GetBool("lastWave");
			        	bossWave				= PlayerPrefsX.GetBool("bossWave");
			bonus5					= PlayerPrefsX.GetBool("bonus5");			bonus10					= PlayerPrefsX.GetBool("bonus10");			bonus15					= PlayerPrefsX.GetBool("bonus15");
			bonus20					= PlayerPrefsX.GetBool("bonus20");			bonus25					= PlayerPrefsX.GetBool("bonus25");			bonus30					= PlayerPrefsX.GetBool("bonus30");
			bonus35					= PlayerPrefsX.GetBool("bonus35");			bonus40					= PlayerPrefsX.GetBool("bonus40");			bonus45					= PlayerPrefsX.GetBool("bonus45");
			bonus50					= PlayerPrefsX.GetBool("bonus50");
			bonus60					= PlayerPrefsX.GetBool("bonus60");			bonus70					= PlayerPrefsX.GetBool("bonus70");			bonus80					= PlayerPrefsX.GetBool("bonus80");
			bonus90					= PlayerPrefsX.GetBool("bonus90");			bonus100				= PlayerPrefsX.GetBool("bonus100");			bonusLIFE				= PlayerPrefsX.GetBool("bonusLIFE");
			bonus117				= PlayerPrefsX.GetBool("bonus117");			bonus118				= PlayerPrefsX.GetBool("bonus118");
			dontSpawn				= PlayerPrefsX.GetBool("dontSpawn");
		}
		// Counted after both branches, so a loaded game continues from actionTimesLoaded and a
		// fresh one from actionTimes.
		actionTimes++; Debug.Log(actionTimes);
		myVolume = PlayerPrefs.GetFloat("VOLUME");
		gunsTex	 = null;
		// Spawn handles one wave and everySec restarts it for later waves. everySec and Radar loop
		// for the whole session, and Koumbia plays the opening sequence once.
		StartCoroutine(Spawn());		
		StartCoroutine(everySec());
		StartCoroutine(Radar());
		StartCoroutine(Koumbia());	
		// The helicopter is active only when actionTimes is exactly 1, and hidden from 2 on.
		if (actionTimes >= 2 && helicopter.gameObject != null) {
			helicopter.SetActive(false);
		}
		if (actionTimes == 1 && helicopter.gameObject != null) {
			helicopter.SetActive(true);
		}
	}
	/// <summary>
	/// Drives two blinking flags at the physics rate.
	/// </summary>
	void FixedUpdate() {
		if (!button) {
				// Until Koumbia sets button, fireButtonLooks takes the parity of a random whole
				// number up to Time.time, so the fire button flickers between red and black. For
				// example, a draw of 4.6 floors to 4, which is even, giving red. After button is
				// set the flag keeps its last value.
				float time = Mathf.Floor(Random.Range(0.5f,Time.time)); if ((time % 2) == 0) fireButtonLooks = true; else fireButtonLooks = false; 			
		}
		
		// alert is true during even whole seconds of game time, which makes the radar danger icon
		// in OnGUI blink once a second.
		float time2 = Mathf.Floor(Time.time); if ((time2 % 2) == 0) alert = true; else alert = false; 			
	}
	
	/// <summary>
	/// Accumulates play time, grants kill bonuses, sets the red-crosshair flag and maps the
	/// selected weapon to its shot settings. OnGUI reads all of these when the fire button is used.
	/// </summary>
	void Update()
	{
		// Play time counts only while unpaused and while the player is alive. Save stores it as
		// actionXronosSaved, and it is reported as WAVESTIME.
		if (!pause && player.life == true)
			actionXronos += Time.deltaTime;
		// myVolume is applied every frame, so the pause menu's On and Off take effect at once.
		AudioListener.volume = myVolume;
	
//BONUSES************************************************
	if (kills >= 118 && bonus118 == false) {
		theEnd = true;
		bonus118	 = true;
	}		
	// At 117 kills the boss wave is queued and the final wave cancelled. From then on, addZombie
	// places ordinary monsters only through its lastWave test.
	if (kills >= 117 && bonus117 == false) {
	inventory.displayAssaultRifle = true; bulletsAssaultRifle += 150;
	inventory.displayRevolver = true; bulletsRevolver += 12;
	inventory.displayGrenade = true; bulletsGrenade += 6;
	bossWave = true; lastWave = false; 
	bonus = true; whatBonus = "Ammo ++";
		bonus117 = true;
	}
	
	// Health is restored only at or below 65, but the label and the flag are set either way.
	if (kills >= 105 && bonusLIFE == false) {
		if (player.curHealth <= 65)
		player.curHealth = 100;
	 bonus = true; whatBonus = "Health ++";
		bonusLIFE = true;
	}
	
	// Several counts here are assigned outright rather than added. For example, a revolver stock
	// of 40 drops to 24, and the assault rifle is reset to 120.
	if (kills >= 99 && bonus100 == false) {
		lastWave = true;
		waves = true;
	inventory.displayAssaultRifle = true; bulletsAssaultRifle = 120;
	inventory.bonus = true;
	inventory.displayGrenade = true; bulletsGrenade += 12;
	inventory.displayDaggers = true; bulletsDaggers += 48;
	inventory.displayRevolver = true; bulletsRevolver = 24;
	inventory.displayAutoGun = true;
	inventory.displayGun = true; bulletsHandGun += 48; bulletsAutoHandGun += 48;
	inventory.displayShotgun = true; bulletsShotgun = 24;
		bonus100 = true;
	 bonus = true; whatBonus = "Assault rifle"; 
	}
	// The handgun is shown again even if running dry had hidden it, since Update hides a weapon
	// whose counter is at or below zero.
	if (kills >= 5 && bonus5 == false) {
	inventory.displayGun = true;
	bulletsHandGun += 48;
	inventory.bonus = true;
		bonus5 = true;
	 bonus = true; whatBonus = "HandGun Ammo +48"; 
	}
	if (kills >= 10 && bonus10 == false) {
	inventory.displayDaggers = true;
	inventory.bonus = true;
	inventory.displayGun = true;
	bulletsHandGun += 128;
		bonus10 = true;
		bonus  = true; whatBonus = "Daggers & Ammo";
	}
	
	if (kills >= 15 && bonus15 == false) {
	inventory.displayDaggers = true;
	bulletsDaggers += 12;
	inventory.bonus = true;
		bonus = true; whatBonus = "Daggers ++";
		bonus15 = true;
	}
		
	// The health test governs only the next assignment; the braced block runs regardless. At 20
	// kills with 70 health the label still reads Health ++, while health stays at 70.
	if (kills >= 20 && bonus20 == false)
	{
		if (player.curHealth <= 65)
		player.curHealth = 80;
				{
	 bonus = true; whatBonus = "Health ++";
		bonus20 = true;
		}
	}

	if (kills >= 25 && bonus25 == false) { 
	inventory.displayAutoGun = true;
	inventory.bonus = true;
		bonus = true; whatBonus = "semiAuto";	
		bonus25 = true;
	}
	

	
	if (kills >= 30 && bonus30 == false) { 
	inventory.displayGrenade = true;
	inventory.bonus = true;
		bonus = true; whatBonus = "Grenade";	
		bonus30 = true;
	}

	// Health moves from 50 or less to 75. The 128 handgun rounds and the label are given whatever
	// the health.
	if (kills >= 35 && bonus35 == false)
	{
		if (player.curHealth <= 50)
		player.curHealth = 75;
				{
					inventory.displayGun = true; bulletsHandGun += 128; 
		 bonus = true; whatBonus = "Health ++";	
			bonus35 = true;
		}
	}
	
	
	if (kills >= 40 && bonus40 == false) { 
		inventory.displayGrenade = true; bulletsGrenade += 6;
		 bonus = true; whatBonus = "Grenades ++";	
		bonus40 = true;
	}
	
	
	
	// Assigns 6 shells instead of adding them.
	if (kills >= 45 && bonus45 == false)
	{
	inventory.displayShotgun = true;
		bulletsShotgun = 6;
	inventory.bonus = true;
		 bonus = true; whatBonus = "Shotgun";	
		bonus45 = true;
	}
	
	
	
	// Health at or below 75 is raised to 80. The 24 rounds and the label are given regardless.
	if (kills >= 50 && bonus50 == false)
	{
		if (player.curHealth <= 75)
		player.curHealth = 80;
				{
					inventory.displayGun = true; bulletsHandGun += 24; 
		 bonus = true; whatBonus = "Health ++";	
			bonus50 = true;
		}
	}
	
	if (kills >= 60 && bonus60 == false) { 
	inventory.displayGun = true;	bulletsHandGun += 24;
	inventory.displayRevolver = true;	bulletsRevolver += 12;
	inventory.bonus = true;
		 bonus = true; whatBonus = "Revolver";	
			bonus60 = true;
	}	
	// Health at or below 45 is raised to 65; the ammo is given either way.
	if (kills >= 70 && bonus70 == false) { 
	inventory.displayAutoGun = true;
	inventory.displayGun = true;	bulletsHandGun += 24;
					bulletsAutoHandGun += 24;
		if (player.curHealth <=45)
		player.curHealth = 65;
		 bonus = true; whatBonus = "HandGun Ammo +24";	
			bonus70 = true;
	}	
	if (kills >= 80 && bonus80 == false) { 
	inventory.displayShotgun = true;	bulletsShotgun += 12;
		 bonus = true; whatBonus = "Shotgun Ammo +12";	
		bonus80 = true;
	}	
	if (kills >= 90 && bonus90 == false) { 
	inventory.displayAutoGun = true;
	inventory.displayGun = true;	bulletsHandGun 	+= 48;
					bulletsAutoHandGun += 24;
					if (player.curHealth <=85)
		player.curHealth = 100;
		 bonus = true; whatBonus = "Health ++";	
		bonus90 = true;
	}	
//************************************************
		Vector3 playerAngles = Camera.mainCamera.transform.rotation.eulerAngles;
		playerAngles.y = 0;
		 // Casts from the screen centre up to 500 units. Any collider hit while holding a weapon
		 // other than hand, knife, daggers or grenade turns the crosshair red, and the CrossWait
		 // started from OnGUI clears it 0.3 seconds later.
		 Ray ray	 = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f,0));
		  RaycastHit hit;
		  if (Physics.Raycast(ray, out hit, 500)) 
		  {
		
		  		//if it is an enemy
		   		if (hit.transform && gunType != GunType.daggers && gunType != GunType.hand 
		 && gunType != GunType.grenade && gunType != GunType.knife)
		    	{
		    		//aim the cross red
		      		redCross = true; 
		    	}
		  }
		
		  // Exact string match. An unmatched string leaves gunType as it was.
		  if(inventory.selectedGun == "HAND")		gunType	= GunType.hand;
	      if(inventory.selectedGun == "REVOLVER")	gunType = GunType.revolver;
	      if(inventory.selectedGun == "GUN")		gunType	= GunType.handGun;
	      if(inventory.selectedGun == "KNIFE") 		gunType = GunType.knife;
	      if(inventory.selectedGun == "AUTOGUN") 	gunType = GunType.AutohandGun;
	      if(inventory.selectedGun == "DAGGERS") 	gunType = GunType.daggers;
	      if(inventory.selectedGun == "SHOTGUN") 	gunType = GunType.shotgun;
	      if(inventory.selectedGun == "MACHINEGUN") gunType = GunType.AssaultRifle;
	      if(inventory.selectedGun == "GRENADE") 	gunType = GunType.grenade;
	    // Each branch copies the weapon's counter into bullets and sets the prefab, flash, sound,
	    // HUD texture, lifetime and crosshair a shot will use. When a counter is at or below zero,
	    // the inventory is switched to HAND and the weapon hidden. gunType follows on the next
	    // frame, because the mapping above has already run.
	    if (gunType == GunType.hand) 
		{ 
			// Hand and knife start with 999000 and OnGUI never decrements them.
			gunfireFlash	=	emptyFlash;	bullets = bulletsHand;		whatBullet = sfairaHands; 		autoFire	=	 false;
			nameButton		= 	string.Empty;						curAC	=	 acHand; gunsTex	=	 handTex;
			bulletSpeed 	= 	100f;		bulletTimelife = 0.3f;	cross = crossHand;
		}
		else if (gunType == GunType.knife)  
		{ 
			// The knife branch leaves gunfireFlash unchanged; hand and knife shots in OnGUI spawn
			// no flash.
			bullets = bulletsKnife;		inventory.displayKnife = true;				autoFire	=	 false;
			whatBullet = sfairaKnife;	nameButton =	 string.Empty;											
			curAC = acKnife;	gunsTex	=	 knifeTex; bulletSpeed 	= 	100;
			bulletTimelife = 0.3f;	cross = crossKnife;
		}
		else if (gunType == GunType.shotgun)  
		{ 																
			bullets = bulletsShotgun;	gunfireFlash	=	shotgunFlash; 	autoFire	=	 false;
			whatBullet = sfairaShotgun;	nameButton = string.Empty;						
			curAC = acShotGun;	gunsTex = shotgunTex; bulletSpeed = 250;
			// bulletTimelife is the delay OnGUI passes to Destroy for each projectile, so shotgun
			// pellets last 5 seconds.
			bulletTimelife = 5;	cross = crossShotgun;
			if (bulletsShotgun <= 0) {	inventory.selectedGun = "HAND"; inventory.displayShotgun = false; }
		}
		else if (gunType == GunType.handGun)  
		{ 
			bullets = bulletsHandGun;	gunfireFlash	=	gunFlash; 
			if (bulletsHandGun <= 0) {	inventory.selectedGun = "HAND"; inventory.displayGun = false; }
															autoFire	=	 false;
			whatBullet = sfaira;		nameButton = 	string.Empty;		curAC = acHandGun;
			gunsTex	=	 handgunTex;	 bulletSpeed	=	200;	bulletTimelife	=	10;	cross = crossGun;

		}
		else if (gunType == GunType.AutohandGun)  
		{ 
			bullets = bulletsAutoHandGun;	gunfireFlash	=	autoFireFlash;
			if (bulletsAutoHandGun <= 0) {	inventory.selectedGun = "HAND"; inventory.displayAutoGun = false; }
																autoFire	=	 true;
			whatBullet = sfaira;			nameButton = 	string.Empty;
			curAC = acAutohandGun;	gunsTex = autohandgunTex;		bulletSpeed = 	200;	bulletTimelife = 15;
			cross = crossGun;
		}
		else if (gunType == GunType.revolver)
		{
			bullets = bulletsRevolver;		gunfireFlash	=	 revolverFlash; 		
			if (bulletsRevolver <= 0) {	inventory.selectedGun = "HAND"; inventory.displayRevolver = false; }
														autoFire	=	 false;
			whatBullet = sfairaRevolver;				nameButton	=	 string.Empty;
			gunsTex = revolverTex;				curAC = acRevolver;
			bulletSpeed = 300;							bulletTimelife = 15;
			cross = crossRevolver;
		}
		else if (gunType == GunType.daggers) 
		{ 
			bullets = bulletsDaggers;	gunfireFlash	=	emptyFlash; bulletStyle.alignment = TextAnchor.MiddleRight;	
			if (bulletsDaggers <= 0) 	{	inventory.selectedGun = "HAND"; inventory.displayDaggers = false; }
										autoFire	=	 false;
										whatBullet = stileto;
										nameButton = string.Empty;
										curAC = acDaggers;		gunsTex = daggersTex;
										bulletSpeed = 5f;		bulletTimelife = 2;	cross = crossDaggers;
		}
		else if (gunType == GunType.grenade)  
		{ 
			// cross is left as the previous weapon's, but OnGUI draws crossGrenade lower on the
			// screen for this weapon instead.
			bullets = bulletsGrenade;		gunfireFlash	=	emptyFlash;
			if (bulletsGrenade <= 0) 	{		inventory.selectedGun = "HAND"; inventory.displayGrenade = false;	}
																autoFire	=	 false;
																whatBullet = xeirombobida;
																nameButton = string.Empty;
																curAC = acGrenade;		gunsTex = grenadeTex;
																bulletSpeed	= 50;		bulletTimelife = 10;
		}
		else if (gunType == GunType.AssaultRifle)    
		{ 											gunfireFlash	=	 autoFireFlash;
			bullets = bulletsAssaultRifle;			if (bulletsAssaultRifle <= 0) {	inventory.selectedGun = "HAND"; 
															inventory.displayAssaultRifle = false; } 
			autoFire			=	 true;
			whatBullet			=	 sfaira;				nameButton = string.Empty;
			curAC				=	 acAssaultRifle;	gunsTex = assaultRifleTex;				bulletSpeed = 350;
			bulletTimelife		=	 10;				cross		=	 crossAssaultRifle;
		}

	}
	
	/// <summary>
	/// Runs for every GUI event, so labels, buttons and the coroutines started here may run several
	/// times per frame.
	/// </summary>
	void OnGUI()
	{	
		// beta, 30 percent of screen height, is the side of the radar square, and x puts the
		// square against the right edge. Font sizes track screen height; for example, 5 percent of
		// a 1080-pixel screen is 54 pixels.
		float beta = ((Screen.height) * 0.3f);//the survival button widht m height t
		float x=  Screen.width - (beta * 0.98f),			y= 0.0f;		
		textStyle.fontSize	=	 Mathf.RoundToInt(Screen.height * 0.05f);	style.fontSize	=	 Mathf.RoundToInt(Screen.height * 0.05f);
		bulletStyle.fontSize	=	 Mathf.RoundToInt(Screen.height * 0.05f);
									anamoni.fontSize	=	 Mathf.RoundToInt(Screen.height *	 0.08f);
		anamoni_1.fontSize	=	 Mathf.RoundToInt(Screen.height	*	 0.15f);	anamoni2.fontSize	=	 Mathf.RoundToInt(Screen.height	*	 0.07f);
		anamoni3.fontSize	=	 Mathf.RoundToInt(Screen.height	*	 0.08f);	anamoni4.fontSize	=	 Mathf.RoundToInt(Screen.height *	 0.06f);
		ending.fontSize		=	 Mathf.RoundToInt(Screen.height * 0.07f);
		
		// Dividing by ten gives the metres shown. A nearest enemy at 2480 units shows as 248m, and
		// the label appears only for values from 0 to 300.
		int minEnemyDistInt = Mathf.RoundToInt(minEnemyDist / 10);
		
		// Each pop-up starts a PopUp coroutine on every GUI call while it shows. The first to
		// finish clears head, bonus, popUp and autosave together, so one timer can end several
		// messages.
		if(head == true) {
		GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.6f, Screen.height * 0.2f, Screen.height * 0.2f), "Headshot..!", anamoni);
				StartCoroutine(PopUp(2));
		}
		if (autosave == true) {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.6f, Screen.height * 0.2f, Screen.height * 0.2f), "Auto Saved..!", anamoni);
			StartCoroutine(PopUp(2));
		}
		if(bonus == true) {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.3f, Screen.height * 0.2f, Screen.height * 0.2f), whatBonus, anamoni2);
			StartCoroutine(PopUp(3.2f));
		}
		// popUp is set by Spawn just before it places monsters and sets waves, so this label can
		// appear only in that gap.
		if (lastWave == false && bossWave == false && waves == false && popUp == true) {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), "Wave : " + waveSpawn, anamoni2);
			StartCoroutine(PopUp(5.5f));
		}
		if (lastWave == true && waves == false &&  popUp == true)  {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.3f, Screen.height * 0.2f, Screen.height * 0.2f), "Final Wave!", anamoni2);
			StartCoroutine(PopUp(3.5f));
		}
		// Shown at the start of wave 20 while waves is still clear.
		if (waveSpawn == 20 && waves == false && popUp == true) {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.3f, Screen.height * 0.2f, Screen.height * 0.2f),"Beware something huge is coming!!!", ending);
			StartCoroutine(PopUp(5.5f));
		}		
	
		// bonus75timesLaunch is cleared only after PopUp's second wait, so with 9 this banner
		// stays up for about 18 seconds.
		if (bonus75timesLaunch == true) {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.3f, Screen.height * 0.2f, Screen.height * 0.2f),"Super bonus ... Assault rifle!!", anamoni);
			StartCoroutine(PopUp(9));
		}		
	
		// PopUp2 clears lookAround after 7 seconds; the hint shows only in the first wave.
		if (lookAround == true && waveSpawn <= 1) {
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f), Screen.height * 0.3f, Screen.height * 0.2f, Screen.height * 0.2f),"LOOK AROUND YOU!", anamoni);
			StartCoroutine(PopUp2(7));
		}

		// Styles 0, 1 and 2 are the radar's clear, contact and danger images. Danger is drawn only
		// on even seconds, via alert.
		if (map == true) {
			if (radarOk == true)
				GUI.Label(new Rect(x, y, beta, beta), string.Empty, guiSkin.customStyles[0]);		
			if (radarContact == true)
				GUI.Label(new Rect(x, y, beta, beta), string.Empty, guiSkin.customStyles[1]);
			if (radarDanger == true && alert == true)	
				GUI.Label(new Rect(x, y, beta, beta), string.Empty, guiSkin.customStyles[2]);
		}
		
     // The crosshair and fire buttons appear only while the weapon list is closed and shooting is
     // allowed.
     if(inventory.displayGuns == false && cantShoot == false) 
     {
     	if (inventory.displayGuns == false) {
       if (gunType != GunType.grenade)
       GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.094f) ,
	        	0.4f * Screen.height,0.2f * Screen.height,   0.2f * Screen.height), cross);		//pinakas stoxo
		if (redCross == true) {
		GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.094f) ,
	        	0.4f * Screen.height,0.2f * Screen.height,   0.2f * Screen.height), crossRed); StartCoroutine(CrossWait()); }
		
       if (gunType == GunType.grenade)
       GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.0925f) , 0.7f * Screen.height,
	        	 0.2f * Screen.height,   0.3f * Screen.height), crossGrenade);		//pinakas grenade
        }
       // Swaps the background of style 6, so the blinking set up in FixedUpdate shows on the idle
       // fire button.
       if (fireButtonLooks == false)
              guiSkin.customStyles[6].normal.background = blackButton;
       if (fireButtonLooks == true)
              guiSkin.customStyles[6].normal.background = redButton;
        
  		// Draws the fire-button image with the style fireButton selects, 6 or 7, under the
  		// transparent button below.
  		if (deikse == true) {
        GUI.Label(new Rect(Screen.width - (0.25f*Screen.height), 0.75f*Screen.height, 
        0.25f*Screen.height,0.25f*Screen.height), string.Empty, guiSkin.customStyles[fireButton]);					//pinakas fireButton
 		 // Click weapons fire once per press. The matching counter drops by one, ShootDelay blocks
 		 // the next shot for 0.8 seconds, and a projectile is spawned at the camera. bullets was
 		 // copied in Update before this decrement, so with one round left the shot still spawns,
 		 // and Update then switches to HAND.
 		 if (autoFire == false)
	    if (GUI.Button(new Rect(Screen.width - (0.25f*Screen.height), 0.75f*Screen.height,
	        	0.25f*Screen.height,0.25f*Screen.height), nameButton , style)) {
	        	instructFirebutton = true; 
	        	inventory.displayGuns = false;
      		if (dontFire == false) {
      			if (gunType == GunType.handGun ) bulletsHandGun--; 
      			if (gunType == GunType.daggers) bulletsDaggers--;
				if (gunType == GunType.grenade ) bulletsGrenade--; 
      			if (gunType == GunType.revolver) bulletsRevolver--;
      			if (gunType == GunType.shotgun) bulletsShotgun -= 1;
       			StartCoroutine(ShootDelay(0.8f));
      Vector3 position = Camera.mainCamera.transform.position; Quaternion rotation = Camera.mainCamera.transform.rotation;
      // The projectile gets the weapon's clip and is destroyed after bulletTimelife seconds; the
      // flash is destroyed after 0.1 seconds.
      if ( bullets >= 1 && gunType != GunType.hand && gunType != GunType.knife) {
      								GameObject newSfaira = Instantiate(whatBullet, position, rotation) as GameObject;
      								newSfaira.transform.Translate(0.0f, 0.0f, 0.0f); //sfaira fireflash instantiate
      								GameObject newGunfireFlash	=	Instantiate(gunfireFlash, position, rotation) as GameObject;
      								newGunfireFlash.transform.Translate(0.0f, 0.0f, 0.0f);	AudioSource aud = newSfaira.GetComponent<AudioSource>();
      								
      								
      								//sfaira destroy
      								aud.clip = curAC;		Destroy(newSfaira, bulletTimelife);		Destroy(newGunfireFlash, 0.1f);
      								
      							}
       // Hand and knife cost no ammo and spawn only the projectile, with the weapon's clip.
       if (gunType == GunType.hand ||	gunType == GunType.knife  ) {
      								GameObject newSfaira = Instantiate(whatBullet, position, rotation) as GameObject; 		
      								newSfaira.transform.Translate(0.0f, 0.0f, 0.0f);	
      								
      								AudioSource aud = newSfaira.GetComponent<AudioSource>();
      								aud.clip = curAC;		Destroy(newSfaira, bulletTimelife);	
      							}
      		}
	    
      }
	    
        // RepeatButton is true on each GUI call while held, so ShootDelay sets the rate. 0.08
        // seconds gives the assault rifle about 12 shots a second, and 0.45 gives the semi-auto
        // about 2.
        if (autoFire == true)
	    if (GUI.RepeatButton(new Rect(Screen.width -
	        	(0.25f*Screen.height),
	        	0.75f*Screen.height,
	        	0.25f*Screen.height,0.25f*Screen.height), nameButton, style)) {
	        	if (instructFirebutton == false) instructFirebutton = true;
	        	inventory.displayGuns = false;
	        	if (dontFire == false)	{
	        		//total fire if
      			if (gunType == GunType.AssaultRifle) {	StartCoroutine(ShootDelay(0.08f));
      					Vector3 position = Camera.mainCamera.transform.position; Quaternion rotation = Camera.mainCamera.transform.rotation;
      				bulletsAssaultRifle--;
      				if (bullets >=1 ) {
      									GameObject newSfaira = Instantiate(whatBullet, position, rotation) as GameObject;
      									newSfaira.transform.Translate(0.0f, 0.0f, 0.0f); //sfaira fireflash instantiate
	         							GameObject newGunfireFlash	=	Instantiate(gunfireFlash, position, rotation) as GameObject;
	         							// The flash is moved 2.4 units down along its own axes, so
	         							// it sits below the camera.
	         							newGunfireFlash.transform.Translate(0.0f, -2.4f, 0.0f 	); AudioSource aud = newSfaira.GetComponent<AudioSource>();
	      								
	      								
	      								//sfaira destroy
	      								aud.clip = curAC;		Destroy(newSfaira, bulletTimelife);		Destroy(newGunfireFlash, 0.1f);	}
	      								}
	      			if (gunType == GunType.AutohandGun) { StartCoroutine(ShootDelay(0.45f));
      				Vector3 position = Camera.mainCamera.transform.position; Quaternion rotation = Camera.mainCamera.transform.rotation;
      				bulletsAutoHandGun--;
      				if (bullets >= 1) {
      									GameObject newSfaira = Instantiate(whatBullet, position, rotation) as GameObject;
      									newSfaira.transform.Translate(0.0f, 0.0f, 0.0f); //sfaira fireflash instantiate
      									GameObject newGunfireFlash	=	Instantiate(gunfireFlash, 
      									position, rotation) as GameObject;
	         							newGunfireFlash.transform.Translate(0.0f, -2.4f, 0.0f); AudioSource aud = newSfaira.GetComponent<AudioSource>();
	      								
	      								
	      								//sfaira destroy
	      								aud.clip = curAC;		Destroy(newSfaira, bulletTimelife);		Destroy(newGunfireFlash, 0.1f);
		      				}
	      			}
	      		}
        	}
        }
     }
      	    
if (endeikseis == true) {
	// Hints shown for a new game in the first three launches, each hidden once the player has used
	// the inventory or the fire button.
	if (PlayerPrefs.GetInt("runTimes") <= 3 && PlayerPrefs.GetString("LOAD") == "OFF" ) {
		if (instructInventory == false && show == false) {
		GUI.Label(new Rect(Screen.width * 0.25f, 0.75f * Screen.height, 0.25f * Screen.height, 0.25f * Screen.height), 
		"<<Tap to select" + " weapon" + "]", anamoni4);
		}
		
		if (instructFirebutton == false && show == false) {
		GUI.Label(new Rect(Screen.width * 0.63f, 0.75f * Screen.height, 0.25f * Screen.height, 0.25f * Screen.height), 
		"[Tap to fire" + ">>", anamoni4);
		}
	}
	
	     // The kill counter is drawn under the skull, near the top-right corner.
	     GUI.Label (new Rect (Screen.width - (0.42f * Screen.height), 0.0f, (0.15f * Screen.height), (0.15f * Screen.height)), skull);
	     GUI.Label(new Rect (Screen.width - (0.4f * Screen.height), 0.13f * Screen.height, (0.1f * Screen.height), (0.1f * Screen.height)), kills.ToString(), textStyle);
	
	    if (minEnemyDistInt <= 300 && minEnemyDistInt >= 0)
	     GUI.Label(new Rect (Screen.width - (0.21f * Screen.height), 0.28f * Screen.height, (0.15f * Screen.height), (0.15f * Screen.height)), minEnemyDistInt.ToString() + "m", textStyle);

		GUI.Label (new Rect (0.2f * Screen.height, 0.0f, (0.15f * Screen.height), (0.15f * Screen.height)), 
		 gunsTex);
	
	// The count is hidden for hand and knife, whose stock is not consumed.
	if (gunType != GunType.hand && gunType != GunType.knife) {
	    GUI.Label(new Rect (0.26f * Screen.height, 0.05f * Screen.height, (0.15f * Screen.height), (0.1f * Screen.height)), bullets.ToString(), bulletStyle);
	}
		// The pause button exists only while waves is set, that is, after the current wave has
		// spawned.
		if (waves == true) {
			 if (GUI.Button(new Rect(0.01f * Screen.height, 0.01f * Screen.height,
		         (0.15f * Screen.height), (0.15f * Screen.height)), texturePause, textStyle))
		         	{
			       // Freezes enemies by disabling their AudioSource and their Enemy script, or
			       // their EnemyBoss script when Enemy is absent.
			       GameObject[] zombies = GameObject.FindGameObjectsWithTag("enemy");
					foreach(GameObject zombie in zombies) 
				{	
    						 AudioSource enemyAudio = zombie.GetComponent<AudioSource>();
    						 enemyAudio.enabled = false;
    							Behaviour enemyScript = zombie.GetComponent<Enemy>();
    							if (enemyScript == null) enemyScript = zombie.GetComponent<EnemyBoss>();
    							enemyScript.enabled = false;
    					}
    			// Each playing sound's position is kept in times, and on Continue it resumes from
    			// there.
    			foreach(GameObject hx in hxoi) {
    				// Sounds that are not playing are disabled, which lets Continue tell them
    				// apart from the sounds it must resume.
    				if (!hx.audio.isPlaying) {
    				Debug.Log(hx);
    				audioSource = hx.GetComponent<AudioSource>();
    				audioSource.enabled = false;
    							}
    	if (hx.audio.isPlaying) {
    					times[hx] = hx.audio.time;
    				hx.audio.Stop();
    				}
    				pauseSound.audio.Play();
    				if (musicBackground.audio.isPlaying == true) {	
						musicBackground.audio.Stop(); 	}
    			}
    							pause = true; 
    		}
    		// While paused, the HUD and inventory are hidden and dontSpawn is cleared, so everySec
    		// cannot advance the wave even if no enemy is left.
    		if (pause == true) {
    			cantShoot = true; map = false; endeikseis = false; dontSpawn = false; inventory.enabled = false;
    		}
		}
}
	     
			// Pause menu, drawn on every GUI call until Continue clears pause.
			if (pause == true) {
				GUI.Box(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.01f, Screen.height *0.2f, Screen.height * 0.2f), "Pause", anamoni_1);
				
				GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.height * 0.2f, Screen.height *0.2f ), "Volume", anamoni);
				
				if (GUI.Button(new Rect(Screen.width *0.5f + Screen.height * 0.2f , Screen.height * 0.2f, Screen.height * 0.2f, Screen.height * 0.2f ), "Off", anamoni))
				{
					// Volume only toggles between 1 and 0. The choice is saved as VOLUME and
					// applied by Update.
					if (myVolume == 1.0f) {
					myVolume = 0.0f;
					PlayerPrefs.SetFloat("VOLUME", myVolume);}
				}
				
				if (GUI.Button(new Rect(Screen.width *0.5f - Screen.height * 0.2f, Screen.height * 0.2f, Screen.height * 0.2f, Screen.height *0.2f ), "On", anamoni))	
				{
					if (myVolume == 0.0f) {
					myVolume = 1.0f;
					PlayerPrefs.SetFloat("VOLUME", myVolume);}
				}
					
				if (myVolume == 0.0f) {	GUI.Box(new Rect(Screen.width *0.5f + Screen.height * 0.35f, Screen.height *0.18f, 
				Screen.height * 0.15f, Screen.height *0.15f ),okTick,	anamoni); }
				if (myVolume == 1.0f) {	GUI.Box(new Rect(Screen.width *0.5f - Screen.height * 0.07f, Screen.height *0.18f, Screen.height * 0.15f, Screen.height *0.15f ),
				okTick,	anamoni); }
				
				// Only sounds whose source stayed enabled are resumed. Those are the ones that
				// were playing at pause and so have an entry in times. Sources disabled at pause
				// are re-enabled without playing. Continue also sets dontSpawn again, so wave
				// advance resumes.
				if (GUI.Button(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.4f, Screen.height *0.2f, Screen.height * 0.2f), "Continue", anamoni))
    			 { 			
					cantShoot = false;	map = true;	endeikseis = true;	dontSpawn = true;	inventory.enabled = true;
    				foreach(GameObject hx in hxoi) {
    					audioSource = hx.GetComponent<AudioSource>();
    					if (!hx.audio.isPlaying && audioSource.enabled) {
    						hx.audio.Play();
    				hx.audio.time = times[hx];
    					}
    				if (audioSource.enabled == false) {
    				audioSource.enabled = true;}
    					
    				}
    				
    				GameObject[] zombies = GameObject.FindGameObjectsWithTag("enemy");
					foreach(GameObject zombie in zombies) 
				{	
    						 AudioSource enemyAudio = zombie.GetComponent<AudioSource>();
    						 enemyAudio.enabled = true;
    							Behaviour enemyScript = zombie.GetComponent<Enemy>();
    							if (enemyScript == null) enemyScript = zombie.GetComponent<EnemyBoss>();
    							enemyScript.enabled = true;
    					}
					pauseSound.audio.Stop();
					if (musicBackground.audio.isPlaying == false)
					musicBackground.audio.Play();
					pause = false;
				}
				
				// Restart clears the saved best stats and the load flag, then returns to the menu.
				if (GUI.Button(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.6f, Screen.height *0.2f, Screen.height * 0.2f), "Restart", anamoni))  {
					PlayerPrefs.SetInt("BESTKILLS", 0); 	PlayerPrefs.SetFloat("BESTEUSTOXIA", 0); 	PlayerPrefs.SetInt("BESTHEADSHOTS", 0);
					PlayerPrefs.SetInt("BESTWAVES", 0);		PlayerPrefs.SetFloat("WAVESTIME", 0);		PlayerPrefs.SetString("LOAD", "OFF");
					PlayerPrefs.SetInt("LOADBUTTON", 0);
			Application.LoadLevel("Menu");
				}
				
				
				// For example, 30 and 40 give 75. Recomputed on each GUI call while paused, so
				// Save & Leave stores the current value.
				if (sfairesRixtikan >=1)	{
				 player.posostoEustoxias = ((eustoxia/sfairesRixtikan)	 * 100);
				if (player.posostoEustoxias > 100)	player.posostoEustoxias = 100;
				}
				if (sfairesRixtikan	==	 0)	player.posostoEustoxias = 0;
				
				
				// Offered only from wave 2, after at least one autosave.
				if (waveSpawn >= 2 &&
					GUI.Button(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.8f, Screen.height *0.2f, Screen.height * 0.2f), "Save & Leave", anamoni))
		    			   	{ 
		    					// Best stats are overwritten only when the current wave reaches or
		    					// passes the stored best wave. LOAD ON lets the menu resume from
		    					// the autosave.
		    					if (waveSpawn >= PlayerPrefs.GetInt("BESTWAVES")) {
		    					PlayerPrefs.SetInt("BESTKILLS", kills); 	PlayerPrefs.SetFloat("BESTEUSTOXIA", player.posostoEustoxias); PlayerPrefs.SetInt("BESTHEADSHOTS", player.headShots);
								PlayerPrefs.SetInt("BESTWAVES", waveSpawn);		PlayerPrefs.SetFloat("WAVESTIME", actionXronos);}
		    					PlayerPrefs.SetString("LOAD", "ON");
		    					PlayerPrefs.SetInt("LOADBUTTON", 1);
		    						Application.LoadLevel("Menu");}
			}
		// OnGUI runs several times per frame. timesAdd makes sure TheEnd is started, and
		// theEndTimes incremented, only once.
		if (theEnd == true) {
			if (!timesAdd) StartCoroutine(TheEnd());
			timesAdd = true;
			// Reapplied on every GUI call, so the HUD and inventory stay off behind the end
			// screen.
			cantShoot = true; map = false; endeikseis = false; dontSpawn = false; inventory.enabled = false;
			if (!theEndSound.audio.isPlaying)
			theEndSound.audio.Play();
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.01f, 
			Screen.height *0.2f, Screen.height * 0.2f), "Congratulations!", anamoni_1);
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.2f, 
			Screen.height *0.2f, Screen.height * 0.2f), "Mission Complete.", anamoni2);
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.4f, 
			Screen.height *0.2f, Screen.height * 0.2f), "You've done a very good job.", anamoni2);
			GUI.Label(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.6f, 
			Screen.height *0.2f, Screen.height * 0.2f), "Next mission unlocked", anamoni2);
			
			if (GUI.Button(new Rect(Screen.width *0.5f - (Screen.height * 0.1f), Screen.height *0.8f, Screen.height *0.2f, Screen.height * 0.2f), "Continue", anamoni))
				{
				// theEndTimes was already raised by TheEnd 0.1 seconds after this screen first
				// appeared.
				PlayerPrefs.SetInt("theEndTimes", theEndTimes);
				// Worked out here as the pause menu does, since no pause may have come since the last hit.
				player.posostoEustoxias = sfairesRixtikan >= 1 ? Mathf.Min(eustoxia / sfairesRixtikan * 100, 100) : 0;
		    					// This run is stored under the theEnd keys, the ordinary best keys
		    					// are cleared, TIMEMODE is unlocked, and LOAD OFF makes the next
		    					// session start fresh.
		    					PlayerPrefs.SetInt("theEndBESTKILLS", kills); 	PlayerPrefs.SetFloat("theEndBESTEUSTOXIA", player.posostoEustoxias); 
		    					PlayerPrefs.SetInt("theEndBESTHEADSHOTS", player.headShots);
								PlayerPrefs.SetInt("theEndBESTWAVES", waveSpawn);		PlayerPrefs.SetFloat("theEndWAVESTIME", actionXronos);
				
    					PlayerPrefs.SetInt("BESTKILLS", 0); 	PlayerPrefs.SetFloat("BESTEUSTOXIA", 0); 	PlayerPrefs.SetInt("BESTHEADSHOTS", 0);
						PlayerPrefs.SetInt("BESTWAVES", 0);		PlayerPrefs.SetFloat("WAVESTIME", 0); 
						PlayerPrefs.SetInt("LOADBUTTON", 0);	PlayerPrefs.SetString("TIMEMODE", "UNLOCKED");
						PlayerPrefs.SetString("LOAD", "OFF");		Application.LoadLevel("Menu");}
		}
	}
	
	 /// <summary>
	 /// Raises the finished-games count once and stores it. It is started only while timesAdd is
	 /// still clear, and the test after the wait confirms timesAdd has been set by then.
	 /// </summary>
	 IEnumerator TheEnd() {
		yield return new WaitForSeconds(0.1f);
		if (timesAdd == true) {
		theEndTimes++;
		PlayerPrefs.SetInt("theEndTimes", theEndTimes);
		}
	}
	
	/// <summary>
	/// Places the monster at a random point on the ground plane. The three tests are independent,
	/// so one call can place more than one monster: while lastWave is set and kills are at most 116
	/// with no pause or boss wave, one lands within 200 units and another within 550. The boss
	/// spawns 25 units up, within 1900.
	/// </summary>
	void addZombie(GameObject path, GameObject monster) {
		if (kills <= 116 && !pause && !bossWave) {
		  Vector3 newPos1 = new Vector3(Random.Range(-200.0f, 200.0f), 0, Random.Range(-200.0f, 200.0f));
	      newMonster = Instantiate(monster,newPos1, Quaternion.identity) as GameObject;
		}
		if (lastWave) {
			  Vector3 newPos1 = new Vector3(Random.Range(-550.0f, 550.0f), 0.0f, Random.Range(-550.0f, 550.0f));
		      newMonster = Instantiate(monster,newPos1, Quaternion.identity) as GameObject;
		}
		if (bossWave && !pause) {
		  Vector3 newPos1 = new Vector3(Random.Range(-1900.0f, 1900f), 25.0f, Random.Range(-1900.0f, 1900f));
	      newMonster = Instantiate(monster,newPos1, Quaternion.identity) as GameObject;
		}
	}
	
	 IEnumerator Spawn() {		
		// A first wave waits 13 and then 5 more seconds, 18 in all, which falls after Koumbia
		// activates the player at 12.5 seconds. Later waves wait 5.
		if (waveSpawn <= 1) {
			yield return new WaitForSeconds(13f);
		}
		if (waveSpawn >= 1) {
			yield return new WaitForSeconds(5f);   
		}			popUp = true;
		// The normal table gives 1 monster for wave 1, 3 for waves 2 to 5, 6 for waves 6 to 10 and
		// 7 for waves 11 to 18. Waves above 18 add nothing here. Each block ends by setting waves
		// and dontSpawn.
		if (waves == false) {
			
			if (waveSpawn <= 1) {	
			for (int i=0;i<1;i++) {
			addZombie(pathPref0, monsterPref1);
			}		
			waves = true;		dontSpawn = true;	lookAround = true;						//1
		}
			if (waveSpawn >= 2 && waveSpawn <= 5) {			
			for (int i=0;i<1;i++) {
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(0.5f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(0.9f);
			 addZombie(pathPref0, monsterPref1);
			}		lookAround = true;
			waves = true;		dontSpawn = true;											//2-5
		}
		
			if (waveSpawn >= 6 && waveSpawn <= 10) {
			for (int i=0;i<1;i++) {
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(0.5f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(0.7f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(0.9f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(1.1f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(1.3f);
			 addZombie(pathPref0, monsterPref2);
			}		
			waves = true;		dontSpawn = true;	lookAround = true;						//6-10
		}
		
			if (waveSpawn >= 11 && waveSpawn <= 18) {
			for (int i=0;i<1;i++) {
			addZombie(pathPref0, monsterPref2);
			 yield return new WaitForSeconds(0.5f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(0.7f);
			 addZombie(pathPref0, monsterPref2);
			 yield return new WaitForSeconds(0.9f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(1.1f);
			 addZombie(pathPref0, monsterPref2);
			 yield return new WaitForSeconds(1.3f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(1.3f);
			 addZombie(pathPref0, monsterPref2);
			}		
			waves = true;		dontSpawn = true;
			lookAround = true;
		}		
		}
		//for lastWave
		if (lastWave == true) {
			for (int i=0;i<5;i++) {
			addZombie(pathPref0, monsterPref2);
			 yield return new WaitForSeconds(0.5f);
			 addZombie(pathPref0, monsterPref1);
			 yield return new WaitForSeconds(1.6f);
			 addZombie(pathPref0, monsterPref2);
			 yield return new WaitForSeconds(2.5f);
			lastWave = false; dontSpawn = true;
			}
		}
		//for bossWave
		if (bossWave) {
		if (!spawnSeirina.audio.isPlaying)
		spawnSeirina.audio.Play();
			for (int i=0;i<1;i++) {
			addZombie(pathPref0, bossPref);
			bossWave = false; dontSpawn = true;
			}
		}
		yield return new WaitForSeconds(1f);
	
	}
	
	/// <summary>
	/// Every half second, counts enemies by tag. When none are left and the current wave has
	/// finished spawning, it advances the wave, saves, and starts Spawn for it. dontSpawn stays
	/// clear during Spawn's opening wait, which stops the same empty field from advancing the wave
	/// again. For example, clearing wave 3 gives wave 4, an autosave, and 3 monsters after 5
	/// seconds.
	/// </summary>
	IEnumerator everySec() {		
		while (true) {			
		yield return new WaitForSeconds(0.5f);
		GameObject[] zombies = GameObject.FindGameObjectsWithTag("enemy"); 
    	liveZombies = (zombies.Length);
    	if (liveZombies < 1 && dontSpawn == true) {
    		waveSpawn++;
    		waves = false;
    		dontSpawn = false;
    		if (waveSpawn >= 2) {
			Save();
			}
    		StartCoroutine(Spawn());
    		
    	}
    	
	    }
	}
	
	
	/// <summary>
	/// Writes the session to PlayerPrefs each time everySec advances the wave. Setting autosave
	/// shows the Auto Saved pop-up, and LOADBUTTON 1 marks a save as available.
	/// </summary>
	public void Save() {
		PlayerPrefs.SetInt("liveZombies", liveZombies);
		PlayerPrefs.SetInt("waveSpawn", waveSpawn);
		PlayerPrefs.SetInt("kills", kills);
		PlayerPrefs.SetFloat("curHealth", player.curHealth);
				
	    PlayerPrefs.SetInt("bulletsHandGun",		bulletsHandGun);	    PlayerPrefs.SetInt("bulletsAssaultRifle",		bulletsAssaultRifle);
	    PlayerPrefs.SetInt("bulletsAutoHandGun",		bulletsAutoHandGun);	    PlayerPrefs.SetInt("bulletsDaggers",		bulletsDaggers);
	    PlayerPrefs.SetInt("bulletsGrenade",		bulletsGrenade);	    PlayerPrefs.SetInt("bulletsRevolver",		bulletsRevolver);
	    PlayerPrefs.SetInt("bulletsShotgun",		bulletsShotgun);	    PlayerPrefs.SetInt("bulletsHand",		bulletsHand); 
	    PlayerPrefs.SetInt("bulletsKnife",		bulletsKnife);
	    
	    PlayerPrefs.SetString("selectedGun", inventory.selectedGun);   
	    
	    PlayerPrefsX.SetBool("displayDaggers", inventory.displayDaggers);
	    PlayerPrefsX.SetBool("displayAssaultRifle", inventory.displayAssaultRifle);
	    PlayerPrefsX.SetBool("displayAutoGun", inventory.displayAutoGun);
	    PlayerPrefsX.SetBool("displayGrenade", inventory.displayGrenade);
	    PlayerPrefsX.SetBool("displayRevolver", inventory.displayRevolver);
	    PlayerPrefsX.SetBool("displayShotgun", inventory.displayShotgun);
	    
	    PlayerPrefs.SetFloat("sfairesRixtikan", sfairesRixtikan);
	    PlayerPrefs.SetFloat("eustoxia", eustoxia);
	    PlayerPrefs.SetFloat("actionXronosSaved", actionXronos);	    
	    PlayerPrefs.SetInt("headShots", player.headShots);
	    PlayerPrefs.SetFloat("posostoEustoxias", player.posostoEustoxias);
	    PlayerPrefsX.SetBool("lastWave", lastWave);
	    PlayerPrefsX.SetBool("bossWave", bossWave);
	    PlayerPrefsX.SetBool("bonus5", bonus5);		    PlayerPrefsX.SetBool("bonus10", bonus10);		    PlayerPrefsX.SetBool("bonus15", bonus15);
	    PlayerPrefsX.SetBool("bonus20", bonus20);		    PlayerPrefsX.SetBool("bonus25", bonus25);		    PlayerPrefsX.SetBool("bonus30", bonus30);
	    PlayerPrefsX.SetBool("bonus35", bonus35);		    PlayerPrefsX.SetBool("bonus40", bonus40);		    PlayerPrefsX.SetBool("bonus45", bonus45);
	    PlayerPrefsX.SetBool("bonus50", bonus50);
	    PlayerPrefsX.SetBool("bonus60", bonus60);		    PlayerPrefsX.SetBool("bonus70", bonus70);		    PlayerPrefsX.SetBool("bonus80", bonus80);
	    PlayerPrefsX.SetBool("bonus90", bonus90);		    PlayerPrefsX.SetBool("bonus100", bonus100);		    PlayerPrefsX.SetBool("bonusLIFE", bonusLIFE);
	    PlayerPrefsX.SetBool("bonus117", bonus117);		    PlayerPrefsX.SetBool("bonus118", bonus118);
	    // Stored as false whatever their current values, so a load spawns the saved wave again.
	    PlayerPrefsX.SetBool("dontSpawn", false);
	    PlayerPrefsX.SetBool("waves", false);
	    PlayerPrefsX.SetBool("bossWave", bossWave);
	    PlayerPrefs.SetInt("actionTimesLoaded", actionTimes);
	    autosave = true;
	    PlayerPrefs.SetInt("LOADBUTTON", 1);
	}
	
	 /// <summary>
	 /// Clears the red crosshair 0.3 seconds after OnGUI draws it.
	 /// </summary>
	 IEnumerator CrossWait() {
		yield return new WaitForSeconds(.3f);
		redCross = false;
	}
	
	/// <summary>
	/// Each second, finds the smallest distance of any enemy from the world origin and picks a
	/// radar state. At 300 or less it shows contact, at 301 or more it shows clear, and at 95 or
	/// less, when not paused, it shows danger and plays the alarm. The last test runs after the
	/// first, so an enemy at 80 ends in danger, while one at 200 stays in contact with the alarm
	/// stopped.
	/// </summary>
	IEnumerator Radar() {	    
		while (true) {
		yield return new WaitForSeconds(1f);
		GameObject[] zombies = GameObject.FindGameObjectsWithTag("enemy");		minEnemyDist = float.MaxValue;
		foreach(GameObject zombie in zombies) 
		{
		    float zombieDist = Vector3.Distance(Vector3.zero, zombie.transform.position);
		    if (zombieDist < minEnemyDist) 
		    {
									minEnemyDist = zombieDist;
			}
		}
		if (minEnemyDist <= 300) {
		if (radarAlert.audio.isPlaying) radarAlert.audio.Stop();
		radarOk = false;	radarDanger = false;	radarContact = true;
		}
		if (minEnemyDist >= 301) {
		if (radarAlert.audio.isPlaying) radarAlert.audio.Stop();
		radarOk = true;		radarDanger = false;		radarContact = false;
		}
		if (minEnemyDist <= 95 && !pause) {
		if (!radarAlert.audio.isPlaying) radarAlert.audio.Play();
		radarOk = false; 	radarDanger = true;		radarContact = false;
		}
		}
	}
	
	 /// <summary>
	 /// Hides the headshot, bonus, wave and autosave pop-ups after wait seconds, and the
	 /// launch-count banner after twice that.
	 /// </summary>
	 IEnumerator PopUp(float wait) {
		yield return new WaitForSeconds(wait);
		head = false;
		bonus = false;
		popUp = false;
		autosave = false;
		yield return new WaitForSeconds(wait);
		bonus75timesLaunch = false;
	}
	
	 /// <summary>
	 /// Ends the LOOK AROUND hint.
	 /// </summary>
	 IEnumerator PopUp2(float wait2) {
		yield return new WaitForSeconds(wait2);
		if (lookAround == true) { lookAround = false;	}
	}
	
	 /// <summary>
	 /// Shows the busy fire-button style and blocks firing for delay seconds, which sets the rate
	 /// of both click and held weapons.
	 /// </summary>
	 IEnumerator ShootDelay(float delay) {
		fireButton = 7;		dontFire = true;
		yield return new WaitForSeconds(delay);
		dontFire  = false;		fireButton = 6;
	}
	
	/// <summary>
	/// Opening sequence, run once from Start, so waveSpawn here is the wave the session began on,
	/// fresh or loaded. It plays a siren, then enables the HUD and shooting, activates the Player,
	/// starts the music if the player is alive, and finally sets button to stop the fire-button
	/// flicker. The first wave takes 12.5 seconds to reach play, and a later wave takes 4.5.
	/// </summary>
	IEnumerator Koumbia() {		
	if (waveSpawn <= 1) {
    	yield return new WaitForSeconds(3f);
    	startSeirina.audio.Play();  yield return new WaitForSeconds(9.5f);
    	map = true;	endeikseis = true; cantShoot = false;		deikse = true;
    	 you.SetActive(true);
    	 inventory.disableOff = true;
    	
    	if (musicBackground.audio.isPlaying == false && player.life == true) {	musicBackground.audio.Play(); }
    	
    	yield return new WaitForSeconds(9.5f);    	button = true;
    }
    if (waveSpawn >= 2) {
    	yield return new WaitForSeconds(1f);
    	
    	if (!spawnSeirina.audio.isPlaying) spawnSeirina.audio.Play();  yield return new WaitForSeconds(3.5f);
    	map = true;	endeikseis = true; cantShoot = false;		deikse = true;
    	 you.SetActive(true);
    	 inventory.disableOff = true;
    	
    	if (musicBackground.audio.isPlaying == false && player.life == true) {	musicBackground.audio.Play(); }
    	
    	yield return new WaitForSeconds(1.5f);		button = true;
    	
    }
	}
}
