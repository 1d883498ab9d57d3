using UnityEngine;

public class BusCollisionScript : MonoBehaviour {
    //Attributes
    //Allocate the Animated Camera GameObject
    public GameObject animatedCamera;
    

    // Use this for initialization
    void Start () {
	
	}

    //Collide with a specific GameObject
    void OnTriggerEnter(Collider other)
    {
        print("Bus Collision Script");
        Transform stand = null;
        
       
        if (other.transform.name.Equals("Stand Target"))
        {
            stand = other.transform.parent;
            Destroy(other.gameObject,0);
        }

        // Destroy is deferred to the end of the frame, so the target still counts here; a count of
        // 1 means it was the stand's only child.
        if(stand != null && stand.childCount == 1)
        {
            //enable animated camera
            animatedCamera.SetActive(true);
            transform.position = new Vector3(stand.position.x, transform.position.y, stand.position.z);
        }
    }
}
