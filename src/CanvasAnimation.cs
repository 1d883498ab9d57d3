using UnityEngine;

public class CanvasAnimation : MonoBehaviour {
    public GameObject comeOut;
    public GameObject comeIn;

    private bool animationInDone;
    private bool animationOutDone;
    // Use this for initialization

    void OnEnable () {
        // A stored Tutorial value of 4 skips the slide-out; any other value, including 0 when
        // unset, plays it.
        if (PlayerPrefs.GetInt("Tutorial") != 4)
        {
            playAnimationOut();
        }
       
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //Set animation in to true
    public void comeOutAnimationDone()
    {
        animationInDone = true;
    }

    //Set animation out to true
    public void comeInAnimationDone()
    {
        animationOutDone = true;
    }

    //For mouse over animation
    public void playAnimationIn()
    {
        // Both flags are written as a pair so the Animator never sees in and out true together.
        GetComponent<Animator>().SetBool("in", true);
        GetComponent<Animator>().SetBool("out", false);
        comeOut.SetActive(true);
        comeIn.SetActive(false);
    }

    //For mouse under animation
    public void playAnimationOut()
    {
        GetComponent<Animator>().SetBool("in", false);
        GetComponent<Animator>().SetBool("out", true);
        comeOut.SetActive(false);
        comeIn.SetActive(true);
    }
}
