/*
 * Types out the label's starting text one character every 0.075 s, playing the attached sound for
 * each character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour {

	public string Text;
	public Text MyText;

	void Start () {
		Text = MyText.text;
		MyText.text = string.Empty;
		// The coroutine runs up to its first yield inside StartCoroutine, so the first character
		// and its sound come before the volume is lowered.
		StartCoroutine (StartTextAnimation ());
		audio.volume = 0.1f;
	}

	IEnumerator StartTextAnimation()
	{
		for (int i = 0; i < Text.Length; i++) {
			MyText.text += Text[i];
			audio.Play();
			yield return new WaitForSeconds(0.075f);
		}
	}
	
	void Update () {
	
	}
}
