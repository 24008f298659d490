/*
 * Removes its object a random 0.01 to 0.04 seconds after Start by default, checking that deadline
 * each frame.
 */
using UnityEngine;

public class FlashGunFire : MonoBehaviour  {
	
	private float destroyTime;

	public float minLife = 0.01f;
	public float maxLife = 0.04f;

	void Start()  {
		destroyTime = Time.time + Random.Range(minLife, maxLife);
		}

	void Update()  {
		if (Time.time > destroyTime)  {
			Destroy(gameObject);
		}
	}
}
