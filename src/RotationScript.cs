using UnityEngine;

public class RotationScript : MonoBehaviour {
	public float speed = 50f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Spins about the local Y axis at speed degrees per second; at 50 a full turn takes 7.2
		// seconds.
		transform.Rotate (0, 1f*speed*Time.deltaTime, 0);
	}
}
