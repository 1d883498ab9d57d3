using UnityEngine;

/// <summary>
/// Maps values authored for a 960x640 reference screen to the current screen.
/// </summary>
public class Utils 
{

	public static float getX(float valX)    //provides multi resolution support for any width from the actual screen size
	{
		float perc;
		// The percent step cancels out, so the result is valX/960*Screen.width; 480 on a 1920-wide
		// screen gives 960.
		perc = valX/960f*100f;   //960 is the actual width of the screen
		return perc/100f*Screen.width;
	}
	
	public static float getMultiResX(float valX)   //Multi resolution support for specific objects
	{
		// Scales by the current aspect ratio over 1.5 (960/640); 3 on a 16:9 screen gives 3.556.
		return valX*640.0f/960.0f*((float)Screen.width/Screen.height);
	}
	
	public static float getMultiResY(float valY)
	{
		// Uses the inverse ratios of getMultiResX.
		return valY*960.0f/640.0f*((float)Screen.height/Screen.width);
	}
	
	public static float getY(float valY)		//provides multi resolution support for any oriantation of device(landscape,potrait)
	{
		float perc;
		// 320 on a 1080-high screen gives 540.
		perc = valY/640.0f*100f;  //640 is the actual height of the screen
		return perc/100f*Screen.height;
	}
	
	public bool isBackKeyPressed() {
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	/// <summary>
	/// Same result as getX.
	/// </summary>
	public static float percX(float valX)
	{
		float perc;
		perc = valX/960f*100f;   //960 is the actual width of the screen
		
		return perc/100f*Screen.width;
	}
	
	public static float percY(float valY)
	{
		float perc;
		perc = valY/640f*100f;  //640 is the actual height of the screen
		return perc/100f*Screen.height;
	}
	
	
	public static Vector3 getVector3 (Vector3 vect)        
	{
		// Only x is rescaled; y and z come back unchanged.
		vect.x = vect.x * 640.0f / 960.0f * ((float)Screen.width / Screen.height);
		
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)      // Sets the multi resolution sacle,position   to the given object
	{
		float scalex = obj.localScale.x;
		float x = scalex*640.0f/960.0f*((float)Screen.width/Screen.height);
		// Only the x scale and x position change; y and z keep their values.
		obj.localScale = new Vector3(x, obj.localScale.y, obj.localScale.z);
		float posx = obj.localPosition.x *(640.0f)/(960.0f) * ((float)Screen.width/Screen.height);
		obj.localPosition = new Vector3(posx,obj.localPosition.y , obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj)   //Provides the multi resolution specific width
	{
		float scalex = obj.localScale.x;
		return scalex*640.0f/960.0f*((float)Screen.width/Screen.height);
	}
	
	public static float getMultiObjectY(Transform obj)   //Provides the multi resolution specific height
	{
		float scaley = obj.localScale.y;
		return scaley*960.0f/640.0f*((float)Screen.height/Screen.width);
	}
	
	public static float getMultiObjPosX(float x)
	{
		return x * 640.0f/960.0f * ((float)Screen.width/Screen.height);
	}

	public static bool isInternetConnected()
	{ 
		// True only for LAN/Wi-Fi or carrier data; NotReachable gives false.
		return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
		        || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
	}


}
