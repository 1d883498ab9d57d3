using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh with the example's scenes, as Unity would.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Scenes.Install();
		PlayerPrefs.DeleteAll();
		Ads.Clear();
		GameConstants.sceneToLoad = "MainMenu";
		LevelSelectionScript.levelsPanel = 0;
	}

	protected static List<string> Ads { get { return EvnotorAds.Instance.calls; } }

	/// <summary>Loads the scene, runs its first frame and gives its script.</summary>
	protected static T Open<T>(string scene) where T : Component
	{
		Application.LoadLevel(scene);
		Engine.Frame(0.02f);
		return Engine.Find<T>();
	}

	protected static void Run(float seconds, float step = 0.1f)
	{
		for (int i = 0; i < Math.Round(seconds / step); i++)
			Engine.Frame(step);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>An object holding the script, wired before Awake as a scene holds it, then
	/// activated and run for a frame.</summary>
	protected static T Put<T>(Action<T> wire = null) where T : MonoBehaviour, new()
	{
		GameObject go = Scenes.Make(typeof(T).Name, null, false);
		go.AddComponent<AudioSource>();
		T script = go.AddComponent<T>();
		wire?.Invoke(script);
		go.SetActive(true);
		Engine.Frame(0.02f);
		return script;
	}

	protected static GameObject[] Objects(string prefix, int count, GameObject parent = null)
	{
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++)
			made[i] = Scenes.Make(prefix + (i + 1), parent);
		return made;
	}
}
