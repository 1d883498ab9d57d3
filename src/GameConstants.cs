/*
 * Static values shared across scenes, such as the scene LoadingScript loads next.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameConstants : MonoBehaviour {

	public static string sceneToLoad= "MainMenu";
	public static bool wasInGamePlay= false;
	public static int AdShowTime=0;
	public static int isGameOver = 0;
}
