using UnityEngine;

/// <summary>
/// Torpedo that removes the notebook it hits, and itself, so Torpilos can count the notebooks down.
/// </summary>
public class TorpiloHit : MonoBehaviour {
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "notebook"){
			
			Destroy(collision.gameObject);
			Destroy(gameObject);
		}
	}
}
