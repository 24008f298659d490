/*
 * Spawns copies of Drop at five fixed spots in an endless loop. Each Blond method places one copy
 * and starts a coroutine, which waits and then calls the next Blond method. The last wait calls
 * Blond again, so one full cycle takes 3.5 + 2.5 + 1.5 + 3.5 + 3.5 = 14.5 seconds. Only the newest
 * copy is kept in newAima.
 */
using UnityEngine;
using System.Collections;

public class BloodFall_1 : MonoBehaviour {
	
	public GameObject Drop;
	private GameObject newAima;
	// Use this for initialization
	void Start () {
		
		Blond(Drop);
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void Blond (GameObject aima){
		// Each axis is jittered within a span of at most 0.05 units around a fixed spot, so drops
		// land almost, but not exactly, in the same place.
		Vector3 v = new Vector3(Random.Range (0.1f,0.11f),Random.Range (-1.73f,-1.735f),Random.Range (-7f,-7.01f));
		// The same -90 degree turn about X is used at all five spawn points.
		Quaternion q = Quaternion.Euler(-90,0,0);
		newAima = GameObject.Instantiate(aima,v,q) as GameObject;
		StartCoroutine(Wait());
		
	}
	
	
 IEnumerator Wait()
    {
        yield return new WaitForSeconds(3.5f);
	
		Blond1(Drop);
	}
	
	
		void Blond1 (GameObject aima){
		Vector3 v = new Vector3(Random.Range (9.6f,9.65f),Random.Range (-1.73f,-1.735f),Random.Range (-7f,-7.01f));
		Quaternion q = Quaternion.Euler(-90,0,0);
		newAima = GameObject.Instantiate(aima,v,q) as GameObject;
		StartCoroutine(Wait1());
		
	}
	 IEnumerator Wait1()
    {
        yield return new WaitForSeconds(2.5f);
	
		Blond2(Drop);
	}
	
	
	
		void Blond2 (GameObject aima){
		Vector3 v = new Vector3(Random.Range (-4.3f,-4.32f),Random.Range (-1.73f,-1.735f),Random.Range (-7.18f,-7.19f));
		Quaternion q = Quaternion.Euler(-90,0,0);
		newAima = GameObject.Instantiate(aima,v,q) as GameObject;
		StartCoroutine(Wait2());
		
	}
	 IEnumerator Wait2()
    {
        yield return new WaitForSeconds(1.5f);
	
		Blond3(Drop);
	}
	
	
	
		void Blond3 (GameObject aima){
		Vector3 v = new Vector3(Random.Range (-8.23f,-8.24f),Random.Range (-1.73f,-1.735f),Random.Range (-7.18f,-7.19f));
		Quaternion q = Quaternion.Euler(-90,0,0);
		newAima = GameObject.Instantiate(aima,v,q) as GameObject;
		StartCoroutine(Wait3());
		
	}
	 IEnumerator Wait3()
    {
        yield return new WaitForSeconds(3.5f);
	
		Blond4(Drop);
	}
	
	
	
		void Blond4 (GameObject aima){
		Vector3 v = new Vector3(Random.Range (11.33f,11.34f),Random.Range (-1.52f,-1.521f),Random.Range (-7.18f,-7.19f));
		Quaternion q = Quaternion.Euler(-90,0,0);
		newAima= GameObject.Instantiate(aima,v,q) as GameObject;
		StartCoroutine(Wait4());
		
	}
	 IEnumerator Wait4()
    {
        yield return new WaitForSeconds(3.5f);
	
		// Calling Blond here closes the loop, so spawning goes on for as long as this component
		// runs.
		Blond(Drop);
	}
	
}
