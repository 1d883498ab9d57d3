/*
 * Drives one playthrough: the main menu, bus and level selection, a completed level, the next
 * level lost by leaving the road, and the return to the menu. It reaches the game only as Unity
 * would. A scene load takes effect at the next Engine.Frame, so each click or LoadLevel is
 * followed by a frame before the new scene's scripts are found with Engine.Find. Say and Enter
 * print, while Check counts misses in the shared failures counter. Main returns 1 once any step or
 * logged error has missed.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the first scene, builds each scene the scripts load, runs frames,
/// presses buttons through the scripts' click handlers and reports triggers as the physics engine
/// would. Prints what a player would read; exits 1 when a step misses its outcome.
/// </summary>
public static class Program
{
	static int failures;

	public static int Main()
	{
		Scenes.Install();
		Application.LoadLevel("MainMenu");
		// The load only marks the scene pending; this frame builds it first, then runs Start and
		// Update.
		Engine.Frame(0.02f);
		Enter();
		Say("music playing: " + (bool)GameObject.Find("Music") + "; ads asked: " + Ads());
		Check(GameObject.Find("Music") && !Ads().Contains("ShowAd 1"), "the first visit creates the music and skips the interstitial");

		Engine.Find<MainMenuScript>().Play_OnClickListener();
		Engine.Frame(0.02f);
		Enter();
		BusSelectionScript buses = Engine.Find<BusSelectionScript>();
		Say("XP: " + buses.XPText.text + "; selected bus: " + PlayerPrefs.GetInt("Selected Bus"));
		buses.RightNavButton_OnClick();
		// Advances game time by about a second in 0.1 s frames before the locked state is read.
		Run(1f);
		Say("Right: bus 2 " + (buses.lockedImg.activeSelf ? "locked" : "open") + ": " + buses.costText.text);
		Check(buses.lockedImg.activeSelf && PlayerPrefs.GetInt("Selected Bus") == 1, "bus 2 is locked and bus 1 stays selected");

		buses.NextButton();
		Engine.Frame(0.02f);
		Enter();
		LevelSelectionScript levels = Engine.Find<LevelSelectionScript>();
		levels.LevelButtonClick(3);
		// LoadLevel changes loadedLevelName at once, so an unchanged name shows the click loaded
		// nothing.
		Say("level 3 is locked: still in " + Application.loadedLevelName);
		Check(Application.loadedLevelName == "LevelSelectionScroll", "a locked level is ignored");
		levels.LevelButtonClick(1);
		Say("level 1 picked");
		// The click's scene name shows before any frame; the frame builds that scene, whose
		// scripts may load the one printed next.
		Enter();
		Engine.Frame(0.02f);
		Enter();
		GameObject bus = GameObject.Find("Bus");
		Say("bus at " + bus.transform.position + ", spawn 1 at " + GameObject.Find("Spawn 1").transform.position);
		// Scenes puts spawn i at x = 100 × i under a parent at the origin, so spawn 1 gives x =
		// 100.
		Check(bus.transform.position.x == 100f, "the bus stands at level 1's spawn");
		for (int i = 0; i < 3; i++) {
			Engine.Frame(1f);
			if (i == 0)
				Say("objective: " + Engine.Find<GamePlayScript>().objText.text);
			Say("timer: " + Engine.Find<TimerScript>().timerText.text);
		}
		Check(Engine.Find<TimerScript>().timerText.text == "4:57", "the timer counts the level time down");

		// Stands in for physics: each script on the bus with an OnTriggerEnter method gets the
		// stop's collider.
		bus.SendMessage("OnTriggerEnter", GameObject.Find("Stand Target").GetComponent<Collider>());
		Say("the bus reaches its stop: animated camera " + (GameObject.Find("Animated Camera") ? "on" : "off"));
		Check(GameObject.Find("Animated Camera"), "the stop turns the animated camera on");
		// The camera's animation ends by showing the level-complete dialog.
		GameCompleteScript complete = Engine.Find<GameCompleteScript>();
		// Activating it outside a scene build runs its scripts' Awake and OnEnable at once.
		complete.gameObject.SetActive(true);
		Engine.Frame(0.02f);
		Say("level complete: XP " + complete.xpText.text + ", levels unlocked " + PlayerPrefs.GetInt("Levels Unlocked"));
		Check(PlayerPrefs.GetInt("XP") == 1000 && PlayerPrefs.GetInt("Levels Unlocked") == 2, "level 1 gives 1000 XP and unlocks level 2");

		complete.NextButtonClick();
		Say("Next");
		Enter();
		Engine.Frame(0.02f);
		Enter();
		Engine.Frame(0.5f);
		Say("selected level: " + PlayerPrefs.GetInt("Selected Level") + "; objective: " + Engine.Find<GamePlayScript>().objText.text);
		GameObject.Find("Bus").SendMessage("OnTriggerExit", GameObject.Find("Road").GetComponent<Collider>());
		GameObject gameOver = Engine.Find<GameFailScript>().gameObject;
		float left = 0f;
		// Waits in 0.1 s frames for at most 5 s; left then holds the seconds until the game-over
		// dialog showed. The check allows for float error from summing 0.1.
		while (!gameOver.activeSelf && left < 5f) {
			Engine.Frame(0.1f);
			left += 0.1f;
		}
		Say("the bus left the road: game over after " + left.ToString("0.0") + " s");
		Check(gameOver.activeSelf && Math.Abs(left - 2.6f) < 0.05f, "leaving the road ends the game about 2.6 s later");

		Engine.Frame(0.02f);
		// Clears the ad log so the final check sees only calls from the second menu visit.
		EvnotorAds.Instance.calls.Clear();
		Engine.Find<GameFailScript>().MainMenuButtonClick();
		Say("Main menu");
		Enter();
		Engine.Frame(0.02f);
		Enter();
		Engine.Frame(0.02f);
		Say("ads asked: " + Ads());
		Check(Ads().Contains("ShowAd 1"), "the main menu shows ad 1 on later visits");

		// Any logged error fails the run, except SendMessage calls that found no receiver.
		foreach (string fault in Debug.messages.Where(m => m.StartsWith("Error:") && !m.Contains("has no receiver")))
			Check(false, fault);
		Console.WriteLine(failures == 0 ? "\nPlaythrough complete." : "\n" + failures + " step(s) missed their outcome.");
		return failures == 0 ? 0 : 1;
	}

	static void Enter() { Console.WriteLine("== " + Application.loadedLevelName); }

	static void Say(string text) { Console.WriteLine("   " + text); }

	static string Ads() { return string.Join(", ", EvnotorAds.Instance.calls.Where(c => !c.StartsWith("LogScreen"))); }

	static void Run(float seconds)
	{
		for (float t = 0f; t < seconds; t += 0.1f)
			Engine.Frame(0.1f);
	}

	static void Check(bool outcome, string step)
	{
		if (!outcome) {
			failures++;
			Console.WriteLine("   FAILED: " + step);
		}
	}
}
