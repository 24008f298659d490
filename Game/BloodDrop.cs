/*
 * On hitting an object named "Cube", spawns Splash at the first contact point, destroys itself,
 * removes the splash after 0.5 s and moves the cube 0.1 units up its local y.
 */
using UnityEngine;

public class BloodDrop : MonoBehaviour {
	public GameObject Splash;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.name == "Cube") {
		ContactPoint contact = collision.contacts[0];
		Vector3 pos = contact.point;
		GameObject splash = Instantiate(Splash, pos, Quaternion.identity) as GameObject;
		Destroy(gameObject);
		Destroy(splash, 0.5f);
		collision.transform.Translate(0,0.1f,0);
		}
}
}
