using UnityEngine;

public class Banner :  MonoBehaviour{

	// Use this for initialization
	void Start () {
		// Only when both sides are under 1000 pixels is the banner swapped for the small 320 by 50
		// image at the top edge.
		if(Screen.width<1000 && Screen.height<1000){
			guiTexture.texture = Resources.Load("Textures/AndroidSmartphone") as Texture2D;
			guiTexture.pixelInset = new Rect(0,Screen.height-50,320,50);
		}
	}
	
	// Update is called once per frames
	void Update () {
	}
}
