using UnityEngine;
using System.Collections;

public class Helicopter : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	
	    
	   
        // Hard limit: the object is removed after 180 seconds whatever happens.
        StartCoroutine(Death());
		
	
	
	
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		// Also removed once it has flown past z = 5000, in case it gets there before the timer
		// ends.
		if(transform.position.z>=5000){
			// an gia kapoio logo den peth8ei to stop sthn apenanti koinonia exei polu paxiou na ftasei.afhse to telos...
			
			Destroy(gameObject);
		}
		
	}
	
	
	
	 IEnumerator Death(){
		yield return new WaitForSeconds(180f);
		Destroy(gameObject);
	 }
}
