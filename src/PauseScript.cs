/*
 * Pauses play, on the pause button or Escape, by nearly freezing time, showing this panel and
 * hiding every Control object; resume reverses those steps. The main menu and restart buttons set
 * timeScale back to 1 before loading, because the paused scale would otherwise persist.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject[] Control;
	void Start () {
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PauseButtonClick();		
		}
	}
	public void PauseButtonClick()
	{
		EvnotorPELDERIXUtills.showAd (3);
		transform.root.audio.Play ();
		Time.timeScale = 0.000001f;
		gameObject.SetActive (true);
		for (int i = 0; i < Control.Length; i++) {
			Control[i].SetActive(false);
		}
	}
	public void ResumeButtonClick()
	{
		for (int i = 0; i < Control.Length; i++) {
			Control[i].SetActive(true);
		}
		transform.root.audio.Play ();
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
	public void MainMenuButtonClick()
	{
		transform.root.audio.Play ();
		Time.timeScale = 1;
		// Sets the return flag that MainMenuScript checks.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		GameConstants.sceneToLoad = "MainMenu";
		Application.LoadLevel ("Loading");
	}
	public void RestartButtonClick()
	{

		GameObject.Find ("Bus").SendMessage ("ResetValues");
		transform.root.audio.Play ();
		Time.timeScale = 1;
		if (Application.loadedLevelName == "Endless_Level") {
				PlayerPrefs.SetInt ("endlessUnlock", 1);
				Application.LoadLevel (Application.loadedLevelName);
		} else {
			Application.LoadLevel (Application.loadedLevel);
		}

	}
}
