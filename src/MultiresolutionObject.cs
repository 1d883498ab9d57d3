/*
 * On start, converts the GUITexture pixel inset, passing x and width through Utils.getX and y and
 * height through Utils.getY.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
	GUITexture texture;
	void Start () {
		texture = transform.GetComponent<GUITexture>();
		texture.pixelInset = new Rect(Utils.getX(texture.pixelInset.x),Utils.getY(texture.pixelInset.y),
		                              Utils.getX(texture.pixelInset.width),Utils.getY(texture.pixelInset.height));
	}
}
