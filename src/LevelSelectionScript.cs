/*
 * Drives the level-selection screen for two level sets, whose progress is kept in the PlayerPrefs
 * keys Levels Unlocked and Levels Unlocked2. Opening a panel hides the other menu objects and
 * removes the lock overlay from each unlocked button. Picking a level stores its number, copies
 * that level's objective, stop count, passenger count and time limit into PlayerPrefs through
 * GetLevelData, and loads the shared level scene through Loading. The unlock-all purchase sets
 * UnlockAll, and Start then treats all ten levels as open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour,IGSSInAppPurchases {

	/// <summary>
	/// Per-set unlock counts, counted from 1.
	/// </summary>
	int totalUnlockedLevels,totalUnlockedLevels2;
	public GameObject watchAdsButton;
	public Transform  objectiveDialogs;
	int selectedLevel,selectedLevel2;
	public static int levelsPanel=0;
	public GameObject UnlockAll,endlessLevelObject,endlessLevelLockedObject;
	public GameObject LevelsObject,allLevelsObject,allLevelsObject2,ChallengingLevels , endlessDialoug;
	public static int Level_Number;
	/// <summary>
	/// Indexed by level number minus one; this array and the three below it each hold ten entries,
	/// one per level.
	/// </summary>
	string[] missionObjectives = {
		"Pick up the Tourist and Drop him to the next stop",
		"Pick up Tourists and Drop them to the check post",
		"Pick up the tourist and drop them to the hill top",
		"Pick tourist and drop them to the check point",
		"Pick up tourists and Drop them to the check post",
		"Pick the tourist up and go to the hill top",
		"Pick up tourists and Drop them to the check post",
		"Pick up tourist and Drop them to the next stop",
		"Pick up the tourist to the hill top",
		"Pick up tourist and Drop them to the check post"
		
	};
	
	/// <summary>
	/// Read in parallel with missionObjectives. For example, level 6 has 3 stops, 6 passengers and
	/// a Level Time of 305.
	/// </summary>
	int[] busStops = {1,1,2,1,1,3,1,4,2,5};
	int[] passengers = {1,2,4,3,1,6,3,7,5,11};
	int[] time = {300,300,320,320,380,305,320,320,310,280};
	

	void Awake()
	{
		EvnotorPELDERIXUtills.hideBanner ();
	}
	public void endlessLevel()
	{
		// Removes the Music object that MainMenuScript keeps across scenes before loading the
		// endless scene.
		Destroy (GameObject.FindGameObjectWithTag("Music"));
		Application.LoadLevel("Endless_Level");
	}
	public void endlessDialougDisplay()
	{
		endlessDialoug.SetActive(true);
	}
	public void endlessDialougDisplayOK()
	{
		endlessDialoug.SetActive(false);

	}
	public void AllLevels()
	{
		allLevelsObject.SetActive (true);
		endlessLevelObject.SetActive (false);
		LevelsObject.SetActive (false);
		ChallengingLevels.SetActive (false);
		endlessLevelLockedObject.SetActive (false);
		// Refreshes the lock overlays each time the panel opens, so levels unlocked since then
		// appear open.
		CheckUnlockedLevels ();

	}
	public void ChallengingLevelsClick()
	{
		allLevelsObject2.SetActive (true);
		endlessLevelObject.SetActive (false);
		LevelsObject.SetActive (false);
		ChallengingLevels.SetActive (false);
		endlessLevelLockedObject.SetActive (false);
		CheckUnlockedLevels2 ();
	
	}
	void Start () {
		PlayerPrefs.SetInt ("ChartBoastPart", 1);

		// With the purchase, all ten levels count as unlocked and Start returns early, which skips
		// the overlay pass and the screen log. Levels Unlocked is also raised to 10, so Update and
		// GameCompleteScript read the full count.
		if (PlayerPrefs.GetInt("UnlockAll",0) == 1)
		{
			UnlockAll.SetActive(false);
			endlessLevelLockedObject.SetActive(false);
			totalUnlockedLevels = 10;
			PlayerPrefs.SetInt ("Levels Unlocked", 10);
			return;
		}
		else
		{
			totalUnlockedLevels = PlayerPrefs.GetInt("Levels Unlocked",1);
			CheckUnlockedLevels ();
		}
		EvnotorAds.Instance.LogScreen("Level Selection Scene");
	}
	void Update()
	{
		// Checked every frame, so the endless-mode lock hides as soon as four levels of the first
		// set are unlocked.
		if (PlayerPrefs.GetInt ("Levels Unlocked") >= 4) {
			endlessLevelLockedObject.SetActive (false);
		}
	}
	
	void CheckUnlockedLevels()
	{
		// Child i of Levels is the button for level i+1, and its child 0 is the lock overlay. The
		// loop starts at 1, so the level 1 button is left as it is. For example, with 3 unlocked,
		// buttons 1 and 2 lose their overlays.
		GameObject go = GameObject.Find ("Levels");
		for (int i = 1; i < 10; i++) {
			if(i<totalUnlockedLevels)
			{
				Transform t = go.transform.GetChild (i);
				print("Level trans : "+t);
				t.GetChild (0).gameObject.SetActive (false);
			}
		}
		
	}
	void CheckUnlockedLevels2()
	{
		// Reads the count fresh on every call instead of caching it in Start.
		totalUnlockedLevels2 = PlayerPrefs.GetInt("Levels Unlocked2",1);
		GameObject go = GameObject.Find ("Levels2");
		for (int i = 1; i < 10; i++) {
			if(i<totalUnlockedLevels2)
			{
				go.transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			}
		}
	}

	
	/// <summary>
	/// Lays out the ten buttons of the panel chosen by levelsPanel in rows: indices 0-3 at local y 144,
	/// 4-7 at -23, 8-9 at -185.
	/// </summary>
	void ButtonsAnimation()
	{
		if (levelsPanel == 1) {
			Transform t= transform.FindChild("Levels");
			for (int i=0; i<10; i++) {
				
				float yy =144.0f;
				
				if(i<=3)
				{
					
					yy=144.0f;
				}
				
				else if(i<=7)
				{
					
					yy=-23.0f;			
				}
				else
				{
					
					yy=-185.0f;
				}
				
				iTween.MoveTo (t.GetChild (i).gameObject, iTween.Hash ("y", yy ,"time" ,0.4f,"islocal" ,true));
				
			}
		} else if (levelsPanel == 2) {
			Transform t= transform.FindChild("Levels2");
			for (int i=0; i<10; i++) {
				
				
				float yy =144.0f;
				
				if(i<=3)
				{
					
					yy=144.0f;
				}
				
				else if(i<=7)
				{
					
					yy=-23.0f;			
				}
				else
				{
					
					yy=-185.0f;
				}
				
				iTween.MoveTo (t.GetChild (i).gameObject, iTween.Hash ("y", yy ,"time" ,0.4f,"islocal" ,true));
				
			}

		}
	}
	
	
	
	public void WatchAdButtonClick()
	{
	}
	public void BackButtonClick()
	{
		audio.Play ();
		// Back first closes whichever level panel is open and restores the main choices; only when
		// neither panel is open does it leave for the main menu.
		if (allLevelsObject.activeSelf) {
			allLevelsObject.SetActive(false);
			endlessLevelObject.SetActive(true);
			LevelsObject.SetActive(true);
			// The endless lock comes back only while fewer than four levels are unlocked and
			// UnlockAll is 0.
			if(PlayerPrefs.GetInt ("Levels Unlocked")<4)
			{
				if(PlayerPrefs.GetInt("UnlockAll",0) == 1)
				{
					endlessLevelLockedObject.SetActive(false);
				}
				else if(PlayerPrefs.GetInt("UnlockAll",0) == 0)
				{
					endlessLevelLockedObject.SetActive(true);
				}
			}
		}
		else if (allLevelsObject2.activeSelf) {
			allLevelsObject2.SetActive(false);
			endlessLevelObject.SetActive(true);
			LevelsObject.SetActive(true);
			if(PlayerPrefs.GetInt ("Levels Unlocked")<4)
			{
				if(PlayerPrefs.GetInt("UnlockAll",0) == 1)
				{
					endlessLevelLockedObject.SetActive(false);
				}
				else if(PlayerPrefs.GetInt("UnlockAll",0) == 0)
				{
					endlessLevelLockedObject.SetActive(true);
				}
			}		
		}
		else{
			Application.LoadLevel ("MainMenu");
		}
	}
	
	public void LevelButtonClick(int levelNum)
	{
		audio.Play ();
		// levelNum counts from 1, so with 3 unlocked, buttons 1 to 3 respond and higher ones do
		// nothing.
		if (levelNum > totalUnlockedLevels) {
			return;		
		}
		selectedLevel = levelNum;
		Level_Number = levelNum;
		
		PlayerPrefs.SetInt ("Selected Level", levelNum);
		// Must come after the SetInt above, because GetLevelData reads Selected Level back from
		// PlayerPrefs.
		GetLevelData ();
		Destroy (GameObject.FindGameObjectWithTag("Music"));
		GameConstants.sceneToLoad = "Level 1";
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		Application.LoadLevel ("Loading");
	}
	
	public void GetLevelData() {
		// Defaults to 1 when unset and expects 1 to 10, the range of the arrays. For example,
		// level 4 reads index 3: 1 stop, 3 passengers and a time of 320.
		selectedLevel = PlayerPrefs.GetInt ("Selected Level", 1);
		
		PlayerPrefs.SetInt ("Selected Level", selectedLevel);
		PlayerPrefs.SetString ("Objective", missionObjectives [selectedLevel - 1]);
		PlayerPrefs.SetInt ("Bus Stops Count", busStops [selectedLevel - 1]);
		PlayerPrefs.SetInt ("Passengers Count", passengers [selectedLevel - 1]);
		PlayerPrefs.SetInt ("Level Time", time [selectedLevel - 1]);
	}

	public void incentivizeUsers() {
		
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
	/*************************   in app purchase methods      **************************/
	public void UnlockAllLevelsButton() {
		handlerIAPItem ("com.vg.touristbusoffroad.unlockall");
	}
	/**********************     in app purchase callback methods   *********************/
	public void PurchaseSuccessful(string Id) {
		// Only the unlock-all product unlocks levels and reloads this scene to redraw it; every
		// successful purchase, this one included, also turns ads off.
		if(Id == "com.vg.touristbusoffroad.unlockall") {
			PlayerPrefs.SetInt("UnlockAll",1);
			UnlockAll.SetActive(false);
			Application.LoadLevel("LevelSelectionScroll");
		}
		PlayerPrefs.SetInt ("RMAds", 1);
		EvnotorPELDERIXUtills.removeAds ();
	}
	
	public void handlerIAPItem(string id) {
		// Passes this object as the target of the purchase callbacks below.
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}
	
	public void PurchaseCanceled(string id) {
		
	}
	/**************************************************************************************/
}
