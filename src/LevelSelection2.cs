/*
 * Drives a level-selection screen: Start enables the level buttons from saved progress keys, and
 * each LevelNClick handler records progress, writes the chosen level's settings to PlayerPrefs and
 * opens the Loading scene. The settings come from four parallel ten-entry arrays indexed by level
 * minus one, read through the matching GetLevelDataN method. Data passes between scenes only
 * through PlayerPrefs and the static GameConstants.sceneToLoad. Every handler sets sceneToLoad to
 * the same name, so the level to play is told apart only by the stored values. The LevelN keys
 * written here are read again by this Start and by LevelsManage.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection2 : MonoBehaviour
{

	/// <summary>
	/// Buttons for levels 2 to 10 only. Level 1 has no field, so Start never changes its button and
	/// it keeps whatever interactable state the scene gives it.
	/// </summary>
	public Button btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn10;
	/// <summary>
	/// Holds the level of the most recent GetLevelDataN call. It is used only as the base for the
	/// array index and as the value saved under Selected Level.
	/// </summary>
	int selectedLevel;
	/// <summary>
	/// Entry i describes level i+1. This array and the three below must stay the same length (ten)
	/// and in the same order, because each GetLevelDataN reads all four at the same index.
	/// </summary>
	string[] missionObjectives = { "Pick up the Tourist and Drop him to the next stop",
		"Pick up Tourists and Drop them to the check post" , "Pick up the tourist and drop them to the hill top",
		"Pick tourist and drop them to the check point", "Pick up tourists and Drop them to the check post","Pick the tourist up and go to the hill top",
		"Pick up tourists and Drop them to the check post","Pick up tourist and Drop them to the next stop","Pick up the tourist to the hill top","Pick up tourist and Drop them to the check post"};
	int[] busStops = { 1,1,2,1,1,3,1,4,2,5};
	int[] passengers = { 1,2,4,3,1,6,3,7,5,11};
	int[] time = { 300,300,320,320,380,305,320,320,310,280};
	// Use this for initialization
	void Start () {

		// Written as 1 every time this screen starts, before any progress check.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// GetInt returns 0 for a missing key, so a fresh install takes this progress branch. A
		// stored UnlockAll other than 0 or 1 matches neither branch and leaves every button as the
		// scene set it.
		if (PlayerPrefs.GetInt ("UnlockAll") == 0) {
			// These checks are separate ifs, not else-if, so each later match overwrites the
			// earlier one and the highest LevelN key equal to 1 decides the final state. Example:
			// with Level3=1 and Level6=1, the first block enables buttons 2 to 3, then the Level6
			// block enables 2 to 6 and disables 7 to 10. If only Level1 is 1, or no key is, no
			// block runs.
			if(PlayerPrefs.GetInt("Level2")==1)
			{
				// Each block sets all nine buttons: on up to its own level, off above it. A block
				// therefore fully defines the result whatever ran before it.
				btn2.interactable=true;
				btn3.interactable=false;
				btn4.interactable=false;
				btn5.interactable=false;
				btn6.interactable=false;
				btn7.interactable=false;
				btn8.interactable=false;
				btn9.interactable=false;
				btn10.interactable=false;
			}
			if(PlayerPrefs.GetInt("Level3")==1)
			{
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=false;
				btn5.interactable=false;
				btn6.interactable=false;
				btn7.interactable=false;
				btn8.interactable=false;
				btn9.interactable=false;
				btn10.interactable=false;
			}
			if(PlayerPrefs.GetInt("Level4")==1)
			{
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=false;
				btn6.interactable=false;
				btn7.interactable=false;
				btn8.interactable=false;
				btn9.interactable=false;
				btn10.interactable=false;
			}
			if(PlayerPrefs.GetInt("Level5")==1)
			{
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=true;
				btn6.interactable=false;
				btn7.interactable=false;
				btn8.interactable=false;
				btn9.interactable=false;
				btn10.interactable=false;
			}
			if (PlayerPrefs.GetInt ("Level6") == 1) {
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=true;
				btn6.interactable=true;
				btn7.interactable=false;
				btn8.interactable=false;
				btn9.interactable=false;
				btn10.interactable=false;
			}
			if (PlayerPrefs.GetInt ("Level7") == 1) {
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=true;
				btn6.interactable=true;
				btn7.interactable=true;
				btn8.interactable=false;
				btn9.interactable=false;
				btn10.interactable=false;
			}
			if (PlayerPrefs.GetInt ("Level8") == 1) {
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=true;
				btn6.interactable=true;
				btn7.interactable=true;
				btn8.interactable=true;
				btn9.interactable=false;
				btn10.interactable=false;

			}
			if (PlayerPrefs.GetInt ("Level9") == 1) {
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=true;
				btn6.interactable=true;
				btn7.interactable=true;
				btn8.interactable=true;
				btn9.interactable=true;
				btn10.interactable=false;
			}
			// Reaching Level10 enables every button, the same result as the UnlockAll branch
			// below.
			if (PlayerPrefs.GetInt ("Level10") == 1) {
				btn2.interactable=true;
				btn3.interactable=true;
				btn4.interactable=true;
				btn5.interactable=true;
				btn6.interactable=true;
				btn7.interactable=true;
				btn8.interactable=true;
				btn9.interactable=true;
				btn10.interactable=true;

			}
		} 
		else if (PlayerPrefs.GetInt ("UnlockAll") == 1) {
			// UnlockAll equal to 1 ignores the LevelN keys entirely.
			btn2.interactable=true;
			btn3.interactable=true;
			btn4.interactable=true;
			btn5.interactable=true;
			btn6.interactable=true;
			btn7.interactable=true;
			btn8.interactable=true;
			btn9.interactable=true;
			btn10.interactable=true;
		}
	
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void GetLevelData1()
	{
		// The GetLevelDataN methods differ only in this constant. The arrays are read at
		// selectedLevel - 1, so level 1 maps to index 0 and level 10 to index 9, the last valid
		// entry.
		selectedLevel = 1;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		// These four keys, together with Selected Level, are the only per-level data handed on,
		// since every click handler sets the same scene name.
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData2()
	{
		selectedLevel = 2;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel - 1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData3()
	{
		selectedLevel = 3;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel-1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData4()
	{
		selectedLevel = 4;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel-1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData5()
	{
		selectedLevel = 5;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel-1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData6()
	{
		// Worked lookup: level 6 reads index 5, giving 3 bus stops, 6 passengers and a time value
		// of 305.
		selectedLevel = 6;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData7()
	{
		selectedLevel = 7;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData8()
	{
		selectedLevel = 8;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData9()
	{
		selectedLevel = 9;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}
	public void GetLevelData10()
	{
		// Level 10 reads index 9: 5 bus stops, 11 passengers and a time value of 280.
		selectedLevel = 10;
		PlayerPrefs.SetInt("Selected Level",selectedLevel);
		PlayerPrefs.SetString("Objective",missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count",busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count",passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time",time[selectedLevel-1]);
	}

	/// <summary>
	/// Click handlers. Each one sets its LevelN key and clears the lower ones, so the lowest key
	/// that is 1 is the chosen level and the highest is the furthest reached. Start then unlocks
	/// buttons up to the furthest level on the next visit.
	/// </summary>
	public void Level1Click()
	{
		// Level 1 has no lower key to clear, so it only sets its own. Higher keys left at 1 from
		// earlier play stay set, which is what keeps the furthest level unlocked in Start.
		PlayerPrefs.SetInt ("Level1", 1);
		// Removes the object tagged Music before the scene changes. FindGameObjectWithTag returns
		// a single object, so at most one tagged object is destroyed per click.
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		// The level data is written to PlayerPrefs before the scene load, so it is already stored
		// when the next scene starts.
		GetLevelData1 ();
		// The target scene name is left in this static field and the Loading scene is opened next.
		// Changing the scene a level uses means changing this line in all ten handlers.
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level2Click()
	{
		// Clears Level1 so that LevelsManage, which takes the first key from Level1 upward that
		// equals 1, finds Level2 as the chosen level.
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData2 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level3Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		// Example: after playing level 5 and then choosing level 3, Level3 and Level5 are both 1.
		// Start still unlocks up to 5, while LevelsManage shows the marker for level 3.
		PlayerPrefs.SetInt ("Level3", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData3 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level4Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData4 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level5Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 0);
		PlayerPrefs.SetInt ("Level5", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData5 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level6Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 0);
		PlayerPrefs.SetInt ("Level5", 0);
		PlayerPrefs.SetInt ("Level6", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData6 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level7Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 0);
		PlayerPrefs.SetInt ("Level5", 0);
		PlayerPrefs.SetInt ("Level6", 0);
		PlayerPrefs.SetInt ("Level7", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData7 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level8Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 0);
		PlayerPrefs.SetInt ("Level5", 0);
		PlayerPrefs.SetInt ("Level6", 0);
		PlayerPrefs.SetInt ("Level7", 0);
		PlayerPrefs.SetInt ("Level8", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData8 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level9Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 0);
		PlayerPrefs.SetInt ("Level5", 0);
		PlayerPrefs.SetInt ("Level6", 0);
		PlayerPrefs.SetInt ("Level7", 0);
		PlayerPrefs.SetInt ("Level8", 0);
		PlayerPrefs.SetInt ("Level9", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData9 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
	public void Level10Click()
	{
		PlayerPrefs.SetInt ("Level1", 0);
		PlayerPrefs.SetInt ("Level2", 0);
		PlayerPrefs.SetInt ("Level3", 0);
		PlayerPrefs.SetInt ("Level4", 0);
		PlayerPrefs.SetInt ("Level5", 0);
		PlayerPrefs.SetInt ("Level6", 0);
		PlayerPrefs.SetInt ("Level7", 0);
		PlayerPrefs.SetInt ("Level8", 0);
		PlayerPrefs.SetInt ("Level9", 0);
		// Level10 is the highest key, so after this click Start enables every button regardless of
		// the lower keys.
		PlayerPrefs.SetInt ("Level10", 1);
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GetLevelData10 ();
		GameConstants.sceneToLoad="Level 1";
		Application.LoadLevel("Loading");
	}
}
