using UnityEngine;

public class butFly : MonoBehaviour {
	private float sin = 0f;
	public Transform f1;
	public Transform f2;
	// Use this for initialization
	void Start () {
		// Random start phase so several butterflies don't flap in sync.
		sin += Random.Range(0.02f, 5.4f);
	}
	
	// Update is called once per frame
	void Update () {
		sin += Random.Range(0.02f, 0.8f);
		// Wings swing between -70 and 70 degrees; opposite signs mirror them.
		float endangle = Mathf.Sin(sin)*70;
		f1.transform.localRotation = Quaternion.Euler(-endangle, 90, 0);
		f2.transform.localRotation = Quaternion.Euler(endangle, 90, 0);
	}
}
