/*
 * Reacts to a daggers Hit message by sliding this object away diagonally and, for the object named
 * trapDoor, granting a bonus. Start caches Survival and InventoryGUI from the object named Camera.
 * Hit sets one door flag chosen by this object's name, and Update then moves the object one unit
 * per second on X and Z without ever stopping it.
 */
using UnityEngine;

public class HatchBonusOpen : MonoBehaviour {
	
	
	private InventoryGUI inventory;
	private Survival survival;
	
	
	private GameObject survivalObject;
	
	
	
		
		private bool door1;
		private bool door2;
		private bool door3;
		private bool door4;
	
		
		
		
	
	// Use this for initialization
	void Start () {
		survivalObject = GameObject.Find("Camera");
		survival = survivalObject.GetComponent<Survival>();
		inventory = survivalObject.GetComponent<InventoryGUI>();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(door1 == true){
			
			// Translate works in local space and has no end condition, so an opened door keeps
			// sliding for as long as the object exists.
			transform.Translate(-1f*Time.deltaTime,0f,1f*Time.deltaTime);
			
		}
		if(door2 == true){
			
			transform.Translate(-1f*Time.deltaTime,0f,-1f*Time.deltaTime);
			
			
		}
		if(door3 == true){
			
			transform.Translate(1f*Time.deltaTime,0f,1f*Time.deltaTime);
			
		}
		if(door4 == true){
			
			transform.Translate(1f*Time.deltaTime,0f,-1f*Time.deltaTime);
			
		}
		
	}
	void Hit(string meros){
		
		
		
		
		// The trapDoor slides with door1, each named cylinder with its own door below.
		if(meros == "daggers" && transform.gameObject.transform.name=="trapDoor"){
				
			door1 = true;
			Debug.Log("Hit");
			
			
	}
			if(meros == "daggers" && transform.gameObject.transform.name=="Cylinder015"){
				
			door2 = true;
			
			
	}
	if(meros == "daggers" && transform.gameObject.transform.name=="Cylinder016"){
				
			door3 = true;
			
			
	}
	if(meros == "daggers" && transform.gameObject.transform.name=="Cylinder017"){
				
			door4 = true;
			
			
	}
			
			
			if(meros == "daggers" && transform.gameObject.transform.name=="trapDoor"){
			
			inventory.displayAssaultRifle = true;
			
			survival.bulletsAssaultRifle+=512;
			survival.bulletsHandGun+=256;
			
			
			survival.bonus = true;
			survival.whatBonus="Assault Rifle + Bonus Ammo";
			
						
			
			
			
			// Turning off the collider blocks further dagger hits, so the trapDoor grants the
			// rifle and the 512 and 256 bullets only once.
			collider.enabled = false;
			
			
		
		
		
	}
			
			
			
		
			
			
			
			
	
		
		
	}
}
