using UnityEngine;
using UnityEngine.UI;

public class ParkingFiller : MonoBehaviour {

	public Image FillerImage;
	float speed=3f;

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Awake runs before any Start, so the meter is already empty before other scripts' Start
	/// methods run. FillerImage must be assigned, or both lines throw.
	/// </summary>
	void Awake()
	{
		// Logs the fill amount left from the scene before it is reset to 0.
		Debug.Log ("Fill Ammount" + FillerImage.fillAmount.ToString ());
		FillerImage.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
