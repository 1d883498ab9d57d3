/*
 * Holds a timeBg reference; Start and Update do nothing.
 */
using UnityEngine;

public class TimeEnable_Disable : MonoBehaviour {
	public GameObject timeBg;
	void Start () {
		
	}
	
	void Update () {
		
	}
}
