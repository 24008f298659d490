using UnityEngine;

public class ZombieBody : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Bullet contacts are detected here but have no effect.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "bullet"){
			
		}
	}
}
