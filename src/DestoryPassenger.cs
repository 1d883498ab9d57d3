using UnityEngine;

/// <summary>
/// Only logs the name of whatever enters the trigger; the passenger field is never assigned.
/// </summary>
public class DestoryPassenger : MonoBehaviour {
	private GameObject passenger;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter( Collider col)
	{
		print("collided with : "+col.transform.name);
	}
}
