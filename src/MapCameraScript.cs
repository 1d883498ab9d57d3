/*
 * Each frame, rolls this camera around its z axis to match the bus's local y rotation.
 */
using UnityEngine;

public class MapCameraScript : MonoBehaviour {

	public Transform bus;
	void Start () {
	
	}
	
	void Update () {
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x,transform.localEulerAngles.y, bus.localEulerAngles.y);
	}
}
