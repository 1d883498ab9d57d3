/*
 * Each frame, turns this object toward target on the horizontal plane only. One second after being
 * enabled, it shows destination6 when level 6 is selected and switches target to the object named
 * target1.
 */
using UnityEngine;
using System.Collections;

public class PassengerSpawnLookatScript : MonoBehaviour {
	public Transform target;
	public GameObject destination6;
	void OnEnable()
	{
		StartCoroutine ("check");
	}
	void Update () {
	
		transform.LookAt (target);
		transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);

	}
	IEnumerator check()
	{
		yield return new WaitForSeconds(1.0f);
		if(PlayerPrefs.GetInt ("Selected Level")==6)
		{
			destination6.SetActive(true);		
		}
		target = GameObject.Find ("target1").transform;
		
	}
}
