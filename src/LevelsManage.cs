/*
 * Turns progress markers on or off from the LevelN PlayerPrefs keys written by the LevelSelection2
 * click handlers. Start runs once, and an else-if chain scans Level1 up to Level10. The first key
 * equal to 1 picks the branch, so the lowest level key set wins. This is the opposite of the
 * unlock logic in LevelSelection2, where the highest key wins.
 */
using UnityEngine;

/// <summary>
/// Shows progress markers for the level stored in the LevelN keys. It acts only when
/// LevelSelectionScript.levelsPanel is 2; otherwise every marker keeps its scene state.
/// </summary>
public class LevelsManage : MonoBehaviour {
public GameObject Lev_1,Lev_2,Lev_3,Lev_4,Lev_5,Lev_6,Lev_7,Lev_8,Lev_9,Lev_10;

	// Use this for initialization
	void Start () {

	if(LevelSelectionScript.levelsPanel==2)
	{

			// Because the chain stops at the first match, stale higher keys are ignored here: with
			// Level3=1 and Level6=1, the Level3 branch runs. If no key is 1, no marker is changed.
			if (PlayerPrefs.GetInt ("Level1") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level2") == 1) {
			// Lev_1 is turned on in every branch. Each branch from Level2 on also turns on only
			// its own marker and turns the rest off, so at most two markers are visible.
			Lev_1.SetActive (true);
			Lev_2.SetActive (true);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level3") == 1) {
			// Lev_2 is switched off here even though level 2 comes before level 3. Only the first
			// marker and the matched level's marker show, not the levels in between.
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (true);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level4") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (true);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level5") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (true);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level6") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (true);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level7") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (true);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level8") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (true);
			Lev_9.SetActive (false);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level9") == 1) {
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (true);
			Lev_10.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("Level10") == 1) {
			// Level10 is checked last, so its marker shows only when Level1 through Level9 are all
			// not 1, as after Level10Click clears them.
			Lev_1.SetActive (true);
			Lev_2.SetActive (false);
			Lev_3.SetActive (false);
			Lev_4.SetActive (false);
			Lev_5.SetActive (false);
			Lev_6.SetActive (false);
			Lev_7.SetActive (false);
			Lev_8.SetActive (false);
			Lev_9.SetActive (false);
			Lev_10.SetActive (true);
		}
	}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
