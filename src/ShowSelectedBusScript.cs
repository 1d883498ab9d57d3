/*
 * Outside the Endless_Level scene, reads the saved bus and level numbers (1-based, default 1). It
 * turns on the matching child under textures and levels, and places this object at the matching
 * spawn's position and rotation.
 */
using UnityEngine;

public class ShowSelectedBusScript : MonoBehaviour {
	public Transform textures;
	public Transform levels;
	public Transform spawns;
	private int selectedBus;
	// Use this for initialization

	void Awake(){
		if (Application.loadedLevelName != "Endless_Level") {
			LevelSelectionScript obj = new LevelSelectionScript ();
			obj.GetLevelData ();
			selectedBus = PlayerPrefs.GetInt ("Selected Bus", 1);
			// Numbers are 1-based, so bus 3 turns on child index 2, and each child list must
			// follow that numbering.
			textures.GetChild (selectedBus-1).gameObject.SetActive (true);
			Transform onSpawn = spawns.GetChild (PlayerPrefs.GetInt ("Selected Level", 1) - 1);
			transform.position = onSpawn.position;
			transform.eulerAngles = onSpawn.eulerAngles;
			levels.GetChild (PlayerPrefs.GetInt ("Selected Level", 1) - 1).gameObject.SetActive (true);
		}
	}



	void OnApplicationPause(bool pause) {

		
	}
	void OnApplicationResume() {

	}
	
	void OnApplicationQuit() {

		
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called" );
	}   

	
}
