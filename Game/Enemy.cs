using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Enemy : MonoBehaviour {
 
	// Prefabs (pouf)
	public GameObject smokePref;
	public GameObject firstsmokePref;
	public GameObject geoBody;
	
	private GameObject playerObject;
	private Player player;
	
	private GameObject survivalObject;
	private Survival survival;
	
	public float rotationSpeed = 3f;
	public float walkSpeed = 3f;
	public float runSpeed = 18f;
	
	// Bullets
	public int bullets;
	
	// Hands hits
	public int  handHits;
	
	// Knife hits
	public int  knifeHits;
	
	// Daggers hits
	public int  daggerHits;
	
	// Bolean if bitch is dead
	public bool dead;
	
	// Bolean if bitch is in a coroutine
	public bool epese;
	
	// Bolean for radar
	private bool firstHit;

	public GUISkin guiSkin;
	
	// Enemy transform
	private Transform enemyTransform;
	
	// Player transform
	private Transform stoxos;
	
	// Audio
	public GameObject acMoan;
	public GameObject acMoan2;
	public GameObject acPain;
	public GameObject acPainDagger;
	public GameObject acPainKnife;
	public GameObject acPainHand;
	public GameObject acDeath;
	public GameObject acAttack;
	public GameObject acRoar;
	public GameObject acSpawn;
	private AudioClip  currentAudio;

	// Values for minimap
	public float  myAngle;
	public float  angleY;
	
	// Distance from enemy to player
	public float enemyDist;
	
	// Time for timer
	private float tyxaioTime;
    
    void Awake () {

	    // Enemy transform
	    enemyTransform = GetComponent<Transform>();
	    
	    // Player transform
	    stoxos = GameObject.Find("Player").transform;
	
	}
	
	void Start () {
	
	    // Player gameObject
	    playerObject = GameObject.Find("Player");
	
	    // Script Player.cs
	    player = playerObject.GetComponent<Player>();
	    
	    // Survival gameObject
	    survivalObject = GameObject.Find("Camera");
	    
	    // Script Survival.cs
	    survival = survivalObject.GetComponent<Survival>();
	    
	    // Bullethole on enemy
	    bullets =  0;
	    handHits = 0;
	    knifeHits = 0;
	    daggerHits = 0;
	    
	    StartCoroutine(sound());
	    
	    // The body is hidden until FirstAnimation() reveals it inside the smoke.
	    geoBody.SetActive(false);
	    
	    StartCoroutine (FirstAnimation());
	}
    
    void Update () {
    
	    // Melee hits are converted into bullet-equivalents here: three hand points, two knife
	    // points or one dagger point become one bullet, and the counter resets to zero with any
	    // surplus dropped.
	    if(handHits >= 3){
			handHits = 0;
			bullets++;
		}
		// This uses equality, so a knife counter that skips past 2 is never converted.
		if(knifeHits == 2){
			knifeHits = 0;
			bullets++;
		}
		if(daggerHits == 1){
			daggerHits = 0;
			bullets++;
		}

	    // Enemy rotates to face the player.
	    enemyTransform.rotation = Quaternion.Slerp(enemyTransform.rotation,
	    Quaternion.LookRotation(stoxos.position - enemyTransform.position), rotationSpeed * Time.deltaTime);
    
        // The moving enemy as always looks forward
        enemyTransform.position += enemyTransform.forward * walkSpeed * Time.deltaTime; 
	}
    
	void OnGUI() {
	
        float   pi = 3.1415f;
        
        // Radar range
        float   ZOOM = 300f;

        
	    // Radar sizes scale with screen height; at 1080 px high the line is 324 px, the usable
	    // square 243 px, and the radar centre sits 162 px from the right and top edges.
	    float   lineWidth           = Screen.height * 0.3f;
		float   actualRectsEdgeSize = lineWidth * 0.75f;
		float   lineCenterX         = (Screen.width - (lineWidth / 2f));
		float   lineCenterY         = (lineWidth / 2f);
		float   yawWidth		    = (Screen.height * 0.02f);


        // The player is treated as standing at the world origin, so distance is measured from
        // Vector3.zero rather than from the player's transform.
        enemyDist = Vector3.Distance(Vector3.zero, enemyTransform.position);
	    
	    // Enemies, only appear on radar if he's nearby
	    if(enemyDist < ZOOM){

	        // Every enemy within range writes these shared flags on each GUI pass, so the radar
	        // state reflects whichever enemies drew last.
	        survival.radarOk = false;
            survival.radarContact = true;
            
            
            // Correct x to minimap's system
            float correctedX = actualRectsEdgeSize / 2f / ZOOM * enemyTransform.position.x;
			
			// Correct y to minimap's system
			float correctedY = actualRectsEdgeSize / 2f / ZOOM * enemyTransform.position.z;
			
			// Uses arctangent to see where enemy is in relation to player
			angleY = Mathf.Atan2 (correctedX,  correctedY);
			
			// Correct angle according to player's rotation
	        angleY -= ((Camera.mainCamera.transform.rotation.eulerAngles.y) / 180f * pi + pi / 2);


            // Vector between points 
			float vectorLength = Vector2.Distance( new Vector2(correctedX, correctedY), Vector2.zero );


            // Calculate point's coordinates according to vector length and angle
			float pointX = Mathf.Cos(angleY) * vectorLength;
			// GUI y grows downward, so a positive sine moves the blip lower on screen.
			float pointY = Mathf.Sin(angleY) * vectorLength;


            // Radar icon
		    GUI.Label(new Rect (lineCenterX + pointX, lineCenterY + pointY, yawWidth, yawWidth), string.Empty, guiSkin.customStyles[3]);
		}
		
		
		// If zombie is close enough to player then stop pursuit and attack player
		if(enemyDist <= 14.2f){
		    
		    rotationSpeed = 0f;
		    walkSpeed = 0f;

			// Damage is only dealt while the enemy is alive and not in a fall, stand-up or down
			// animation; OnGUI can run several times per frame, so damage is sent on each pass.
			if(!dead && !animation.IsPlaying("z1fallBack") && !animation.IsPlaying("z1standUp") && !animation.IsPlaying("down")){
				
				playerObject.SendMessage("AdjustcurHealth");
				
				player.hurting = true;
			
			    animation.CrossFade("zombie_walk_only");
			}
		}

    }
    
    /// <summary>
    /// Damage depends on both the hit part and the prefab's instance name; an enemy whose name
    /// matches neither "Zombie_z1(Clone)" nor "Zombie_m1(Clone)" ignores every hit.
    /// </summary>
    void Hit(string meros) {
    
        // We can't hit the dead!!!
        if(!dead && !epese){
		
	    	// hits if zombie
	       	if(meros == "head" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
	       		
	       		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
	       		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    	       		
	       		// Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		// If we hit’ his head turn on our bolean for radar
		   		survival.head = true;
		   		
		   		// HS
		   		player.headShots++;
		   		
		   		// For this type, a headshot adds 3 and so always exceeds the limit of 2 and kills.
		   		bullets += 3;
		   		
		   		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
	       	}
	       	  
	         
           	if(meros == "body" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		bullets ++;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "revolver" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		// If we hit’ his head turn on our bolean for radar
	       		survival.head = true;
	       		
	       		bullets += 3;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "shotgun" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		// If we hit’ his head turn on our bolean for radar
	       		survival.head = true;
	       		
	       		
	       		bullets += 3;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "grenade" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		bullets += 3;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "hands" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPainHand.audio.Play();
	       		
	       		// Hand and knife hits add to their own counters, not to bullets, so this check
	       		// still sees the old bullet total; the conversion in Update only counts toward
	       		// later hits.
	       		handHits+= 2;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "knife" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPainKnife.audio.Play();
	       		
	       		knifeHits += 2;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "daggers" && transform.gameObject.transform.name == "Zombie_z1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPainDagger.audio.Play();
	       		
	       		// Daggers add 2, so on a fresh z1 the first dagger knocks it down and the next hit
	       		// of any kind kills.
	       		bullets += 2;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 2){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	// For the rest kinds of zombies
           	
           	
            // hits head
	        if(meros == "head" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
	        	
	        	walkSpeed = 0f;
	       		rotationSpeed = 0f;
	        	
	        	acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		// If we hit’ his head turn on our bolean for radar
	       		survival.head = true;
	       		
	       		// HS
		   		player.headShots++;
		   		
	       		// An m1 headshot adds 7, which leaves a fresh m1 exactly at the limit of 7 and
	       		// still standing; any further hit kills it.
	       		bullets += 7;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
	       	}
	       	
	       	if(meros == "revolver" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
	        	
	        	walkSpeed = 0f;
	       		rotationSpeed = 0f;
	        	
	        	acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		// If we hit’ his head turn on our bolean for radar
	       		survival.head = true;
	       		
	       		// A revolver shot adds 8 and so always exceeds 7, killing an m1 in one shot.
	       		bullets += 8;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
	       	}
	       	
	       	if(meros == "shotgun" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
	        	
	        	walkSpeed = 0f;
	       		rotationSpeed = 0f;
	        	
	        	acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		// If we hit’ his head turn on our bolean for radar
	       		survival.head = true;
	       		
	       		// A shotgun hit adds 4, so two shotgun hits kill a fresh m1.
	       		bullets += 4;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
	       	}
	         
           	if(meros == "body" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		bullets ++;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "grenade" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPain.audio.Play();
	       		
	       		bullets += 7;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	if(meros == "hands" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPainHand.audio.Play();
	       		
	       		// On an m1 each hand hit adds one point, so three hand hits make one bullet; knife
	       		// hits make one bullet per two.
	       		handHits++;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "knife" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPainKnife.audio.Play();
	       		
	       		knifeHits ++;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
           	
           	if(meros == "daggers" && transform.gameObject.transform.name == "Zombie_m1(Clone)"){
           		
           		walkSpeed = 0f;
	       		rotationSpeed = 0f;
	       		
           		acAttack.audio.Stop();
			    acMoan.audio.Stop();
			    acMoan2.audio.Stop();
			    
			    // Fall back animation
	       		if(!animation.IsPlaying("z1fallBack") && !animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("z1fallBack");
	       			
	       		}else if(animation.IsPlaying("down")){
	       			
	       			animation.CrossFade("down");
	       		}
	       		
	       		acPainDagger.audio.Play();
	       		
	       		bullets += 2;
	       		
	       		// If enemy can get up and be pursued by player
	       		if(bullets <= 7){
	       			
	       			StartCoroutine(anime());
	       			
	       		}else{
	       			
	       			StartCoroutine(death());
	       		}
           	}
      }
    }
	
	/// <summary>
	/// The first moan is delayed 5 seconds so it plays after the spawn sequence has mostly run.
	/// </summary>
	IEnumerator sound() {
	
	    // Wait a little before playing sound
        yield return new WaitForSeconds(5);
        acMoan.audio.Play();
	}
	
	/// <summary>
	/// Spawn sequence: smoke at once, body shown after 3 s, stand-up after 6 s, walking after 8.6
	/// s; the enemy stays frozen for that whole time.
	/// </summary>
	IEnumerator FirstAnimation() {
	
	    // Stop enemy
	    walkSpeed = 0;
		rotationSpeed = 0;
	    
		Vector3 pos = transform.position;
        Quaternion rot = transform.rotation;
        GameObject pouffStart = Instantiate(firstsmokePref , pos, rot) as GameObject;
		
		yield return new WaitForSeconds (3f);
		
		geoBody.SetActive(true);
		
		yield return new WaitForSeconds (3f);
		
		if(!animation.IsPlaying("z1standUp")){
			animation.CrossFade("z1standUp");
		}
		
		// The spawn smoke is removed 3 s after the stand-up starts, covering the rise.
		Destroy(pouffStart , 3f);
		
		yield return new WaitForSeconds (2.6f);
		
		if(!animation.IsPlaying("zombie_walk_only")){
				
			animation.CrossFade("zombie_walk_only");
		}
		
		// Let enemy walk
	    walkSpeed = 3;
		rotationSpeed = 3;
	}
	
	//fallDown Coroutine
	IEnumerator anime() {
		
		// zombie cannot walk (to look real) and rotate
		walkSpeed = 0f;
		rotationSpeed = 0f;
		// and cannot get any more shots
		epese = true;
	
		yield return new WaitForSeconds(2.3f);
		
		// If the "down" animation is already playing it is kept instead of starting the stand-up.
		if(!animation.IsPlaying("z1standUp") && !animation.IsPlaying("down")){
			animation.CrossFade("z1standUp");
		}else if(animation.IsPlaying("down")){
			animation.CrossFade("down");
		}
		
		yield return new WaitForSeconds(2.6f);
		
		if(transform.gameObject.transform.name == "Zombie_z1(Clone)"){
			
			if(!animation.IsPlaying("zombie_walk_only")){
				
				animation.CrossFade("zombie_walk_only");
			}
			
			walkSpeed = 3;
			rotationSpeed = 3;
		}
		
		if(transform.gameObject.transform.name == "Zombie_m1(Clone)"){
		
		    if(!animation.IsPlaying("zombie_run_only")){
				animation.CrossFade("zombie_run_only");
			}
			
			walkSpeed = runSpeed;
			rotationSpeed = 3;
		}
		
		if(acPain.audio.isPlaying){
			acPain.audio.Stop();
		}
		
		if(!acAttack.audio.isPlaying){
			acAttack.audio.Play();
		}
    
        // Clearing epese last reopens the enemy to hits only after it is moving again.
        epese = false;
    }
    
    /// <summary>
    /// Death: colliders are turned off first so no further hits or raycasts reach this enemy, then
    /// the body falls, smoke spawns and the object is removed.
    /// </summary>
    IEnumerator death() {
    
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        foreach (Collider component in colliderComponents)
        {
          component.enabled = false;
        }
		// dead also stops OnGUI from dealing damage while the death sequence plays.
		dead = true;
	    
	   	// The kill is counted and the roar played only when death starts outside a knockdown; a
	   	// death triggered while epese is true skips both.
	   	if(!epese){
	   	
	        if(acPain.audio.isPlaying){
	        
	            acPain.audio.Stop();
	        }
	    
		    if(acAttack.audio.isPlaying){
		    
		        acAttack.audio.Stop();
		    }
		
			if(!acRoar.audio.isPlaying){
				
				acRoar.audio.Play();
			}
			
			survival.kills++;
			
			if(!animation.IsPlaying("z1fallBack")){
				animation.CrossFade("z1fallBack");
			}
		}
	   	
		// 2.3 s matches the knockdown wait in anime(), giving the fall-back animation time to
		// finish before "down2".
		yield return new WaitForSeconds (2.3f);
		
		if(!animation.IsPlaying("down2")){
			animation.CrossFade("down2");
		}
		
        // We wait 0.3 seconds and...
        yield return new WaitForSeconds(0.3f);
        
        // ...we prepare the smoke
        Vector3 pos = transform.position;
        Quaternion rot = transform.rotation;
        // The smoke is spawned at the enemy's last position before it is destroyed.
        GameObject pouff = Instantiate(smokePref , pos, rot) as GameObject;
        	
        if(acAttack.audio.isPlaying){
		    
		    acAttack.audio.Stop();
		}
        
        // Destroying enemy and smoke
    	Destroy(gameObject, 1.9f);
    	// The smoke lives 0.6 s longer than the enemy so the vanish happens inside the cloud.
    	Destroy(pouff, 2.5f);
    
    }
}
