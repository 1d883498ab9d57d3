/*
 * Loads the scene named in GameConstants.sceneToLoad as soon as it starts, after rescaling its
 * layout fields through Utils. animateLoadingBlocks pulses one child at a time, moves blockNum to
 * the next child, and restarts itself after half of its one-second time.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {

	private AsyncOperation async;
	private float val = 0.1f;
	public float x;
	public float y;
	public float width;
	public float height;
	int blockNum=0;
	void Start () {
		// Rescales the inspector values in place through Utils.
		x=Utils.getX(x);
		y=Utils.getY(y);
		width=Utils.getX(width);
		height=Utils.getY(height);
		
		SyncLoadLevel (GameConstants.sceneToLoad);
	}
	
	
	
	void OnGUI(){
	}
	public void SyncLoadLevel(string levelName)
	{
		Application.LoadLevel (levelName);
		Load ();
	}
	IEnumerator Load(){
		yield return async;
	}

	IEnumerator replaceScene(){

		yield return  new WaitForSeconds (1.5f);
		print ("Replace Scene");
		Application.LoadLevel ("MainMenu");
	}
	IEnumerator animateLoadingBlocks()
	{
		float time = 1.0f;

		Transform child = transform.GetChild (blockNum);

		Hashtable ht = new Hashtable ();
		ht.Add ("x", 1.4);
		ht.Add ("y", 1.4);
		ht.Add("time", time);
		ht.Add("easetype",iTween.EaseType.easeInOutBack);
		iTween.ScaleTo(child.gameObject, ht);
		iTween.ScaleTo(child.gameObject, iTween.Hash( "x", 1f, "y", 1f, "time", time,"delay", time/2, "easetype",  iTween.EaseType.easeInOutBack));
		// Wraps after the third child, so only children 0 to 2 are animated.
		if (blockNum == 2) 
		{ blockNum = 0;		
		}else
		{blockNum ++;}
		iTween.ScaleTo(child.gameObject, iTween.Hash( "x", 1f, "y", 1f, "time", time,"delay", time/2, "easetype",  iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds (time / 2);

		StartCoroutine("animateLoadingBlocks");
	}
}
