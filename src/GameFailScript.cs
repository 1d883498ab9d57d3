/*
 * Shows the level-failed screen: Start sets the return flag that MainMenuScript checks, shows the
 * saved objective, logs the failure and nearly freezes time. Both buttons set timeScale back to 1
 * before loading another scene or reloading the current one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameFailScript : MonoBehaviour {

	public Text objText;
	bool displayAdsOnce;
	public GameObject dialog;

	void Awake () {
	}
	void Start () {

		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		EvnotorPELDERIXUtills.showAd (2);
		PlayerPrefs.SetInt ("GateExit", 0);
		objText.text = PlayerPrefs.GetString ("Objective");
		EvnotorAds.Instance.LogScreen("Level "+Application.loadedLevel+" failed");
		Time.timeScale = 0.00001f;
	}
	public	void MainMenuButtonClick()
	{
		Time.timeScale = 1;
		transform.root.audio.Play ();
		// LoadingScript picks this name up to open the main menu.
		GameConstants.sceneToLoad = "MainMenu";
		Application.LoadLevel ("Loading");
	}

	public	void RestartButtonClick()
	{
		Time.timeScale = 1;
		EvnotorAds.Instance.LogScreen("Level "+Application.loadedLevel+" Failed Restart");
		transform.root.audio.Play ();
		Application.LoadLevel (Application.loadedLevel);
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.2f);
		dialog.SetActive(true);
	}
}
