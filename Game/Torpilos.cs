/*
 * Runs a timed round in which ten notebook prefabs are scattered at random and the player fires
 * torpedoes from the camera. The clock stops once no objects tagged notebook remain. Start spawns
 * the targets, loads the best time and launches a half-second poll. Update advances the clock
 * until that poll sets gameOver. The poll alone writes liveBooks, gameOver and the stored best,
 * and OnGUI only reads them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Torpilos : MonoBehaviour
{
    public GameObject torpiloPref;
    public AudioSource zip;
    public GUIStyle style;
    public Texture cross;
    public GUIStyle textStyle;
    public GameObject pathPref1;
    public GameObject pathPref2;
    public GameObject pathPref3;
    public GameObject pathPref4;
    public GameObject pathPref5;
    
    GameObject newBut;
    float scoreTime;
    float bestTime;
    
    /// <summary>
    /// Count from the last poll, so it can lag the scene by up to half a second.
    /// </summary>
    int liveBooks;

    bool gameOver;

    void Start()
    {        
        // Two passes over the five prefabs give ten targets.
        for (int i = 0; i < 2; i++)
            {                
            addBut(pathPref1);
            addBut(pathPref2);
            addBut(pathPref3);
            addBut(pathPref4);
            addBut(pathPref5);
        }
        bestTime = PlayerPrefs.GetFloat("best");
        // GetFloat returns 0 for a missing key, so 0 is read as no best yet and replaced by
        // float.MaxValue, which any finished time will beat.
        if (bestTime == 0)
        {
            bestTime = float.MaxValue;
            PlayerPrefs.SetFloat("best",bestTime);
        }
        
        StartCoroutine(everySec());
    }

    void Update ()
    {
        if (!gameOver)
        {
            
            scoreTime += Time.deltaTime;
        }
    }

    void OnGUI()
    {

        // The left edge is half the width minus 0.1 heights, which centres the 0.2-height
        // crosshair.
        GUI.Label(new Rect(Screen.width * 0.5f-Screen.height*0.1f,
        Screen.height * 0.42f,
        Screen.height * 0.2f,
        Screen.height * 0.2f), cross);
	        
	    if (GUI.Button(new Rect(Screen.width - Screen.height * 0.25f,
	        Screen.height * 0.4f,
	        Screen.height * 0.2f,
	        Screen.height * 0.2f), string.Empty, style))
	    {
	        
	        Vector3 pos = Camera.mainCamera.transform.position;
	        Quaternion quat = Camera.mainCamera.transform.rotation;
	        GameObject go = Instantiate(torpiloPref, pos, quat) as GameObject;
	       
	        // The torpedo shares the camera's rotation and Translate works in its own space, so it
	        // starts five units below the camera along the camera's tilt.
	        go.transform.Translate(0, -5, 0);
	        Destroy(go, 10);
	        zip.Play();
	    }
	    textStyle.fontSize= Mathf.RoundToInt (Screen.height * 0.07f);
        // float.MaxValue means no round has been finished yet, so the best line stays hidden.
        if (bestTime != float.MaxValue)
        {
       
            GUI.Label(new Rect(Screen.width - Screen.height * 0.7f,
	        Screen.height * 0.02f,
	        Screen.height * 0.2f,
	        Screen.height * 0.2f), "Flying Notebooks: "+liveBooks,textStyle);
   
	        // Rounds to one decimal: 12.34 becomes 123.4, rounds to 123 and shows as 12.3.
	        GUI.Label(new Rect(0,
	        Screen.height * 0.02f,
	        Screen.height * 0.2f,
	        Screen.height * 0.2f), " Time: " + (Mathf.Round(scoreTime * 10) / 10),textStyle);
	
	        GUI.Label(new Rect(0,
	        Screen.height * 0.12f,
	        Screen.height * 0.2f,
	        Screen.height * 0.2f), " Best : " + (Mathf.Round(bestTime *10)/10),textStyle);
        }
        
        else
        {
            GUI.Label(new Rect(Screen.width - Screen.height * 0.7f,
            Screen.height * 0.02f,
            Screen.height * 0.2f,
            Screen.height * 0.2f), "Flying Notebooks:"+liveBooks,textStyle);
            
            GUI.Label(new Rect(0,
            Screen.height * 0.02f,
            Screen.height * 0.2f,
            Screen.height * 0.2f), " Time: " + (Mathf.Round(scoreTime * 10) / 10),textStyle);
        }
	}

        IEnumerator timerForAddBut()
        {
        while (true)
        {
            
             addBut(pathPref1);

            yield return new WaitForSeconds(5);
        
        }

    }

    void addBut(GameObject go)
    {
        Vector3 pos = new Vector3(Random.Range(-100f, 100f), Random.Range(-15f, 80f), Random.Range(-100f, 100f));
        Quaternion quat = Quaternion.Euler(0,Random.Range(0f,360f),0);
        newBut = Instantiate(go, pos, quat) as GameObject;
    }

    IEnumerator everySec()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            GameObject[] books = GameObject.FindGameObjectsWithTag("notebook");            
 
            liveBooks = books.Length;
            Debug.Log(liveBooks);
            // This check repeats on every tick after the round ends, but scoreTime is frozen by
            // then, so the best is written at most once per round.
            if (liveBooks < 1)
            {
            gameOver = true;
                if (scoreTime < bestTime)
                {
                    bestTime = scoreTime;
                    PlayerPrefs.SetFloat("best",bestTime);
                }
            }
        }
    }
}
