using UnityEngine;
using System.Collections;

public class DestroyOnDrop : MonoBehaviour
{
    private bool Blast;
    //Attributes
    //Initlaize the Colliding Sound 
    public GameObject DeathSound;
    //Instanctiate the game over dialog
    public GameObject gameOverDialog;
    //Instatnate the Bus
    private GameObject bus;
    public GameObject[] Control;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Drop the bus from a certain height
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Road")
        {
            Blast = false;
            // Returning to the road within the wait cancels the pending Timer, so no game over
            // follows.
            StopAllCoroutines();

            Debug.Log("Entered");
        }
    }

    //Bus falls down
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Road")
        {

            Blast = true;
            // Started by name so that StopCoroutine("Timer") can match it. Game over shows about
            // 2.6 s after leaving the road (2.5 + 0.1).
            StartCoroutine("Timer");

            Debug.Log("Exited");
        }
    }

    //If the blast is true and the time is up
    //Show game over dialog
    IEnumerator Timer()
    {
        yield return new WaitForSeconds(2.5f);
        if (Blast == true)
        {
            //find the bus Gameobject
            bus = GameObject.Find("Bus");
            //Show the dialog and hide the bus
            StartCoroutine(ShowGameOverDialog(4));
        }
        else
        {
            StopCoroutine("Timer");
        }

    }

    //Show the game over dialog after a short delay
    IEnumerator ShowGameOverDialog(float delay) 
    {
        yield return new WaitForSeconds(0.1f);
        DisplayGameOver();
        // Making the body kinematic stops physics from moving the bus further.
        bus.GetComponent<Rigidbody>().isKinematic = true;
    }

    //Function used to show the game oer screen
    public void DisplayGameOver ()
    {
        // An empty Control array hides nothing; the dialog still appears.
        for (int i = 0; i < Control.Length; i++)
        {
            Control[i].SetActive(false);
        }

        gameOverDialog.SetActive(true);
    }
}
