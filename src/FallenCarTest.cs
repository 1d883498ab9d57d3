/*
 * Each frame, once the car is below height 30, sends IncrementHeight to the main camera and times
 * how long the car moves slower than 1 unit per second. When that time passes
 * FallenMaximumStillDuration, it shows gameOverDialog.
 */
using UnityEngine;

public class FallenCarTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		bool carStill = false;

		if(transform.position.y < 30)
		{
			GameObject maincam = GameObject.Find("Main Camera");
			maincam.SendMessage("IncrementHeight");
			
			if (rigidbody.velocity.magnitude < 1)
			{
				carStill = true;							
				FallenCurrentStillDuration += Time.deltaTime;			
			}
		}
		
		// Any moving frame, or any frame above height 30, resets the timer, so the 5 seconds (the
		// default) must be continuous.
		if (carStill==false)
		{
			FallenCurrentStillDuration = 0;
		}
		
		if (FallenCurrentStillDuration > FallenMaximumStillDuration)
		{
			gameOverDialog.SetActive(true);
		}
	}

		
	public float FallenCurrentStillDuration;
	public float FallenMaximumStillDuration = 5.0f;
	
	public GameObject gameOverDialog;
}
