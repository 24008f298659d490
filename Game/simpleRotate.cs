using UnityEngine;

public class simpleRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Turns 10 degrees per second around its own Y axis, independent of frame rate.
	transform.Rotate(0,Time.deltaTime*10,0,Space.Self);
	}
}
