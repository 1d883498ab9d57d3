using UnityEngine;

/// <summary>
/// Buttons for the new-bus pop-up.
/// </summary>
public class NewBusUnlockedPopUp : MonoBehaviour {

	public GameObject newBusPopUp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only hides the pop-up, so it can be shown again later.
	/// </summary>
	public void LaterFunction()
	{
		newBusPopUp.SetActive (false);
	}
	public void GetFunction()
	{
		// The scene is loaded by name and must be in the build settings.
		Application.LoadLevel ("BusSelectionScene");
	}
}
