/*
 * Sets up the main menu each time it loads: it decides whether to show an ad, shows the banner,
 * caps the frame rate at 60, and makes sure a Music object exists and persists across scenes. It
 * also responds to the return flag set by the level-end, pause and selection screens: it toggles
 * MM_Ad_Call on each return, then clears the flag. A successful purchase turns ads off and hides
 * the remove-ads button.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour,IGSSInAppPurchases {
	
	public GameObject music;
	public GameObject removeAdsButton;
	void Start () {
		// The very first visit only records Skip_MM_Ad; every later visit calls showAd(1).
		if (PlayerPrefs.GetInt ("Skip_MM_Ad", 0) == 0) {
			PlayerPrefs.SetInt ("Skip_MM_Ad", 1);
		} else {
			EvnotorPELDERIXUtills.showAd (1);	
		}
		
		EvnotorPELDERIXUtills.showBanner ();
		
		Application.targetFrameRate = 60;
		
		if (!GameObject.Find("Music")) {
			GameObject go = Instantiate(music, Vector3.zero,Quaternion.identity) as GameObject;
			// Removes the (Clone) suffix from the copy's name, so GameObject.Find("Music") here
			// and in other scenes matches it.
			go.name=music.name.Replace("(Clone)", string.Empty);
		}
		DontDestroyOnLoad (GameObject.Find("Music"));
		
		if (GameConstants.wasInGamePlay)
		{
			GameConstants.wasInGamePlay = false;
		}
		EvnotorAds.Instance.LogScreen ("Showing Main Menu");
		if (PlayerPrefs.GetInt ("RMAds") == 1) {
			removeAdsButton.SetActive(false);
		}
		// Runs once per return: the flag is cleared at the end, so a plain reload of this scene
		// skips the block until another screen sets the flag to 1 again.
		if (PlayerPrefs.GetInt ("Adds", 0) != 1 && PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
			
			EvnotorAds.Instance.LogScreen ("User came back to Main Menu");
			if (PlayerPrefs.GetInt ("MM_Ad_Call", 0) == 0) {
				Debug.Log ("MM AD HZ");
				PlayerPrefs.SetInt ("MM_Ad_Call", 1);		
			} else {
				Debug.Log ("MM AD Unity");
				PlayerPrefs.SetInt ("MM_Ad_Call", 0);	
			}
			
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}
		
	}
	public void inviteFreinds()
	{
		string body = "Hello I am playing this amazing new game. Come and join me";
		EvnotorPELDERIXUtills.SendEmail(body);

	}
	
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			EvnotorPELDERIXUtills.showExitAd ();
		}
	}
	
	public void Play_OnClickListener() {
		audio.Play ();
		Application.LoadLevel ("BusSelectionScene");
		EvnotorAds.Instance.LogScreen ("Play Clicked");
	}
	
	public void MoreButton_OnClickListener() {
		audio.Play ();
		Application.OpenURL (EvnotorAds.Instance.MoreFunURL ());
		EvnotorAds.Instance.LogScreen ("More Button click");
	}
	
	public	void BusButton_OnClickListener(){
		audio.Play ();
		Application.LoadLevel ("BusSelectionScene");
		
	}
	
	void OnApplicationPause(bool pause)
	{
	}
	void OnApplicationResume()
	{
	}
	
	void OnApplicationQuit() {
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		
	}
	public void RemoveAdsButton() {
		handlerIAPItem ("com.vg.offroadtouristlimodriver.removeads");
	}
	
	public void handlerIAPItem(string id) {
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}
	
	public void PurchaseSuccessful(string Id) {
		PlayerPrefs.SetInt ("RMAds", 1);
		EvnotorPELDERIXUtills.removeAds ();
		removeAdsButton.SetActive (false);
		PlayerPrefs.Save ();
	}
	
	public void PurchaseCanceled(string id) {
		
	}

}
