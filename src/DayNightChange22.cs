/*
 * Reads the saved "Selected Level" once at startup and sets up the scene for it. It switches which
 * of two environment roots is active, enables that level's destination object, and for some levels
 * swaps the skybox, ambient colour and light colour.
 */
using UnityEngine;

public class DayNightChange22 : MonoBehaviour
{

	public Material mat1;
	public Material mat2;
	public Material mat3;
	public GameObject environ1;
	public GameObject environ2;
	public GameObject Destinationlevel2;
	public GameObject Destinationlevel3;
	public GameObject Destinationlevel4;
	public GameObject Destinationlevel5;
	public GameObject Destinationlevel6;
	public Light lig;

	void Start ()
	{
		// A missing key reads as 0 and matches no branch, so nothing changes. Levels 7 and 8 only
		// switch environments, and levels 5 and 6 keep the skybox and lighting already in the
		// scene.
		if (PlayerPrefs.GetInt ("Selected Level") == 1) {
			environ1.SetActive (true);
			environ2.SetActive (false);
			RenderSettings.skybox = mat1;
			// Ambient brightness differs per level: 0.6 here, 0.9 for level 2, and 0.3 for levels
			// 3 and 4.
			RenderSettings.ambientLight = new Color (0.6f, 0.6f, 0.6f, 0.6f);
			lig.color = Color.gray;
		} else if (PlayerPrefs.GetInt ("Selected Level") == 2) {
			Destinationlevel2.SetActive (true);
			environ1.SetActive (false);
			environ2.SetActive (true);
				
			RenderSettings.skybox = mat2;
			RenderSettings.ambientLight = new Color (0.9f, 0.9f, 0.9f, 0.9f);
			lig.color = Color.gray;
		} else if (PlayerPrefs.GetInt ("Selected Level") == 3) {
			environ1.SetActive (true);
			environ2.SetActive (false);
			Destinationlevel3.SetActive (true);
			RenderSettings.skybox = mat3;
			RenderSettings.ambientLight = new Color (0.3f, 0.3f, 0.3f, 0.3f);
			lig.color = Color.blue;
		} else if (PlayerPrefs.GetInt ("Selected Level") == 4) {
			environ1.SetActive (false);
			environ2.SetActive (true);
			Destinationlevel4.SetActive (true);
			// Level 4 reuses mat1 but leaves lig's colour as it was.
			RenderSettings.skybox = mat1;
			RenderSettings.ambientLight = new Color (0.3f, 0.3f, 0.3f, 0.3f);
		} else if (PlayerPrefs.GetInt ("Selected Level") == 5) {
			environ1.SetActive (true);
			environ2.SetActive (false);
			Destinationlevel5.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Selected Level") == 6) {
			environ1.SetActive (false);
			environ2.SetActive (true);
			Destinationlevel6.SetActive (true);
		} else if (PlayerPrefs.GetInt ("Selected Level") == 7) {
			environ1.SetActive (true);
			environ2.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Selected Level") == 8) {
			environ1.SetActive (false);
			environ2.SetActive (true);
		}
	}
}
