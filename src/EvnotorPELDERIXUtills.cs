/*
 * Static helpers that send ad, purchase-flag, feedback and analytics calls to the EvnotorAds
 * singleton. A "RemoveAds" PlayerPrefs flag, set by removeAds, gates showAd and showBanner. The
 * rewarded video, the exit ad and banner hiding do not check it.
 */
using UnityEngine;

public class EvnotorPELDERIXUtills
{
    private static string fullClassName = "com.pelderix.evnotorgssutils.Utills";
    private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
    /// <summary>
    /// Asks the Android-side Java class to show its exit dialog, then shows ad slot 0 without
    /// checking the RemoveAds flag.
    /// </summary>
    public static void showExitAd()
    {
        AndroidJavaClass jc = new AndroidJavaClass(fullClassName);
        if (jc != null)
        {
            jc.CallStatic("showExitDialog");
        }

        EvnotorAds.Instance.ShowAd(0);
    }

    public static void removeAds()
    {
        // The flag is saved first, so later showAd and showBanner calls stay silent even after a
        // restart.
        PlayerPrefs.SetInt("RemoveAds", 1);

        EvnotorAds.Instance.hideAllAds();
        EvnotorAds.Instance.HideBanner();
    }

    private static bool areAdsRemoved()
    {
        int removeAds = PlayerPrefs.GetInt("RemoveAds", 0);
        if (removeAds == 1)
            return true;

        return false;
    }

    public static void showAd(int index)
    {
        Debug.Log("Call sent for showAd in Utils.");
        if (!areAdsRemoved())
            EvnotorAds.Instance.ShowAd(index);
        else
        {
            Debug.Log("Ads Are Removed. No Ads will be Shown.");
        }
    }

    public static void showBanner()
    {
        if (!areAdsRemoved())
        {
            Debug.Log("Call sent for showBanner in Utils.");
            EvnotorAds.Instance.showAdmobBanner();
        }
        else
        {
            Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
        }
    }

    public static void hideBanner()
    {
        Debug.Log("Hiding Banner in Utils.");
        EvnotorAds.Instance.hideAdmobBanner();
    }

    public static void showRewardedVideo()
    {
        Debug.Log("Call sent for showAd Rewarded in Utils.");
        EvnotorAds.Instance.ShowAd(4);
    }
    public static void SendEmail(string subject)
    {
        string body = "Please Type Your Feedback Below";
        subject = MyEscapeURL(subject);
        body = MyEscapeURL(body);
        Application.OpenURL("mailto:" + EvnotorAds.Instance.SupportEmail() + "?subject=" + subject + "&body=" + body);
    }
    public static string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
	public static void logScreen(string screenName){
		EvnotorAds.Instance.LogScreen(screenName);
		Debug.Log("Google Analytics Loged");
		// Firebase errors are swallowed so they never reach the caller; the Google Analytics call
		// above is outside this guard.
		try{
			EvnotorAds.Instance.firebase.LogEvent(screenName,"UserDid","Seen");
			Debug.Log("Firebase Logged");
		}
		catch(System.Exception){}
	}
}
