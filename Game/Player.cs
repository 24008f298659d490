/*
 * Holds the player's health, headshot count and accuracy, and draws a ten-box health bar with a
 * pain overlay and a heartbeat sound. Once health drops below zero it shows an end screen instead.
 * Start either resets these stats into PlayerPrefs or restores them from there, depending on the
 * "LOAD" key. Damage arrives through AdjustcurHealth, which adds the plin step set each Update,
 * turns life off below zero and destroys every object tagged "enemy". The end screen's buttons
 * write best scores and the LOAD flag before loading another scene.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public GUIStyle healthStyle;//to stili tou kouputiou tis zoyns tou paikti
	 private float maxHealth = 100f;
    /// <summary>
    /// AdjustcurHealth clamps this value to the range 0 to maxHealth.
    /// </summary>
    public float curHealth = 100f;
	public GUISkin guiSkin;
	public Texture2D blood;
	public Texture2D blood2;
	public Texture2D blood3;
	public Texture pain; // texture
	private InventoryGUI inventory;
	private Survival survival;
	public GUIStyle exase; //stili pou tha emfanistei to mhnyma me tis gia to telos tou paixnidiou
	public GUIStyle exase1;
	public GUIStyle exase2;
	private GameObject survivalObject;
	/// <summary>
	/// Update resets this to -0.01 every frame, so each AdjustcurHealth call removes 0.01 health.
	/// </summary>
	private float plin;
	public float posostoEustoxias;
	public int headShots;
	public int tois100;
	public bool life; //zwos, yes=1, no=0
	/// <summary>
	/// Set by the boss after each drain and cleared 0.3 s after each AdjustcurHealth call.
	/// </summary>
	public bool hurting;
	/// <summary>
	/// Rerolled every physics step. Together with hurting, it controls the full-screen pain
	/// overlay.
	/// </summary>
	public bool paining;
	public GameObject heart;
	public string printTime;
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		// "OFF" starts fresh and writes the reset values to PlayerPrefs. With any LOAD value other
		// than "OFF" or "ON", neither branch runs and the fields keep their serialized values.
		if(PlayerPrefs.GetString("LOAD")=="OFF"){
			posostoEustoxias = 0;
	 		
			PlayerPrefs.SetFloat("posostoEustoxias", posostoEustoxias);
            headShots = 0;
            curHealth = maxHealth;
			PlayerPrefs.SetInt("headShots", headShots);
			PlayerPrefs.SetFloat("curHealth", curHealth);
		}
		
		if(PlayerPrefs.GetString("LOAD")=="ON"){
			curHealth = PlayerPrefs.GetFloat("curHealth");
			headShots = PlayerPrefs.GetInt("headShots");
			posostoEustoxias =  PlayerPrefs.GetFloat("posostoEustoxias");
		}
		
		

		// The "Camera" object must carry both Survival and InventoryGUI, which the end screen
		// uses.
		survivalObject = GameObject.Find("Camera");
		survival = survivalObject.GetComponent<Survival>();
		inventory = survivalObject.GetComponent<InventoryGUI>();
		
		life = true;
        
	}
	
	void FixedUpdate () {
 
    	// Truncates a random float between 0.7 and the elapsed time. The parity of the result
    	// decides paining, so the pain overlay flickers while hurting is true.
    	int roll = (int)Random.Range(0.7f, Time.time);
    	paining = (roll % 2 == 0);
 
 		
    }
	
	// Update is called once per frame
	void Update () {
		plin = -0.01f;
	}
	
	
	void OnGUI () {
		exase.fontSize =Mathf.RoundToInt( Screen.height*0.08f);
		exase1.fontSize =Mathf.RoundToInt( Screen.height*0.15f);
		exase2.fontSize =Mathf.RoundToInt( Screen.height*0.08f);
		
		if(life){ //an einai zwntanos tote emfanise tin zwh
			
        	GUI.skin = guiSkin;
			healthStyle.fixedWidth	= Screen.height * 0.05f;
			healthStyle.fixedHeight	= Screen.height * 0.05f;
			// Style index 0 of the skin is stretched over the whole screen as the pain overlay.
			if(paining == true && hurting == true){
				GUI.Label (new Rect (0,0,Screen.width,Screen.height), "",guiSkin.customStyles[0]);
			}
			
			
			if(!survival.pause & !survival.theEnd){
				GUILayout.BeginArea (new Rect((Screen.width)*0.5f-Screen.height*0.26f, Screen.height*0.02f, Screen.height*0.52f, Screen.height*0.05f));
				GUILayout.BeginHorizontal();
				// Box k (0 to 9) shows blood at health of at least 50+5k, blood3 below 5k (below 1
				// for k = 0), and blood2 otherwise. At 72 health, boxes 0 to 4 are blood and 5 to
				// 9 are blood2. The heartbeat stops at 50 or more and below 1. It starts in the
				// last box below 45, so between 45 and 50 it keeps its current state.
				if(curHealth >= 50){
					if(heart.audio.isPlaying){
						heart.audio.Stop();
					}
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 1){
					GUILayout.Box(blood3, healthStyle);
					if(heart.audio.isPlaying){
						heart.audio.Stop();
					}
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 55){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 5){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 60){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 10){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 65){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 15){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 70){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 20){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 75){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 25){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 80){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 30){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 85){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 35){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 90){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 40){
					GUILayout.Box(blood3, healthStyle);
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				if(curHealth >= 95){
					GUILayout.Box(blood, healthStyle);
				}else if(curHealth < 45){
					GUILayout.Box(blood3, healthStyle);
					if(!heart.audio.isPlaying){
						heart.audio.Play();
					}
				}else{
					GUILayout.Box(blood2, healthStyle);
				}
				
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
			}
		}
		
		if(!life && !survival.theEnd){ // an den einai zwntanos tote...
			
			// The end-screen branch runs on every GUI event, so these flags and the music swap are
			// reapplied each time it draws.
			survival.cantShoot = true;
			survival.map = false;
			survival.endeikseis = false;
			survival.dontSpawn = false;
			inventory.enabled=false;
			
			if(survival.musicBackground.audio.isPlaying){
				survival.musicBackground.audio.Stop();
			}
			if(!survival.music.audio.isPlaying){
				survival.music.audio.Play();
			}
			
			
			// The ratio is capped at 100%. The zero-shot case is handled separately below, which
			// avoids dividing by zero.
			if(survival.sfairesRixtikan >= 1){
				posostoEustoxias = ((survival.eustoxia/survival.sfairesRixtikan)*100); // postotaio eustoxias stis sfaires pou eirikse
				if(posostoEustoxias > 100){
					posostoEustoxias = 100;
				}
			}
			
			if(survival.sfairesRixtikan == 0){
				posostoEustoxias = 0;
			}

			GUI.Box(new Rect((Screen.width)*0.5f-Screen.height*0.1f,Screen.height*0.01f,Screen.height*0.2f,Screen.height*0.2f), "You are Undead",exase1);
			GUI.Box(new Rect((Screen.width)*0.5f-Screen.height*0.1f,Screen.height*0.17f,Screen.height*0.2f,Screen.height*0.2f), "Dead Undeads :"+survival.kills,exase);
			GUI.Box(new Rect((Screen.width)*0.5f-Screen.height*0.1f,Screen.height*0.32f,Screen.height*0.2f,Screen.height*0.2f), "Headshots :"+headShots,exase);
			tois100 = Mathf.RoundToInt(posostoEustoxias);
			GUI.Box(new Rect((Screen.width)*0.5f-Screen.height*0.1f,Screen.height*0.47f,Screen.height*0.2f,Screen.height*0.2f), "Accuracy :"+ tois100 +"%",exase);
			
			// Splits the elapsed time into whole minutes, whole seconds and tenths. For example,
			// 125.37 s gives 2, 5 and 3.
			float minutes = Mathf.Floor(survival.actionXronos/60F);
			float seconds = Mathf.Floor(survival.actionXronos%60F);
			float fraction = Mathf.Floor((survival.actionXronos*10F)%10F);
			printTime = string.Format ("{0:00}min {1:00},{2:00sec}",minutes,seconds,fraction);
			
			GUI.Box(new Rect((Screen.width)*0.5f-Screen.height*0.1f,Screen.height*0.62f,Screen.height*0.2f,Screen.height*0.2f), "Time = "+printTime  ,exase);
			
			
			// Zeroes every stored best, sets LOAD to OFF so the next Start resets the player's
			// stats, and returns to the menu.
			if(GUI.Button(new Rect((Screen.width)*0.5f-Screen.height*0.5f,Screen.height*0.8f,Screen.height*0.2f,Screen.height*0.2f), "Reset & Leave",exase2)){
				PlayerPrefs.SetInt("BESTKILLS", 0);
				PlayerPrefs.SetFloat("BESTEUSTOXIA", 0f);
				PlayerPrefs.SetInt("BESTHEADSHOTS", 0);
	            PlayerPrefs.SetInt("BESTWAVES", 0);
	        	PlayerPrefs.SetFloat("WAVESTIME", 0f);
	        	PlayerPrefs.SetString("LOAD","OFF");
	        	PlayerPrefs.SetInt("LOADBUTTON", 0);
				Application.LoadLevel("Menu");
			}
			
			if(GUI.Button(new Rect((Screen.width)*0.5f + Screen.height*0.30f,Screen.height*0.8f,Screen.height*0.2f,Screen.height*0.2f), "Save & Reload" ,exase2)){
				// Bests are overwritten only when this run reached at least the stored best wave
				// count. LOAD is set to ON either way, so the next Start restores the saved stats.
				if(survival.waveSpawn >= PlayerPrefs.GetInt("BESTWAVES")){
					PlayerPrefs.SetInt("BESTKILLS", survival.kills);
					PlayerPrefs.SetFloat("BESTEUSTOXIA", posostoEustoxias);
					PlayerPrefs.SetInt("BESTHEADSHOTS", headShots);
	        		PlayerPrefs.SetInt("BESTWAVES", survival.waveSpawn);
	        		PlayerPrefs.SetFloat("WAVESTIME", survival.actionXronos);
				}
				PlayerPrefs.SetString("LOAD","ON");
	        	PlayerPrefs.SetInt("LOADBUTTON", 1);
				Application.LoadLevel("Survival");
			}
			
		}
		
	}
	
	/// <summary>
	/// Clamping happens after the step is added. Health reaching exactly 0 leaves life true, and
	/// only a value below 0 ends the run. Each call starts another StopHurting coroutine.
	/// </summary>
	public void AdjustcurHealth() {
        curHealth += plin;
        StartCoroutine(StopHurting());
        if (curHealth < 0) {
            curHealth = 0;
            Debug.Log("U R DEAD");
            life = false;
            survival.dontSpawn = false;
            // Destroys every object tagged "enemy" at the moment of death, so none remain on the
            // end screen.
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
				foreach (GameObject go in enemies){
					Destroy (go.gameObject);
				}
        }

        if (curHealth > maxHealth) {
            curHealth = maxHealth;
        }
    }
	
	IEnumerator StopHurting(){
			yield return new WaitForSeconds(0.30f);
			hurting = false;
	}
}
