/*
 * On scene start, shows the banner, puts the saved objective text on screen and logs the loaded
 * scene index.
 */
using UnityEngine;
using UnityEngine.UI;
public class GamePlayScript : MonoBehaviour {

	public Text objText;
	
	void Start () {
		EvnotorPELDERIXUtills.showBanner ();
		objText.text = PlayerPrefs.GetString ("Objective");
		EvnotorAds.Instance.LogScreen("Level "+Application.loadedLevel);
	}	
	void OnApplicationQuit() {
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		
	}
}
