using UnityEngine;
using UnityEngine.UI;

public class ControlShiftScript : MonoBehaviour {
    //Attributes
    //The buttons gameobject
    public GameObject Buttons;
    //The steering wheel gameobject
    public GameObject Steering;
    //The buttons image
    public Sprite sbuttons;
    //The steering wheel image
    public Sprite ssteering;
    //Allocate buttons
    public Button sbutton;

    // Use this for initialization
    void Start () {
        // Hiding the buttons here makes steering the starting mode, provided Steering is active in
        // the scene.
        Buttons.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //Shift functionality
    public void shift() 
    {
        //If the mode is buttons
        if (Buttons.activeSelf)
        {
            //Disable buttons
            Buttons.SetActive(false);
            //enable steering
            Steering.SetActive(true);
            //set the correct image using the steering wheel    
            sbutton.image.overrideSprite = ssteering;
        }
        //If the mode is the steering wheel
        else if (Steering.activeSelf)
        {
            //Enable buttons again
            Buttons.SetActive(true);
            //disable steering wheel
            Steering.SetActive(false);
            //set the button image
            sbutton.image.overrideSprite = sbuttons;
        }
    }
}
