using UnityEngine;

public class onlyRot : MonoBehaviour {
	
	
	public float RotX;
	public float RotY;
	public float RotZ;
	public float FlyZ;
	public float FlyX;
	public float FlyY;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		// Values are applied per frame, not per second, so speed depends on frame rate.
		transform.Rotate(RotX, RotY, RotZ);
		
		transform.Translate(FlyX,FlyY,FlyZ);
		
		
		
		
	}
}
