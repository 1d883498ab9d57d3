/*
 * Tracks damage as a growing health-bar x scale: each ReduceHealth call adds 0.05, so starting
 * from zero, twenty hits reach 1. At 1 the bus is made kinematic and hidden, and the game-over
 * dialog appears four seconds later.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealthScript : MonoBehaviour {

	public Transform healthBar;
	public GameObject gameOverDialog;

	float scaleReduceVal;
	void Start () {
		scaleReduceVal = 0.05f;
	}

	public void ReduceHealth()
	{
		audio.Play ();
		Vector2 healthBarScale=healthBar.localScale;
		healthBarScale.x +=scaleReduceVal;
		healthBar.localScale = healthBarScale;

		if(healthBar.localScale.x >= 1)
		{
			healthBarScale.x =  1;
			healthBar.localScale = healthBarScale;
			GameObject go = GameObject.Find("Bus");
			go.GetComponent<Rigidbody>().isKinematic = true;
			// The coroutine runs on this object, not on the bus, so deactivating the bus on the
			// next line does not stop it.
			StartCoroutine(ShowGameOverDialog(4.0f));
			go.SetActive(false);	
		}
	}
	IEnumerator ShowGameOverDialog(float delay)
	{
		yield return new WaitForSeconds(delay);
		DisplayGameOver();
	}
	public void DisplayGameOver()
	{
		gameOverDialog.SetActive(true);		
	}
}
