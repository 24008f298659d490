using UnityEngine;

public class SoundDrop : MonoBehaviour {
	
	public AudioSource stagona;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 void OnCollisionEnter(Collision collision){
	 // Matches by instance name, so only clones of the Blood and Blood2 prefabs trigger the sound.
	 if(collision.gameObject.name=="Blood(Clone)" || collision.gameObject.name=="Blood2(Clone)"){
		 
		 stagona.Play();
		 
	 }
	 }
}
