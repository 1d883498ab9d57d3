/*
 * Counts the stored "Level Time" value down once a second and shows it as m:ss, opening
 * gameOverDialog once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {
	public Text timerText;
	public GameObject gameOverDialog;
	private float timeOfLevel;
	private int  currentLevel;
	private bool IsGameStarted;
	void Start () {
		timeOfLevel = PlayerPrefs.GetInt ("Level Time",1);
		
		InvokeRepeating("GameTimer", 0.0f, 1.0f);
      
	}
	

	
	void GameTimer () {
		// The first call runs at once, so a stored 90 first shows 1:29.
		timeOfLevel -= 1;
		if (timeOfLevel > 0) {
			timerText.text = this.ToMinutesSeconds((int) timeOfLevel);
		} else if (timeOfLevel <= 0) {
			gameOverDialog.SetActive(true);
		}
	}
	
	string ToMinutesSeconds (int time) {
		int minutes = time / 60;
		int seconds = time % 60;
		// The "00" format pads seconds, so 65 gives "1:05".
		return minutes + ":" + seconds.ToString("00");
	}
}
