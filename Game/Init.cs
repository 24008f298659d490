/*
 * Flags the intro as unseen, then loads the Menu scene a tenth of a second later.
 */
using UnityEngine;
using System.Collections;

public class Init : MonoBehaviour 
{	
	void Start()
	{
		StartCoroutine(Reload());
	}
	
	IEnumerator Reload()
	{
		PlayerPrefs.SetString("INTRO", "NOTSEEN");		
		yield return new WaitForSeconds(0.1f);	
		Application.LoadLevel("Menu");
	}
}
