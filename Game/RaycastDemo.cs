/*
 * Each frame casts a ray from the main camera through the screen centre and logs whether the
 * closest hit is target1, target2, some other collider, or nothing.
 */
using UnityEngine;

public class RaycastDemo : MonoBehaviour {
	public Transform target1;
	public Transform target2;
 
	void Update () {
		var ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.5f,0));
		RaycastHit hit;
 
		if (Physics.Raycast(ray, out hit)) {
			if (hit.transform == target1) {
				Debug.Log("Hit target 1");
			}
			else if (hit.transform == target2) {
				Debug.Log("Hit target 2");
			}
		}
		else {
			Debug.Log("Hit nothing");
		}
	}

}
