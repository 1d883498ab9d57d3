/*
 * Drives a bus-picking screen. A row of buses slides sideways 155 units per step with iTween, and
 * selectedBusNum, kept between 1 and 5, picks which child is shown. Unlock state lives in the
 * PlayerPrefs keys "Bus1", "Bus2" and so on. These are set when stored XP reaches each entry of
 * cost, or after a purchase succeeds. Every move calls CheckForUnlock, which either shows the lock
 * overlay or saves the bus as "Selected Bus". isMovingBus blocks new moves until the tween's
 * oncomplete callback clears it.
 */
using UnityEngine;

using UnityEngine.UI;

public class BusSelectionScript : MonoBehaviour,IGSSInAppPurchases
{
	
	public GameObject buses; 
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject backButton;
	public GameObject unlockAllButton;
	public GameObject watchVideoButton;
	public GameObject lockedImg;
	public Text XPText;
	public Text costText;
	
	public int[] cost;
	bool isMovingBus;
	int selectedBusNum;
	
	void Awake()
	{
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// The default of 1 starts a first visit on the first bus, and the arrow at either end (1
		// or 5) is hidden.
		selectedBusNum = PlayerPrefs.GetInt("Selected Bus",1);
		if(selectedBusNum == 5)
			rightButton.SetActive(false);
		else if(selectedBusNum == 1)
			leftButton.SetActive(false);
		if(PlayerPrefs.GetInt("Bus3",0) == 1)
		{
			unlockAllButton.SetActive(false);
			lockedImg.SetActive(false);
		}
	}
	
	void Start () 
	{
	  int xp = PlayerPrefs.GetInt("XP", 0);
	  XPText.text = xp.ToString("n0");
	  // i starts at 1 so that cost[i-1] pairs with the key "Bus"+i; with cost {0, 500} and 600 XP,
	  // both Bus1 and Bus2 become 1.
	  for(int i=1; i <= cost.Length; i++)
	  {
		 if(xp >= cost[i-1])
		 {
			PlayerPrefs.SetInt("Bus"+i,1);
			lockedImg.SetActive(false);
		 }
	  }
	  ShowSelectedBus();
	}
	
	
	void Update () {
	
	}

	public void watch_video()
	{
		EvnotorPELDERIXUtills.showAd (4);
	}

	public void onRewardedVideoAdShown()
	{
		PlayerPrefs.SetInt("XP",PlayerPrefs.GetInt("XP",0)+300);
		int xp = PlayerPrefs.GetInt("XP", 0);
		XPText.text = xp.ToString("n0");
		PlayerPrefs.Save();
	}

	
	
	void ShowSelectedBus()
	{
		// Slides the row from its scene position to the saved bus; for bus 3 that is -155*2 = -310
		// along x.
		iTween.MoveBy(buses,iTween.Hash("x",-155f*(selectedBusNum-1),"time",0.8f,"oncomplete","updateBusMovingFlag","oncompletetarget",gameObject));
		CheckForUnlock();
	}
	
	public void NextButton()
	{
		audio.Play();
		Application.LoadLevel("LevelSelectionScroll");
	}
	
	public void LeftNavButton_OnClick()
	{
		audio.Play();
		if(isMovingBus)
			return;
		
		isMovingBus = true;
		iTween.MoveBy(buses,iTween.Hash("x",155f,"time",0.8f,"oncomplete","updateBusMovingFlag","oncompletetarget",gameObject));
		selectedBusNum--;
		
		// Arrow visibility changes only at the edges: reaching 1 hides the left arrow, and coming
		// back from 5 to 4 restores the right one.
		if(selectedBusNum == 1)
			leftButton.SetActive(false);
		if(selectedBusNum == 4)
			rightButton.SetActive(true);
		
		
		CheckForUnlock();
	}
	
	public void RightNavButton_OnClick()
	{
		audio.Play();
		if(isMovingBus)
			return;
		
		isMovingBus = true;
		iTween.MoveBy(buses,iTween.Hash("x",-155f,"time",0.8f,"oncomplete","updateBusMovingFlag","oncompletetarget",gameObject));
		selectedBusNum++;
		
		if(selectedBusNum == 5)
			rightButton.SetActive(false);
		if(selectedBusNum == 2)
			leftButton.SetActive(true);
		
		CheckForUnlock();
	}
	
	void updateBusMovingFlag()
	{
		isMovingBus = false;
	}
	
	public void BackButtonClick()
	{
		PlayerPrefs.SetInt ("ChartBoastPart", 0);
		audio.Play();
		Application.LoadLevel("MainMenu");
	}



	public void incentivizeUsers()
	{
		PlayerPrefs.SetInt("XP",PlayerPrefs.GetInt("XP")+100);
		XPText.text = PlayerPrefs.GetInt("XP",0).ToString("n0");

	}

	void CheckForUnlock()
	{
		if(PlayerPrefs.GetInt("Bus"+selectedBusNum,0) == 0)
		{
			lockedImg.SetActive(true);
			// selectedBusNum-1 indexes cost, so cost needs an entry for every bus the arrows can
			// reach.
			costText.text = "You need "+cost[selectedBusNum-1].ToString("n0")+"XP to unlock this Bus";
		}
		else
		{	
			lockedImg.SetActive(false);
			PlayerPrefs.SetInt("Selected Bus",selectedBusNum);
		}
		
		// Turns the shown bus to a fixed yaw whether or not it is unlocked.
		buses.transform.GetChild(selectedBusNum-1).localEulerAngles = new Vector3(0f,214.2547f,0f);
	}

	void OnApplicationPause(bool pause){
	}
	
	void OnApplicationResume()
	{
	}
	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		
	}


	public void UnlockAllBusClick()
	{
		audio.Play ();
		handlerIAPItem("com.vg.offroadtouristlimodriver.unlock_all");
	}
	public void handlerIAPItem(string id)
	{
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}
	public void PurchaseSuccessful(string Id)
	{
		// Sets one key per child of buses, so the count of unlocked buses follows the scene rather
		// than the length of cost.
		for(int i=1; i <= buses.transform.childCount; i++)
		{
			PlayerPrefs.SetInt("Bus"+i,1);
		}
		lockedImg.SetActive (false);
		PlayerPrefs.SetInt("Selected Bus",selectedBusNum);
	}
	public void PurchaseCanceled(string id)
	{
	}
	
}
