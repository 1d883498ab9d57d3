// Stand-in for EvnotorAds, the ad and analytics service: no ad network or analytics here. Each call
// is logged and kept in calls for the host and tests to read; the addresses are placeholder
// settings on example.com.
using System.Collections.Generic;
using UnityEngine;

public class EvnotorAds
{
	static EvnotorAds instance;

	public static EvnotorAds Instance { get { return instance ?? (instance = new EvnotorAds()); } }

	/// <summary>Every call, in order, e.g. "ShowAd 1" or "LogScreen Showing Main Menu".</summary>
	public readonly List<string> calls = new List<string>();
	public Firebase firebase;

	EvnotorAds() { firebase = new Firebase(this); }

	void Record(string call)
	{
		calls.Add(call);
		Debug.Log("EvnotorAds: " + call);
	}

	public void ShowAd(int index) { Record("ShowAd " + index); }

	public void hideAllAds() { Record("hideAllAds"); }

	public void HideBanner() { Record("HideBanner"); }

	public void showAdmobBanner() { Record("showAdmobBanner"); }

	public void hideAdmobBanner() { Record("hideAdmobBanner"); }

	public void LogScreen(string screenName) { Record("LogScreen " + screenName); }

	public string SupportEmail() { return "support@example.com"; }

	public string MoreFunURL() { return "https://example.com/more-games"; }

	public string RateUsURL() { return "https://example.com/rate-us"; }

	public class Firebase
	{
		readonly EvnotorAds ads;

		internal Firebase(EvnotorAds ads) { this.ads = ads; }

		public void LogEvent(string name, string parameter, string value)
		{
			ads.Record("LogEvent " + name + " " + parameter + " " + value);
		}
	}
}
