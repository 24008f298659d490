using UnityEngine;

/// <summary>
/// Empty placeholder; Start and Update do nothing yet.
/// </summary>
public class Tutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
