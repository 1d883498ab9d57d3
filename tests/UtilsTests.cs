/*
 * Checks that Utils scales values laid out for a 960 by 640 screen to the current screen, and that
 * isInternetConnected follows Application.internetReachability, with both set on static fields
 * before each call.
 */
using UnityEngine;
using Xunit;

public class UtilsTests : GameTest
{
	[Fact]
	public void ValuesForA960By640ScreenMapToTheScreen()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		// 1920 / 960 = 2 and 1080 / 640 = 1.6875, so 480 maps to 960 and 320 to 540.
		Assert.Equal(new[] { 960f, 540f, 960f, 540f }, new[] { Utils.getX(480f), Utils.getY(320f), Utils.percX(480f), Utils.percY(320f) });
		// The expected values match 3 × (1920 / 1080) ÷ (960 / 640) for X and 3 × 1.6875 ÷ 2 for
		// Y.
		Assert.Equal(3.5556f, Utils.getMultiResX(3f), 4);
		Assert.Equal(2.53125f, Utils.getMultiResY(3f), 5);
		Assert.Equal(3.5556f, Utils.getMultiObjPosX(3f), 4);
		Assert.Equal("(3.5555556, 2, 1)", Utils.getVector3(new Vector3(3f, 2f, 1f)).ToString());

		Transform obj = Scenes.Make("Sign").transform;
		obj.localScale = new Vector3(3f, 2f, 1f);
		obj.localPosition = new Vector3(3f, 5f, 0f);
		Assert.Equal(3.5556f, Utils.getMultiObjectX(obj), 4);
		Assert.Equal(1.6875f, Utils.getMultiObjectY(obj), 4);
		Utils.makeMultiresObject(obj);
		// Only the x of scale and position changes, 3 becoming 3.5555556.
		Assert.Equal("(3.5555556, 2, 1) (3.5555556, 5, 0)", obj.localScale + " " + obj.localPosition);

		MultiresolutionObject multires = Put<MultiresolutionObject>(m => m.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(480f, 320f, 96f, 64f));
		// x and width double, and y and height grow by 1.6875.
		Assert.Equal(new Rect(960f, 540f, 192f, 108f), multires.GetComponent<GUITexture>().pixelInset);
	}

	[Fact]
	public void InternetCountsOnlyWhenReachable()
	{
		// Only carrier data or a local network counts as connected.
		Assert.False(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True(Utils.isInternetConnected());
	}
}
