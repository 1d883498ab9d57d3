/*
 * At startup, enables d2 for saved level 2 or d3 for level 3; any other level enables neither.
 */
using UnityEngine;

public class EnableDestLevels : MonoBehaviour {
	public GameObject d2, d3;
	void Start () {
		if (PlayerPrefs.GetInt ("Selected Level") == 2) {

				d2.SetActive (true);



		} else if (PlayerPrefs.GetInt ("Selected Level") == 3) {

				d3.SetActive (true);



		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
