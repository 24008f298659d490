/*
 * Draws the weapon picker in the bottom strip of the screen and records the choice in selectedGun
 * as a word such as GUN or MACHINEGUN. Start unlocks back, knife and gun, then locks the other
 * weapons when LOAD is OFF or restores them from saved preferences when it is ON. OnGUI draws only
 * while disableOff is true. When closed, it shows one menu button with a flashing bonus badge;
 * when open, it shows a row with one button per unlocked weapon.
 */
using UnityEngine;


public class InventoryGUI : MonoBehaviour {
	
	public GUIStyle iconStyle;
	public GUISkin skin;
	
	
	
	
	public int bullets_Guns;
	
	
	
	public Texture2D gunsMainButton;
	
	
	
	
	
	public Texture2D hand;
	public Texture2D gun;
	
	public Texture2D knife;
	public Texture2D grenade;
	public Texture2D autoGun;
	public Texture2D assaultRifle;
	
	
	public Texture2D daggers;
	public Texture2D shotgun;
	public Texture2D revolver;
	
	
	public Texture2D back;
	
	
	public Texture2D bonusLed;
	public Texture2D bonusLed2;
	
	private Texture2D bonusFlash;
	
	public bool displayGuns;
	public bool displayItems;
	
	public bool displayHand;
	public bool displayGun;
	public bool displayAutoGun;
	public bool displayAssaultRifle;
	
	public bool displayDaggers;
	public bool displayKnife;
	public bool displayGrenade;
	public bool displayShotgun;
	public bool displayRevolver;
	public bool displayBack;
	
	public bool disableOff;
	
	
	
	
	public bool bonus;
	private bool bonusShow;
	
	
	public string selectedGun;
	public string selectedBonus;
	
	
	
	
	
	
	
	
	private Survival survival;
	private GameObject survivalObject;
	
	
	
	
	
	
	/// <summary>
	/// bonusShow is true on even whole seconds and false on odd ones (floor 4 gives true, 5 gives
	/// false), so the badge swaps between bonusLed and bonusLed2 every second.
	/// </summary>
	void FixedUpdate () {
		
		float bonusTime = Mathf.Floor(Time.time);  
        bonusShow = (bonusTime % 2) == 0;
		
		
		
		
	}
	
	
	void Start () {
		survivalObject = GameObject.Find("Camera");
		survival =  survivalObject.GetComponent<Survival>();
		
		
		
		
			displayBack =true;
		displayKnife = true;
		displayGun = true;
			
			// If LOAD is neither OFF nor ON, both blocks are skipped and the remaining flags keep
			// their inspector values; displayHand is never set here.
			if(PlayerPrefs.GetString("LOAD")=="OFF"){
				
				
		
		
		
		
		
		
		displayGrenade = false;
		// Outside runs 75 to 77 the assault rifle is locked again; in them Survival grants it.
		if(PlayerPrefs.GetInt("runTimes")<=74 || PlayerPrefs.GetInt("runTimes")>=78){
			displayAssaultRifle = false;
		}
		
		
			displayShotgun = false;
			
			displayDaggers =false;
			displayAutoGun = false;
			
			
		
		displayRevolver =false;
			}
			
		if(PlayerPrefs.GetString("LOAD")=="ON"){
		// Each flag is read under a key equal to its field name.
		displayDaggers = PlayerPrefsX.GetBool("displayDaggers");
		displayShotgun = PlayerPrefsX.GetBool("displayShotgun");
		displayRevolver = PlayerPrefsX.GetBool("displayRevolver");
		displayGrenade = PlayerPrefsX.GetBool("displayGrenade");
		displayAutoGun = PlayerPrefsX.GetBool("displayAutoGun");
		
		// Outside runs 75 to 77 the saved assault-rifle unlock is restored.
		if(PlayerPrefs.GetInt("runTimes")<=74 || PlayerPrefs.GetInt("runTimes")>=78){
			displayAssaultRifle = PlayerPrefsX.GetBool("displayAssaultRifle");
		}
		}
		
		
		
		
		
	
	
	
		
	}
	
	void OnGUI () {
		
		if(disableOff==true){
		
			
			
			GUI.skin = skin;
		
		
		
		
		// Icons are square at 15% of screen height, so at 1080 px they are 162 px.
		iconStyle.fixedWidth = Screen.height*0.15f;
		iconStyle.fixedHeight = Screen.height*0.15f;
		
		
		
		
		
		
		if(!bonusShow){
			
			bonusFlash = bonusLed2;
			
		}
		if(bonusShow){
			
			bonusFlash = bonusLed;
			
		}
		
		 
		
	
	if(displayGuns == false){
		
	
	
		
		
		
		
		
		// The menu button is a square 20% of screen height, placed 80% of the way down; opening it
		// clears bonus and sets survival.instructInventory and survival.show.
		if(GUI.Button(new Rect(Screen.height*0.02f,Screen.height*0.8f,Screen.height*0.2f,Screen.height*0.2f),gunsMainButton,iconStyle)){
			
			displayGuns = true;
			bonus = false;
			survival.instructInventory=true;
			survival.show = true;
			
			
		}
		if(bonus){
			
		// The badge is drawn over the button's rectangle, after the button itself, so it covers
		// the button while bonus is set.
		GUI.Box(new Rect(Screen.height*0.02f,Screen.height*0.8f,Screen.height*0.2f,Screen.height*0.2f),bonusFlash,iconStyle);
		
		}
		
		
		
		
	}
	else
	{
		
		
		// The open row spans the full width of the same bottom 20% strip and places its buttons
		// left to right in this fixed order.
		GUILayout.BeginArea(new Rect(0,Screen.height*0.8f,Screen.width,Screen.height*0.2f));
		
		GUILayout.BeginHorizontal();
		
		if(displayHand==true){
		if(GUILayout.Button(hand,iconStyle)){
			
			selectedGun = "HAND";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		if(displayGun==true){
		if(GUILayout.Button(gun,iconStyle)){
			
			selectedGun = "GUN";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		if(displayKnife==true){
		if(GUILayout.Button(knife,iconStyle)){
			
			selectedGun = "KNIFE";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		if(displayGrenade==true){
		if(GUILayout.Button(grenade,iconStyle)){
			
			selectedGun = "GRENADE";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		if(displayAutoGun==true){
		if(GUILayout.Button(autoGun,iconStyle)){
			
			selectedGun = "AUTOGUN";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		if(displayDaggers==true){
		if(GUILayout.Button(daggers,iconStyle)){
			
			selectedGun = "DAGGERS";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		if(displayShotgun==true){
		if(GUILayout.Button(shotgun,iconStyle)){
			
			selectedGun = "SHOTGUN";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		if(displayAssaultRifle==true){
		if(GUILayout.Button(assaultRifle,iconStyle)){
			
			// The assault rifle reports MACHINEGUN rather than a word matching its flag, so code
			// reading selectedGun must compare against that word.
			selectedGun = "MACHINEGUN";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
	if(displayRevolver==true){
	if(GUILayout.Button(revolver,iconStyle)){
			
			selectedGun = "REVOLVER";
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		
		// Back closes the row but leaves selectedGun unchanged.
		if(displayBack==true){
		if(GUILayout.Button(back,iconStyle)){
			
			
			displayGuns =false;
			survival.show = false;
			
			
		}
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
		
		
		
		
	}
		
		
		
		
		}
}
}
