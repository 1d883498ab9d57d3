/*
 * Shows the objective for the level in Selected Level, writes that level's objective and counts
 * into PlayerPrefs, and leaves only the matching dialog active under objectiveDialogs. The start
 * button then loads a scene named after the level number, through Loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour {

	int selectedLevel;
	public Transform  objectiveDialogs;

	string[] missionObjectives = {
		"Pick 10 Policemen",
		"Find Gold Chest",
		"Kill 4 Hunters",
		"Kill 6 Fishermen",
		"Find 3 Gold Chest",
		"Destroy 3 Boats",
		"Destroy 6 Boats",
		"Destroy 6 Jet Skis",
		"Destroy 9 Jet Skis",
		"Kill 15 Fishermen"

	};
	
	/// <summary>
	/// Indexed by level number minus one, like missionObjectives; for example, level 3 stores a
	/// stop count of 4.
	/// </summary>
	int[] busStops = {1,1,4,6,3,3,6,6,9,15};
	int[] passengers = {1,0,0,0,0,0,0,0,0,0};
	void Start () {
		Text objectiveText = transform.FindChild ("Objective Text").GetComponent<Text>();
		selectedLevel = PlayerPrefs.GetInt ("Selected Level", 1);
		objectiveText.text = missionObjectives [selectedLevel - 1];
		PlayerPrefs.SetString ("Objective", missionObjectives [selectedLevel - 1]);
		PlayerPrefs.SetInt ("Bus Stops Count", busStops[selectedLevel-1]);
		PlayerPrefs.SetInt ("Passengers Count", passengers [selectedLevel - 1]);
		ShowObjDialog ();
		EvnotorAds.Instance.LogScreen ("ObjectiveScene");
	}
	public void ShowObjDialog() {
		for (int i = 0; i < objectiveDialogs.childCount; i++) {
			// Child i belongs to level i+1; for example, level 2 keeps child 1 and hides every
			// other child.
			if ((selectedLevel - 1) != i) {
				objectiveDialogs.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	public void StartButtonClick() {
		audio.Play ();
		Destroy (GameObject.Find ("Music"));
		// LevelSelectionScript sets Level 1 for every button, but this builds the name from the
		// number, for example Level3 with no space.
		GameConstants.sceneToLoad="Level"+selectedLevel;
		EvnotorAds.Instance.LogScreen ("Load Level "+GameConstants.sceneToLoad );
		Application.LoadLevel ("Loading");
	}

	public void BackButtonClick() {
		audio.Play ();
		Application.LoadLevel ("LevelSelectionScroll");
	}
	void OnApplicationQuit() {
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
}
