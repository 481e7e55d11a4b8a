/*
 * Builds the credits screen at runtime and returns to the Menu scene when the OK button is
 * touched. Start hides the ad banner, lays out the OK button at the bottom centre and adds a
 * full-screen background texture. It then creates text objects and places each one at a position
 * given by Menu.percentageValue. Update shows the banner again before loading Menu, pairing the
 * hide call made in Start.
 */
using UnityEngine;

/// <summary>
/// Credits.
/// </summary>
public class Credits : MonoBehaviour{

	private GameObject textCredits;
	private GameObject buttonOk;
	private GameObject backgroundCredits;
	public Font myFont;
	private bool isTouched;	

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start (){
		AdMobAndroid.hideBanner(true);
		buttonOk = GameObject.Find("OK");
		// The 128-pixel button is centred by subtracting half its width, e.g. an 800-pixel screen
		// gives x 336; the label's y of 29 is half the 58-pixel height.
		buttonOk.guiTexture.pixelInset = new Rect(Screen.width/2-64, -1, 128, 58);
		buttonOk.guiText.pixelOffset = new Vector2(Screen.width/2, 29);
		backgroundCredits = new GameObject("backgroundCredits");
		// With zero scale, a GUITexture is drawn by its pixel inset alone; z of -10 sorts it
		// behind GUI elements at higher z.
		backgroundCredits.transform.localScale = Vector3.zero;
		backgroundCredits.transform.localPosition = new Vector3(0, 0, -10);
		backgroundCredits.AddComponent<GUITexture>();
		backgroundCredits.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		backgroundCredits.guiTexture.texture = Resources.Load("Textures/MenuCredits") as Texture2D;
		// Six objects column0 to column5 are created, and only 1 to 5 get a position and text in
		// the switch.
		for(int i=0; i<=5; i++){
			textCredits = new GameObject("column"+i.ToString());
			textCredits.AddComponent<GUIText>();
			textCredits.guiText.font = myFont;
			textCredits.guiText.alignment = TextAlignment.Center;
			switch(i){
			case 1:
				textCredits.guiText.pixelOffset = new Vector2(Menu.percentageValue(Screen.width,55), Menu.percentageValue(Screen.height,90));
				textCredits.guiText.text ="Main Game Concept:"+'\n'+"ALEX M. STONE\nPAUL HARPER\nDAVID R. LANE";
				break;
			case 2:
				textCredits.guiText.pixelOffset = new Vector2(Menu.percentageValue(Screen.width,30), Menu.percentageValue(Screen.height,50));
				textCredits.guiText.text ="Scripting & Programming:\nPAUL HARPER\nhttp://www.developer.example";
				break;
			case 3:
				textCredits.guiText.pixelOffset = new Vector2(Menu.percentageValue(Screen.width,45), Menu.percentageValue(Screen.height,32));
				textCredits.guiText.text ="Music:\nKevin MacLeod\nhttp://www.incompetech.com";
				break;
			case 4:
				textCredits.guiText.pixelOffset = new Vector2(Menu.percentageValue(Screen.width,1), Menu.percentageValue(Screen.height,35));
				textCredits.guiText.text ="3D DESIGNERS:\nDAVID R. LANE\nALEX M. STONE";
				break;
			case 5:
				textCredits.guiText.pixelOffset = new Vector2(Menu.percentageValue(Screen.width,1), Menu.percentageValue(Screen.height,99));
				textCredits.guiText.text ="SPECIAL THANKS:\nMARK WELLS\nhttp://www.partner.example\nPETER J. COLE\nSAM PRICE\nHENRY K. COLE\nNOAH D. HARPER\nLAURA ANN GRAY\nEMMA GRAY";
				break;
			}
			
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		// Only a single touch counts, and HitTest compares the touch position in screen pixels.
		if(Input.touchCount==1){
			if(buttonOk.guiTexture.HitTest(Input.touches[0].position) && !isTouched){
				isTouched=false;
				AdMobAndroid.hideBanner(false);
				Application.LoadLevel("Menu");
			}
		}
	}
}	
