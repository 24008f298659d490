/*
 * Drives a boss that turns toward and walks at the "Player2" transform, takes damage from named
 * hit types and dies once its damage total passes 250. Hit stops the boss and starts a coroutine
 * chain, anime then run, that restores movement a few seconds later; past 250, death sets the dead
 * and fall flags that Update and OnGUI read. OnGUI draws a ten-box health bar and a radar marker.
 * While the boss is alive and within 38.2 units of the world origin, OnGUI also drains the
 * Player's health through SendMessage.
 */
using UnityEngine;
using System.Collections;


public class EnemyBoss : MonoBehaviour {

	/// <summary>
	/// Hit and the contact check in OnGUI zero rotationSpeed and walkSpeed; run restores walkSpeed
	/// to runSpeed but sets rotationSpeed to 3, not back to 7.
	/// </summary>
	public float rotationSpeed = 7f;
	public float walkSpeed = 38f;
	public float runSpeed = 38f;
	private Transform enemyTransform;
	private Transform stoxos;
	private AudioClip currentAudio;
	public float myAngle;
	public float angleY;
	public float enemyDist;
	public GUISkin guiSkin;
	public GUIStyle bossHealthStyle;
	public GUIStyle bossHealthStyle2;
	public Texture2D blood;
	public Texture2D blood2;
	public Texture2D blood3;
	private GameObject playerObject;
	private Player player;
	private GameObject survivalObject;
	private Survival survival;
	/// <summary>
	/// Start overwrites both values with 250 and 0. Every hit changes them by the same amount in
	/// opposite directions, so bullets above 250 matches bossHealth below 0.
	/// </summary>
	public int bossHealth;
	public int bullets;
	/// <summary>
	/// Set only by death; it stops the health drain in OnGUI and makes later death calls return at
	/// once.
	/// </summary>
	public bool dead;
	public bool epese;
	private bool firstHit;
	public GameObject smokePref;
	public GameObject acAttack;
	public GameObject acDeath;
	public GameObject acPain;
	public GameObject acMoan;
	/// <summary>
	/// Set together with dead; it switches Update from chasing the target to sinking.
	/// </summary>
	private bool fall;

	
	/// <summary>
	/// GameObject.Find returns null when no "Player2" exists, and the .transform access then
	/// throws, so that object must be in the scene before this runs.
	/// </summary>
	private void Awake () {
		enemyTransform = GetComponent<Transform>();
		stoxos = GameObject.Find("Player2").transform;
	}
	
	/// <summary>
	/// "Player" must carry a Player and "Camera" a Survival component. Both references are used by
	/// OnGUI and Hit.
	/// </summary>
	private void Start () {
		playerObject = GameObject.Find("Player");
		player = playerObject.GetComponent<Player>();
		survivalObject = GameObject.Find("Camera");
		survival = survivalObject.GetComponent<Survival>();
		bullets = 0;
		bossHealth = 250;
	}


	private void Update () {
		if(fall){
			// Translate defaults to local space, so the boss sinks 6 units per second along its
			// own down axis while its death plays out.
			gameObject.transform.Translate(0, -6*Time.deltaTime, 0);
		}
		
		if(!fall){
			//otan den peftei allios kinieitai
			enemyTransform.rotation = Quaternion.Slerp(enemyTransform.rotation, Quaternion.LookRotation(stoxos.position - enemyTransform.position), rotationSpeed * Time.deltaTime);
			enemyTransform.position += enemyTransform.forward * walkSpeed * Time.deltaTime;
		}

	}


