using UnityEngine;
using System.Collections;

public class SplashBlood : MonoBehaviour {
	
	// Use this for initialization
	
	 
    	
	
	
	IEnumerator Start () {
		
		yield return new WaitForSeconds(0.3f);
		// Emission stops after 0.3 seconds, and the parent object, which includes this one, is
		// then destroyed.
		particleEmitter.emit = false;
		Destroy(transform.parent.gameObject);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
