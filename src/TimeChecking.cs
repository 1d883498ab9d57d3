/*
 * Runs a per-level countdown on a UI Text, using the "Selected Level" PlayerPrefs value read in
 * Start and again every frame in Update. Each level sets whole minutes in Min and 60 in Sec, so
 * level 4 gives 2 + 1 = 3 minutes in total. Each frame subtracts Time.deltaTime from Sec and takes
 * a minute from Min when Sec runs out. At zero it shows gameover and hides control and Arrow.
 * Level 1 takes no minutes and refills Sec after game over, so its clock starts over, and levels
 * outside 1 to 10 leave both values at 0 and draw nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeChecking : MonoBehaviour {

	/// <summary>
	/// Written every frame as minutes, a colon and two-digit rounded seconds.
	/// </summary>
	public Text time ;
	/// <summary>
	/// Whole minutes left, with Sec holding the seconds of the current minute as a float.
	/// </summary>
	float Min;
	float Sec;
	/// <summary>
	/// Shown when time runs out, while control and Arrow are hidden.
	/// </summary>
	public GameObject gameover;
	public GameObject control;
	public GameObject Arrow;
	
	void Start () {
		// Total time is Min * 60 + 60 seconds: level 1 gives 60 s, levels 2 and 3 give 120 s, and
		// levels 8 to 10 give 300 s.
		if (PlayerPrefs.GetInt ("Selected Level") == 1) {	
			Min = 0;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 2) {	
			Min = 1;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 3) {	
			Min = 1;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 4) {	
			Min = 2;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 5) {	
			Min = 2;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 6) {	
			Min = 3;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 7) {	
			Min = 3;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 8) {	
			Min = 4;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 9) {	
			Min = 4;
			Sec = 60; 
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 10) {	
			Min = 4;
			Sec = 60; 
		}
	}
	 
	/// <summary>
	/// The level is read again on every frame, so changing the saved level while running switches
	/// which branch counts, while keeping the current Min and Sec.
	/// </summary>
	void Update () {
		if (PlayerPrefs.GetInt ("Selected Level") == 1) {		
			Sec = Sec - Time.deltaTime;
			
			// Sec is refilled to 60 after game over, so for level 1 the panels are switched again
			// each time another minute runs out.
			if(Sec <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 60;
				
			}
			// Rounded seconds below 10 get a leading zero, e.g. Sec 7.3 shows "1:07".
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		} 
		else if (PlayerPrefs.GetInt ("Selected Level") == 2)
		{
			// Level 2 starts at Min 1, Sec 60, so the count runs through two minutes before game
			// over.
			Sec = Sec - Time.deltaTime;
			
			// Once both parts reach zero, Sec is held at zero, so this branch runs on every later
			// frame and the clock shows 0:00.
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				// For example, with Min 1 and Sec dropping to -0.01, Min becomes 0 and Sec 60. The
				// overshoot below zero is dropped, so each step loses less than one frame.
				Min = Min-1;
				Sec = 60;
				
			}
			// For Sec from 59.5 to 60, rounding gives 60, so right after a new minute begins the
			// label reads e.g. "0:60". Sec 9.6 rounds to 10 and takes no leading zero.
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		
		else if(PlayerPrefs.GetInt ("Selected Level") == 3) {
			// Levels 3 to 10 repeat the level 2 logic, and only the starting Min set in Start
			// differs, so any change to the countdown has to be made in every branch.
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		
		else if(PlayerPrefs.GetInt ("Selected Level") == 4) {
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 5) {
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 6) {
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 7) {
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 8) {
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 9) {
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
		else if(PlayerPrefs.GetInt ("Selected Level") == 10) {
			// Level 10 starts at Min 4, Sec 60 and passes four minute steps before game over, 300
			// s after start.
			Sec = Sec - Time.deltaTime;
			
			if(Sec <= 0 && Min <= 0){
				gameover.SetActive(true);
				control.SetActive(false);
				Arrow.SetActive(false);
				Sec = 0;
			}
			else if(Sec <= 0 && Min > 0){
				Min = Min-1;
				Sec = 60;
				
			}
			if (Mathf.Round (Sec) < 10) {
				time.text = "" + (Min) + ":0" + Mathf.Round (Sec);
			} else {
				time.text = "" + (Min) + ":" + Mathf.Round (Sec);
			}
		}
	}
}
