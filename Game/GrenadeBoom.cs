/*
 * Sends Hit with grenade once, at spawn, to each object tagged enemy within 50 units, and removes
 * itself after 5.8 seconds.
 */
using UnityEngine;

public class GrenadeBoom : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		Destroy(gameObject,5.8f);
		
		GameObject[] gos =  GameObject.FindGameObjectsWithTag("enemy");
		
		
		
		
		
		
		foreach (GameObject go in gos) {
			
			
			float distance = Vector3.Distance(transform.position,go.transform.position);
			
			
			
			if(distance<=50){
				
				go.SendMessage("Hit","grenade");
				
				
			}
			
			
			
			
			
			
		}
		
		
		
	
	
	}
	
	
	
	
	
	
	
	
}
