/*
 * A drop removes itself after 10 seconds, or on first touching an object named Cube, where it
 * leaves a Splash copy at the contact point for half a second.
 */
using UnityEngine;


public class BloodDrop_1 : MonoBehaviour {
	
	public GameObject Splash;
	
	// Use this for initialization
	void Start () {
	Destroy(gameObject,10.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 void OnCollisionEnter(Collision collision){
	 if(collision.gameObject.name=="Cube"){
		 
		 ContactPoint contact = collision.contacts[0];
		Vector3 pos = contact.point;
		
		GameObject clone =  Instantiate(Splash,pos,Quaternion.identity) as GameObject;
		Destroy(gameObject);
		Destroy(clone,0.5f);
		
		 
		 
	 }
	 }
}
