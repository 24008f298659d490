/*
 * Moves a projectile each frame and turns its collisions into Hit messages on struck characters.
 * Start reads the gun type once from Survival on the object named Camera, then sets a deselaration
 * factor, a vertical speed and weapon flags, and takes its forward speed from
 * survival.bulletSpeed. On touching a named body or head part, OnCollisionEnter stops the
 * projectile, messages the struck object's root, counts accurate shots in survival.eustoxia, and
 * spawns an effect or explosion before removal.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class Bullet : MonoBehaviour {
	
	public GameObject bigBoom;
	public GameObject explosPref;
	public GameObject newStileto;
	public GameObject sparks;
	public GameObject fireLight;
	
	
	
	
	/// <summary>
	/// Forward speed in units per second; Start overwrites it, and Update multiplies it by
	/// deselaration every frame.
	/// </summary>
	public float speedZ;
	
	/// <summary>
	/// Per-frame multiplier on speedZ: 1.0 keeps the speed, while 0.9 leaves about 0.35 of it after
	/// 10 frames (0.9^10 ≈ 0.349).
	/// </summary>
	public float deselaration;
	
	
	private GameObject boom;
	
	/// <summary>
	/// Vertical speed in units per second: grenades start at 11 and lose 0.27 each frame, and
	/// thrown weapons fall at a steady -3.
	/// </summary>
	private float speedY;
	
	
	
	
	
	
	private Transform bulletTransform;
	
	private Survival survival;
	private GameObject survivalObject;
	
	private bool grenade;
	private bool shotgun;
	
	private bool hand;
	private bool knife;
	
	private bool dagger;
	private bool revolver;
	
	
	
	
	
	
	
	
	
	
	
	
	
	private int la8os;
	
	
	void Awake(){
		
		bulletTransform = GetComponent<Transform>();
		
	}
	// Use this for initialization
	
		
		
		
		
	void Start () {
		
		// The gun type is read only here, so switching weapons later does not change projectiles
		// already flying.
		survivalObject = GameObject.Find("Camera");
		survival = survivalObject.GetComponent<Survival>();
		
		
		
		
		
		if(survival.gunType == Survival.GunType.grenade){
			
			grenade = true;
			
			deselaration = 0.997f;
			speedY=11f;
		
			
			
		}
		
		
		
		
		// Firearm types (handGun, AssaultRifle, AutohandGun, revolver, shotgun) add one to
		// survival.sfairesRixtikan per projectile; hand, knife, daggers and grenade add nothing.
		if(survival.gunType == Survival.GunType.handGun){
		deselaration = 1.0f;
		speedY=0f;
			survival.sfairesRixtikan+=1;
			
		}
		
		
		if(survival.gunType == Survival.GunType.hand){
			
			deselaration = 0.9f;
			speedY = -3f;
			
			hand = true;
			
			
			
			
			
		}
		
		
		if(survival.gunType == Survival.GunType.knife){
			
			deselaration = 0.9f;
			speedY = -3f;
			
			knife = true;
			
			
			
			
			
		}
		
		
		
		if(survival.gunType == Survival.GunType.AssaultRifle){
			
			deselaration = 1.0f;
			speedY=0f;
			survival.sfairesRixtikan+=1;
			
			
			
		}
		
		if(survival.gunType == Survival.GunType.AutohandGun){
			deselaration =1.0f;
			speedY=0f;
			survival.sfairesRixtikan+=1;
			
			
			
		}
		
		if(survival.gunType == Survival.GunType.revolver){
			deselaration =1.0f;
			speedY=0f;
			survival.sfairesRixtikan+=1;
			
			revolver = true;
			
			
		}
		
		if(survival.gunType == Survival.GunType.daggers){
			deselaration =0.99f;
			speedY = -3f;
			
			dagger = true;
			
		}
		
		
		
		if(survival.gunType == Survival.GunType.shotgun){
			
			deselaration = 1.0f;
			speedY=0f;
			
			shotgun = true;
			
			
			survival.sfairesRixtikan+=1;
			
			
			
		}
		
		
		speedZ = survival.bulletSpeed;
		audio.Play();
		
		
		
		
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(grenade){
			
			// Grenade arc: starting at 11 and losing 0.27 per frame, speedY reaches zero after
			// about 41 frames (11/0.27 ≈ 40.7). The grenade then descends until y ≤ 0.1 and
			// becomes a bigBoom.
			speedY-=0.27f;
			
			if(transform.position.y<=0.1f){
			
			
			
			boom= Instantiate(bigBoom,transform.position,Quaternion.identity) as GameObject;
				
				
			Destroy(gameObject);
			}
			
		}
		
		
		transform.Translate(new Vector3(0,speedY*Time.deltaTime,speedZ*Time.deltaTime));
		
		
		
		
		
		speedZ = speedZ*deselaration;
		
		
		
		//einai se sxetisi me tin telesarxikh thesi toy bullet  
		if (Vector3.Distance(Vector3.zero,bulletTransform.position)>=350f)
		{
			// Any projectile more than 350 units from the world origin is removed, whatever its
			// weapon.
			Destroy(gameObject);
		}
		
		
		
		
		// Daggers vanish as soon as they reach y ≤ 0, while revolver rounds are removed 1.6
		// seconds after reaching it.
		if(dagger==true){
		
			
			if(transform.position.y<=0){
				
				Destroy(gameObject);
			}
			
			
			
		}
		
		if(revolver==true){
		
			
			if(transform.position.y<=0){
				
				Destroy(gameObject,1.6f);
			}
			
			
			
		}
		
		
		
	}
	 void OnCollisionEnter(Collision collision){
		
		
		
		
		
		
		
	
		// Body parts are matched by object name, so a renamed bone or mesh in a character rig
		// stops registering hits.
		if(collision.gameObject.name == "Spine" || collision.gameObject.name == "Cylinder014" || collision.gameObject.name == "Cylinder015"
			|| collision.gameObject.name == "Cylinder016" || collision.gameObject.name == "Cylinder017" || collision.gameObject.name == "Bip01 Spine" || collision.gameObject.name == "Bip01 R Calf"
			|| collision.gameObject.name == "Bip01 L Calf" || collision.gameObject.name == "Bip01 R Foot" || collision.gameObject.name == "Bip01 L Foot"
			|| collision.gameObject.name == "LeftLeg" || collision.gameObject.name == "RightLeg" || collision.gameObject.name == "LeftArm" || collision.gameObject.name == "RightArm"
			|| collision.gameObject.name == "LeftUpLeg" || collision.gameObject.name == "RightUpLeg" || collision.gameObject.name == "LeftForeArm" || collision.gameObject.name == "RightForeArm"){
			
			
			//einai san ousiastika to collider  ths spatalis
			
			
			Debug.Log("HIT");
			
			
			// Zeroing both speeds freezes the projectile at the contact point while its effect
			// plays.
			speedZ =0f;
			speedY=0f;
			
			// Disabling the colliders stops further OnCollisionEnter calls during the delayed
			// destroy; shotgun pellets keep theirs.
			if(shotgun==false){
				
			
			
			
			Collider[] cols = GetComponents<Collider>();
			foreach (Collider c in cols) {
				
    			c.enabled = false;
			}
			}
			
			// One Hit message goes to the root per body hit: the flags pick the string, and any
			// other type, grenade included, sends body.
			if(hand==false && knife==false && dagger==false && shotgun==false && revolver==false){
			
				
			// With default options, SendMessage logs an error unless some component on the root
			// has a Hit method.
			collision.gameObject.transform.root.SendMessage("Hit","body");
			survival.eustoxia+=1;
			
				
			}
			if(shotgun==true){
			collision.gameObject.transform.root.SendMessage("Hit","shotgun");
			survival.eustoxia+=1;
			}
			
			if(revolver==true){
			collision.gameObject.transform.root.SendMessage("Hit","revolver");	
			survival.eustoxia+=1;
			}
			
			//einai san sunarthsh to opoio phgainei sthn sunarthsh 
			//ths scriptas AIFollow ths spatalis pou xtipisthke mesa
			
			
			
			if(hand==true){
			collision.gameObject.transform.root.SendMessage("Hit","hands");
			}
			if(knife==true){
			collision.gameObject.transform.root.SendMessage("Hit","knife");
			}
			
			if(dagger==true){
			collision.gameObject.transform.root.SendMessage("Hit","daggers");
			}
			
			Vector3 pos = transform.position;
			Quaternion rot = transform.rotation;
			
			// Projectiles other than grenades leave an explosPref effect for 0.6 seconds and
			// vanish after 0.7, while grenades spawn bigBoom at once.
			if(grenade==false){
				
				
				
				
				
					if(dagger==true){
				
				GameObject stiletaki = Instantiate(newStileto,pos,rot) as GameObject;
				
				stiletaki.transform.parent = collision.gameObject.transform;
				
				Destroy(gameObject);
				
					}
				GameObject clone = Instantiate(explosPref,pos,rot) as GameObject;
			
			
			
			if(fireLight!=null){
			
			
			Destroy(fireLight);
			}
			
			
			
			
			
			
			
			Destroy(clone,0.6f);
			
			
			
			Destroy(gameObject,0.7f);
			}
			if(grenade==true){
				
				boom= Instantiate(bigBoom,pos,Quaternion.identity) as GameObject;
				
				
			Destroy(gameObject);
				
				
			}
			
		
			
			
		
		
		}
	 
		
		// Head hits differ from body hits in three ways: daggers also keep their colliders, every
		// ranged type sends head, and a grenade sends body as well, so its target gets two Hit
		// messages.
		if(collision.gameObject.name == "Head"  || collision.gameObject.name == "Bip01 Head"){
			
		
			
			
			Debug.Log("HIT HEAD");
			
			
			speedZ =0f;
			speedY=0f;
			
			if(shotgun==false && dagger==false){
			
			
			
			
			Collider[] daColliders = GetComponents<Collider>();
			foreach (Collider aC in daColliders) {
				
    			aC.enabled = false;
			}
			}
			
			if(hand==false && knife==false && dagger==false){
			
				
			collision.gameObject.transform.root.SendMessage("Hit","head");
			survival.eustoxia+=1;
			
				
			}
			
			//einai san sunarthsh to opoio phgainei sthn sunarthsh 
			//ths scriptas AIFollow ths spatalis pou xtipisthke mesa
			
			
			
			if(hand==true){
			collision.gameObject.transform.root.SendMessage("Hit","hands");
			}
			if(knife==true){
			collision.gameObject.transform.root.SendMessage("Hit","knife");
			}
			if(dagger==true){
			collision.gameObject.transform.root.SendMessage("Hit","daggers");
			}
			
			if(grenade==true){
			collision.gameObject.transform.root.SendMessage("Hit","body");
				
			}
			
			
			Vector3 pos = transform.position;
			Quaternion rot = transform.rotation;
			
			if(grenade==false){
				
				
				
					if(dagger==true){
				
				GameObject stiletaki = Instantiate(newStileto,pos,rot) as GameObject;
				
				stiletaki.transform.parent = collision.gameObject.transform;
				
				
				Destroy(gameObject,0.7f);
				
					}
				
				GameObject clone = Instantiate(explosPref,pos,rot) as GameObject;
			
			
			if(fireLight!=null){
			
			
			Destroy(fireLight);
			}
			
			
				
				
			Destroy(clone,0.6f);
			
			
			
			Destroy(gameObject,0.7f);
			}
			
			if(grenade==true){
				
				boom= Instantiate(bigBoom,pos,Quaternion.identity) as GameObject;
				
				
			Destroy(gameObject);
				
				
				
			}
			
		
		
		}
		
		
		
	}
}
