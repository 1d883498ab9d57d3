/*
 * Handles the three buttons of a rate-us panel. Each button plays the root object's AudioSource,
 * stores "rateus" in PlayerPrefs (1 for like, 0 otherwise) and saves it, logs a click event on
 * Android or iOS, then hides this panel. The like button also opens the rate URL on Android. The
 * bug button first calls SendFeedbackMail.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class RateusScript : MonoBehaviour {
	
	AudioSource buttonSound;

	GameObject senderObj;

	[DllImport ("__Internal")]
	private static extern void sendMail(string subject);

	void Start () {
		// The sound source is looked up on the hierarchy root, so the panel must sit under a root
		// that has an AudioSource, and Start must have run before any click.
		buttonSound = this.transform.root.gameObject.GetComponent<AudioSource> ();
	}

	public void showRateUs(GameObject sender_){
		senderObj = sender_;
	}

	public void likeItButton_OnClickListener(){
		buttonSound.Play ();
		PlayerPrefs.SetInt ("rateus",1);
		PlayerPrefs.Save ();
		if(Application.platform == RuntimePlatform.Android){
			// Opening the URL is limited to Android, while the event log below also runs on
			// iPhone.
			Application.OpenURL(EvnotorAds.Instance.RateUsURL());
		}
		
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer)
		{
			EvnotorAds.Instance.LogScreen("Like It Button Click");
		}


		this.gameObject.SetActive (false);
		

	}

	public void notNowButton_OnClickListener(){
		buttonSound.Play ();
		PlayerPrefs.SetInt ("rateus",0);
		PlayerPrefs.Save ();
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer)
		{
			EvnotorAds.Instance.LogScreen("Not Now Button Click");
		}
		this.gameObject.SetActive (false);

	}

	public void bugButton_OnClickListener(){
		buttonSound.Play ();
		SendFeedbackMail ();
		PlayerPrefs.SetInt ("rateus",0);
		PlayerPrefs.Save ();
		if(Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer)
		{
			EvnotorAds.Instance.LogScreen("Bug Button Click ");
		}
		this.gameObject.SetActive (false);
	}

	public void SendFeedbackMail(){
		AndroidJavaObject emailComposer;
		AndroidJavaClass emailActivityClass = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		// Gets the object returned by the Java class's static "instance" method through Unity's
		// Android bridge.
		emailComposer = emailActivityClass.CallStatic<AndroidJavaObject> ("instance", new object[0]);
	}
}