	private void OnGUI(){
		bossHealthStyle.fixedWidth	= Screen.height * 0.05f;
		bossHealthStyle.fixedHeight	= Screen.height * 0.05f;
		bossHealthStyle2.fontSize	= Mathf.RoundToInt((Screen.height) * 0.05f);
		
		// The bar is centred horizontally, is 0.52 screen heights wide and holds ten square boxes,
		// each 0.05 screen heights wide.
		GUILayout.BeginArea (new Rect((Screen.width)*0.5f-Screen.height*0.26f, Screen.height*0.12f, Screen.height*0.52f, Screen.height*0.05f));
		GUILayout.BeginHorizontal();
		// Box k (0 to 9) shows blood when health is at least 100+15k, blood3 when it is below
		// 5+10k, and blood2 otherwise. At health 120, boxes 0 and 1 are blood and the rest blood2.
		// At health 50, boxes 0 to 4 are blood2 and boxes 5 to 9 are blood3.
		if(bossHealth >= 100f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 5f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 115f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 15f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 130f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 25f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 145f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 35f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 160f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 45f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 175f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 55f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 190f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 65f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 205f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 75f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 220f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 85f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		
		if(bossHealth >= 235f){
			GUILayout.Box(blood, bossHealthStyle);
		}else if(bossHealth < 95f){
			GUILayout.Box(blood3, bossHealthStyle);
		}else{
			GUILayout.Box(blood2, bossHealthStyle);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		// Drawn after EndArea over the same rectangle, so the text sits on top of the boxes.
		GUI.Label (new Rect((Screen.width)*0.5f-Screen.height*0.26f, Screen.height*0.12f, Screen.height*0.52f, Screen.height*0.05f),	"BOSS HEALTH", bossHealthStyle2);	
		
		
		
		
		
		float PI = 3.1415f;
		float radarRange = 300f;
		float radarSize = Screen.height*0.30f;
		float radarSize2 = radarSize *0.75f ;
		float radarCenterX = Screen.width - radarSize/2f;
		float radarCenterZ = radarSize/2f;
		float elemSize = Screen.height*0.02f;
		
		// The distance is measured from the world origin, not from the player, and the same value
		// gates both the radar and the contact check below.
		enemyDist = Vector3.Distance(Vector3.zero, enemyTransform.position);
		
		if(enemyDist < radarRange){ //katalitiki apostasi tote emfanise
			// These flags are set on every GUI pass while the boss is in range and are not cleared
			// here.
			survival.radarOk = false;
			survival.radarContact = true;
			// Scales world units to radar pixels. At a screen height of 1000, radarSize2 is 225,
			// so each unit is 112.5/300 = 0.375 px, and z = 200 becomes 75 px.
			float meterDistX = radarSize2/2f/radarRange * enemyTransform.position.x;
			float meterDistZ = radarSize2/2f/radarRange * enemyTransform.position.z;
			angleY = Mathf.Atan2(meterDistX, meterDistZ);
			// Atan2(x, z) measures the angle from +z. The whole right side is subtracted: the
			// camera yaw in radians plus PI/2. With yaw 0 and the enemy at z = 200, angleY is
			// -PI/2, which gives finalX 0 and finalZ -75. The marker then draws 75 px above the
			// radar centre, because GUI y grows downward.
			angleY -= Camera.mainCamera.transform.rotation.eulerAngles.y/180	*(PI) + (PI)/2f;	//orientixerment tou radar kata tin katefyinsh tis kameras
			float distance = Vector2.Distance(new Vector2(meterDistX, meterDistZ), Vector2.zero);
			float finalX = Mathf.Cos(angleY) * distance;
			float finalZ = Mathf.Sin(angleY) * distance;
			// The marker uses custom style index 3 of guiSkin, so the skin must define at least
			// four custom styles.
			GUI.Label(new Rect(radarCenterX + finalX, radarCenterZ + finalZ, elemSize, elemSize), string.Empty, guiSkin.customStyles[3]);
		}
		
		// Inside 38.2 units the boss stops. A later run coroutine can restore its speed, but the
		// next GUI pass in range zeroes it again.
		if(enemyDist<=38.2f){
			rotationSpeed = 0f;
			walkSpeed = 0f;
			if(!dead){
				// SendMessage runs AdjustcurHealth synchronously. OnGUI runs once per GUI event
				// rather than once per frame, so the drain is applied per event. Setting hurting
				// after the call keeps it true until the StopHurting coroutine started inside
				// clears it.
				playerObject.SendMessage("AdjustcurHealth");
				player.hurting = true;
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Damage per hit type: body and knife 1, head and daggers 2, shotgun 3, grenade 7, revolver
	/// 10, hands 0. A hands hit still stops and restarts the boss. Names not listed do nothing.
	/// </summary>
	private void Hit(string meros){
		if(meros == "body"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 1;
			bossHealth = bossHealth -1;
			// The death check uses the running total. For example, 245 plus a revolver hit of 10
			// gives 255, which starts death instead of anime.
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		if(meros == "hands"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 0;
			bossHealth = bossHealth - 0;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		if(meros == "knife"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 1;
			bossHealth = bossHealth -1;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		if(meros == "head"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			// Headshots also raise the Player's headShots counter, which appears on the player's
			// end screen.
			survival.head = true;
			player.headShots++;
			bullets = bullets + 2;
			bossHealth = bossHealth - 2;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		if(meros == "grenade"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 7;
			bossHealth = bossHealth -7;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		if(meros == "revolver"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 10;
			bossHealth = bossHealth - 10;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		if(meros == "shotgun"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 3;
			bossHealth = bossHealth -3;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
		
		
		if(meros == "daggers"){
			walkSpeed = 0f;
			rotationSpeed = 0f;
			acAttack.audio.Stop();
			if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
				acPain.audio.Play();
			}
			bullets = bullets + 2;
			bossHealth = bossHealth -2;
			if(bullets<=250){
				StartCoroutine(anime() );
			}
			else{
				StartCoroutine(death());
			}
		}
	}
	
	

	IEnumerator sound(){
		while(true){
			yield return new WaitForSeconds(4f);
			if(!acMoan.audio.isPlaying){
				acMoan.audio.Play();
			}
		}
	}
	
	

	/// <summary>
	/// Each hit starts its own anime and run pair, so the timer of an earlier hit can restore
	/// movement before a later hit's 3.3 s have passed.
	/// </summary>
	IEnumerator anime(){
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(run());
	}
	
	IEnumerator run(){
		yield return new WaitForSeconds(3f);
		if(!acPain.audio.isPlaying && !acAttack.audio.isPlaying){
			acAttack.audio.Play();
		}
		// Movement resumes 3.3 s after the hit: 0.3 s in anime plus 3 s here.
		walkSpeed = runSpeed;
		rotationSpeed = 3f;
	}
	

	IEnumerator death(){
		// Hits go on after the total passes 250, so only the first death() runs.
		if(dead) yield break;
		dead = true;
		fall = true;
		// The boss keeps sinking through this wait, because fall is already true.
		yield return new WaitForSeconds(2.3f);
		if(acMoan.audio.isPlaying){
			acMoan.audio.Stop();
		}
		if(acAttack.audio.isPlaying){
			acAttack.audio.Stop();
		}
		if(acPain.audio.isPlaying){
			acPain.audio.Stop();
		}
		if(!acDeath.audio.isPlaying){
			acDeath.audio.Play();
		}
		
		// Kill is counted 2.3 s after death starts.
		survival.kills += 1;
		// Stops the clip named "Take 001" on the legacy Animation component, if it is playing.
		if(animation.IsPlaying("Take 001")){
			animation.Stop("Take 001");
		}
		
		yield return new WaitForSeconds(0.3f);
		// The smoke spawns at a fixed world position, not at the boss, and only its rotation is
		// taken from the boss.
		Vector3 pos = new Vector3 (0,14,15);
		Quaternion rot = transform.rotation;
		GameObject pouff = Instantiate(smokePref, pos, rot) as GameObject;
		if(acAttack.audio.isPlaying){
			acAttack.audio.Stop();
		}
		
		// The boss is removed 7 s after the smoke spawns, which is about 9.6 s after death starts,
		// and the smoke half a second after the boss.
		Destroy(gameObject, 7f);
		Destroy(pouff, 7.5f);
	}
}
