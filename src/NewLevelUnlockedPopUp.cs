using UnityEngine;

/// <summary>
/// Buttons for the new-levels pop-up.
/// </summary>
public class NewLevelUnlockedPopUp : MonoBehaviour {

	public GameObject newLevelsPopUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only deactivates the pop-up and leaves the current scene loaded.
	/// </summary>
	public void LaterFunction()
	{
		newLevelsPopUp.SetActive (false);
	}
	public void PlayFunction()
	{
		// The scene is loaded by name and must be in the build settings.
		Application.LoadLevel ("LevelSelectionScroll");
	}
}
