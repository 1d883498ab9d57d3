/*
 * Runs the level-complete screen: on enable it shows the banner and hides every entry in Items,
 * and on Start it records progress, adds 1000 XP, sends ResetValues to the object tagged Bus and
 * almost freezes time. Two unlock counters advance in parallel, and each moves only when the
 * finished level was the newest unlocked one. Each button handler sets timeScale back to 1 before
 * loading a scene, because the frozen scale would otherwise carry into the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour {

	public Text objText,xpText;
	public GameObject[] Items;
	public GameObject Lev_1, Lev_2, Lev_3, Lev_4, Lev_5, Lev_6, Lev_7, Lev_8, Lev_9, Lev_10;
	public GameObject rateUsDialog;
	bool displayAdsOnce;

	void OnEnable()
	{

		EvnotorPELDERIXUtills.showBanner ();
		for (int i = 0; i < Items.Length; i++) {
			Items[i].SetActive(false);
		}   
	}
	void Start () {

		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		EvnotorPELDERIXUtills.showAd (2);
		PlayerPrefs.SetInt ("GateExit", 0);
		objText.text = PlayerPrefs.GetString ("Objective");

		// The next level unlocks only when the selected level is below 10 and at least the unlock
		// count. For example, Selected Level 3 with Levels Unlocked 3 gives 4 > 3, so the count
		// becomes 4, while replaying level 2 gives 3 > 3, which is false, so nothing changes.
		if (PlayerPrefs.GetInt ("Selected Level") < 10 && 
			((PlayerPrefs.GetInt ("Selected Level") + 1) > (PlayerPrefs.GetInt ("Levels Unlocked")))) {
			PlayerPrefs.SetInt ("Levels Unlocked", PlayerPrefs.GetInt ("Levels Unlocked", 1) + 1);
		}
		if (PlayerPrefs.GetInt ("Selected Level2") < 10 && 
			((PlayerPrefs.GetInt ("Selected Level2") + 1) > (PlayerPrefs.GetInt ("Levels Unlocked2")))) {
			PlayerPrefs.SetInt ("Levels Unlocked2", PlayerPrefs.GetInt ("Levels Unlocked2", 1) + 1);
		}

		EvnotorAds.Instance.LogScreen ("Level " + Application.loadedLevel + " Complete");

		PlayerPrefs.SetInt ("XP", PlayerPrefs.GetInt ("XP") + 1000);
		xpText.text = PlayerPrefs.GetInt ("XP", 0).ToString ("n0");
		GameObject.FindGameObjectWithTag ("Bus").SendMessage ("ResetValues");
		// A tiny but nonzero scale halts gameplay physics and timers behind the dialog.
		Time.timeScale = 0.000001f;
		if (PlayerPrefs.GetInt ("Selected Level") == 3) {
			rateUsDialog.SetActive (true);		
		}
	}
	public	void NextButtonClick()
	{
		transform.root.audio.Play ();
		GameConstants.wasInGamePlay = true;
		Time.timeScale = 1;
		// Beyond level 10 there is no next level, so this returns to level selection instead of
		// the Loading scene.
		if (PlayerPrefs.GetInt ("Selected Level") < 10) {
			PlayerPrefs.SetInt ("Selected Level",PlayerPrefs.GetInt("Selected Level")+1);
		} else {
			Application.LoadLevel ("LevelSelectionScroll");		
			return;
		}
		EvnotorAds.Instance.LogScreen("Next Level Button Click");
		// LoadingScript reads sceneToLoad and loads it; this is the same scene name
		// LevelSelectionScript sets for every level button.
		GameConstants.sceneToLoad = "Level 1";
		Application.LoadLevel ("Loading");
	}

	public	void MainMenuButtonClick()
	{
		Time.timeScale = 1;
		transform.root.audio.Play ();
		GameConstants.sceneToLoad = "MainMenu";

		Application.LoadLevel ("Loading");
	}

	public	void RestartButtonClick()
	{
		Time.timeScale = 1;
		EvnotorAds.Instance.LogScreen("Level "+Application.loadedLevel+" Restart");
		transform.root.audio.Play ();
		// Reloads the current scene by index; the progress and XP written in Start stay in
		// PlayerPrefs.
		Application.LoadLevel (Application.loadedLevel);
	}

}
