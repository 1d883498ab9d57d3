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
		perc = ((float)(valX/(960f))*((float)(100f)));   //960 is the actual width of the screen
		return (float) (perc/((float)(100f))*((float)(Screen.width)));
	}
	
	public static float getMultiResX(float valX)   //Multi resolution support for specific objects
	{
		float perc;
		// Scales by the current aspect ratio over 1.5 (960/640); 3 on a 16:9 screen gives 3.556.
		perc = ((float)(((valX*(640.0f))/(960.0f))*(((float)Screen.width/(Screen.height)))));
		return (float)perc;
	}
	
	public static float getMultiResY(float valY)
	{
		float perc;
		// Uses the inverse ratios of getMultiResX.
		perc = ((float)(((valY*(960.0f))/(640.0f))*(((float)Screen.height/(Screen.width)))));
		return (float)perc;
	}
	
	public static float getY(float valY)		//provides multi resolution support for any oriantation of device(landscape,potrait)
	{
		float perc;
		// 320 on a 1080-high screen gives 540.
		perc = ((float)(valY/(640.0f))*((float)(100f)));  //640 is the actual height of the screen
		return (float) (perc/((float)(100f))*((float)(Screen.height)));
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
		perc = ((float)(valX/((float)(960f)))*((float)(100f)));   //960 is the actual width of the screen
		
		return (float) (perc/((float)(100f))*((float)Screen.width));
	}
	
	public static float percY(float valY)
	{
		float perc;
		perc = ((float)(valY/((float)(640f)))*((float)(100f)));  //640 is the actual height of the screen
		return (float)(perc/((float)(100f))*((float)(Screen.height)));
	}
	
	
	public static Vector3 getVector3 (Vector3 vect)        
	{
		// Only x is rescaled; y and z come back unchanged.
		vect.x = (float)((vect.x * (640.0f) / (960.0f)) * ((float)Screen.width / Screen.height));
		
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)      // Sets the multi resolution sacle,position   to the given object
	{
		float scalex = obj.localScale.x;
		float scaley = obj.localScale.y;
		float x;
		float y;
		x = ((float)(((scalex*(640.0f))/(960.0f))*(((float)Screen.width/(Screen.height)))));
		y = ((float)(((scaley*(960.0f))/(640.0f))*(((float)Screen.width/(Screen.height)))));
		// Only the x scale and x position change; y and z keep their values.
		obj.localScale = new Vector3(x, obj.localScale.y, obj.localScale.z);
		float posx = obj.localPosition.x *(640.0f)/(960.0f) * ((float)Screen.width/Screen.height);
		obj.localPosition = new Vector3(posx,obj.localPosition.y , obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj)   //Provides the multi resolution specific width
	{
		float scalex = obj.localScale.x;
		return (float)(((scalex*(640.0f))/(960.0f))*(((float)Screen.width/(Screen.height))));
	}
	
	public static float getMultiObjectY(Transform obj)   //Provides the multi resolution specific height
	{
		float scaley = obj.localScale.y;
		return (float)(((scaley*(960.0f))/(640.0f))*(((float)Screen.height/(Screen.width))));
	}
	
	public static float getMultiObjPosX(float x)
	{
		float  posx = (float)((x * 640.0f/960.0f) * ((float)Screen.width/Screen.height));
		return posx;
	}

	public static bool isInternetConnected()
	{ 
		// True only for LAN/Wi-Fi or carrier data; NotReachable gives false.
		return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
		        || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
	}


}
