using System.Collections;
using UnityEngine;


/// <summary>
/// Types a level hint one letter at a time, chosen by Survival.actionTimes, and hides it after 15.4
/// seconds.
/// </summary>
public class Typewriter : MonoBehaviour
{
	public GameObject typingSound;
	public string word; //the fill input of the word being displayed
	private string newWord;//The working description of the above

	public float letterPause = 0.05f; //controls the speed that the letters are displayed
	public GUIStyle type;
	
	
	private string wordLabel; //This is the display for the print out of the whole word
	
	public bool test;
	
	
	
	private Survival survival;
	private GameObject survivalObject;
	
	
	
	
	
	
	// Methods
	// Initialize
	void Start()
	{
		survivalObject = GameObject.Find("Camera");
		survival =  survivalObject.GetComponent<Survival>();
		
		//world texts
		if(survival.actionTimes<=1){
		
			
			word = "Salinas Grandes,Argentina. August 23,2075.";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
			
		if(survival.actionTimes==13){
		
			word = "Check out the hatch beneath your feet.";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
			if(survival.actionTimes==3){
		
			word = "Try to survive!The army is coming...";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
				if(survival.actionTimes==4){
		
		word = "Use your ammo cleverly.";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
				if(survival.actionTimes==5){
		
		word = "Save mankind...";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
				if(survival.actionTimes==6){
		
		word = "Can you find the secret bonus?";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
				if(survival.actionTimes==7){
		
		word = "If you die,you'll become an undead!";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else
			if(survival.actionTimes==10){
		
		word = "If zombies are near...use the knife!";
		
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
				
		}else{
		
		
		
		
		word = "Clear the Area..";
		//  Commence Coroutines
		StartCoroutine(TypeText());
			StartCoroutine(Delete());
			
		}
	}
	void Update(){
		
		
		
		
		
		
	}

	public IEnumerator TypeText()
	{
		// One second passes before the first letter.
		yield return new WaitForSeconds(1.0f);
	//words are displayed one character at a time
		for (int i=0; i < word.Length; i++)
		{
			///adds the character to the displayed string
			wordLabel += word[i];
			
			// The sound is restarted only when it has stopped, so clips are not stacked per
			// letter.
			if(!typingSound.audio.isPlaying){
				typingSound.audio.Play();
				// One extra frame is yielded whenever the sound restarts.
				yield return 0;
				
			}
			
			
			// Each pause is 0.01 to 0.075 seconds at the default letterPause of 0.05.
			yield return new WaitForSeconds(letterPause*Random.Range(0.2f,1.5f));
		}
	}

	void OnGUI()
	{
		
	
		
		
	// Font size is 4% of screen height, for example 43 px at 1080.
	type.fontSize = (Mathf.RoundToInt(Screen.height*0.04f));
	
	 
	 
		 if(test==false){
	// The label is 0.2 screen-heights wide and centered horizontally.
	GUI.Label(new Rect(Screen.width*0.5f-Screen.height*0.1f,Screen.height*0.7f,Screen.height*0.2f,Screen.height*0.1f),wordLabel,type);
		 }
	}
	
	 IEnumerator Delete()
    {
       
	
		// At 15.4 seconds the label is hidden through test. Clearing word does not stop the
		// letters still being typed.
		yield return new WaitForSeconds(15.4f);
		
		word = string.Empty;
		// test = true is what hides the label; wordLabel itself is never cleared.
		test = true;
		
	}

}
