/*
 * Builds the game's menu screens out of legacy GUIText and GUITexture objects created in code:
 * language choice, mode list, difficulty and scene pickers, start and end-of-level stats, pause,
 * result, help and credits. Each create method spawns its own GameObjects and sizes them mostly as
 * percentages of a cached screen width and height through percentageValue. Labels come from
 * Configuration.GetValueLanguage. Objects get the tag "Button", and those meant to react also get
 * a ButtonMenu component. The static texture field is reloaded before each object that needs it,
 * so a step that skips the reload reuses whatever image was loaded last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Menu : MonoBehaviour
{
	/// <summary>
	/// Public and never assigned in this class; every labelled object takes this font, so it must
	/// be set before any create method runs to get a custom font.
	/// </summary>
	public static Font myFont;
	/// <summary>
	/// Shared scratch slot for the image being assigned; each method overwrites it with
	/// Resources.Load before use, so its value between calls has no meaning of its own.
	/// </summary>
	private static Texture2D texture;
	/// <summary>
	/// Cached screen width in pixels, first read when the class's static fields initialize; all
	/// layout except GenerateHelp measures against this copy, not the live Screen.width.
	/// </summary>
	private static int sizeWidth =  Screen.width;
	private static int sizeHeight = Screen.height;
	
    // Use this for initialization
	void Start (){

	}

	//Create exit button.
	static void createExit(string lang){
		
		// Places a button 27% of the width wide and 15% of the height tall at the bottom-left
		// corner; lang is shown as given, so callers pass an already localized string, while
		// createMenuLanguage passes the literal "Exit".
		GameObject buttonExit = new GameObject("buttonExit");		
		buttonExit.AddComponent<ButtonMenu>();
		buttonExit.tag = "Button";
		// With scale zero, a legacy GUI element's screen rectangle comes only from pixelInset, so
		// the inset values below act as absolute pixel positions and sizes.
		buttonExit.transform.localScale = Vector3.zero;
		buttonExit.AddComponent<GUIText>();
		buttonExit.guiText.anchor=TextAnchor.MiddleCenter;
		buttonExit.guiText.alignment=TextAlignment.Center;
		
		buttonExit.AddComponent<GUITexture>();
		texture = Resources.Load ("Textures/buttonBlueWhite") as Texture2D;
		buttonExit.guiTexture.texture = texture;
		buttonExit.guiTexture.pixelInset = new Rect(0,0,percentageValue(sizeWidth,27f), percentageValue(sizeHeight,15f));
		// Puts the text anchor at the middle of the inset; with MiddleCenter anchoring the label
		// is centred on the image. At 1000x600 the inset is 270x90 at (0,0), so the offset is
		// (135,45).
		buttonExit.guiText.pixelOffset = new Vector2(buttonExit.guiTexture.pixelInset.x + buttonExit.guiTexture.pixelInset.width/2,buttonExit.guiTexture.pixelInset.y + buttonExit.guiTexture.pixelInset.height/2);
				
		buttonExit.guiTexture.texture = texture;
		buttonExit.guiText.font = myFont;
		buttonExit.guiText.text = lang;
	}
	//Create menu for see result of level.
	public static void createMenuResult(bool type, string textResult){

		// textResult is a language key, not display text; unlike the buttons this object gets no
		// ButtonMenu component.
		GameObject result = new GameObject("textResult");
		
		result.transform.localScale = Vector3.zero;
		result.AddComponent<GUIText>();
		
		result.AddComponent<GUITexture>();
		texture = Resources.Load ("Textures/barObjetive") as Texture2D;
		result.guiTexture.texture = texture;
		// Vertical offset above mid-screen is taken from the width, not the height. At 1000x600:
		// x=45, y=300+115=415, size 450x72.
		result.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,4.5f),sizeHeight/2 + percentageValue(sizeWidth,11.5f), percentageValue(sizeWidth,45f), percentageValue(sizeHeight,12f));
		result.guiText.pixelOffset = new Vector2(result.guiTexture.pixelInset.x + result.guiTexture.pixelInset.width/2,result.guiTexture.pixelInset.y + result.guiTexture.pixelInset.height/2);
		result.guiText.font = myFont;
		result.tag = "Button";
		result.transform.localScale = Vector3.zero;
		result.guiText.anchor=TextAnchor.MiddleCenter;
		result.guiText.alignment=TextAlignment.Center;
		result.guiText.text = Configuration.GetValueLanguage(textResult);
		
	}
	//Generate help menu.
	public static void GenerateHelp(){
		// Covers the whole screen using the live Screen.width and Screen.height rather than the
		// cached copies.
		GameObject back = new GameObject("backgroundHelp");

		
		back.AddComponent<GUIText>();
		back.AddComponent<BoxCollider>();
		back.AddComponent<Help>();
		// Legacy GUI elements draw in order of their z position, so z=1 puts this help image in
		// front of objects left at z=0.
		back.transform.localPosition = Vector3.forward;
		back.transform.localScale = Vector3.zero;
		back.AddComponent<GUITexture>();
		back.guiTexture.texture = Resources.Load("Textures/Help1") as Texture2D;
		back.guiTexture.pixelInset = new Rect(0,0, Screen.width, Screen.height);
		
	}
	//Get porcentage from size.
	public static float percentageValue(int  size, float percentage){
		// The int is promoted to float, so nothing is truncated: (1000, 4.5) gives 4500/100 = 45.
		// Percentages are not clamped, so values outside 0–100 give sizes outside the screen.
		return size*percentage/100;
	}
	//Create menu for see language.
	public static void createMenuLanguage(){
		// Each entry is "label_objectName": the part before '_' is the visible text and the part
		// after names the GameObject.
		string[] languages={"Español_buttonEsp","English_buttonEng"};
		for (int i=0; i<languages.Length;i++) {
			
			// An entry without '_' would make Split return one element and [1] throw
			// IndexOutOfRangeException.
			GameObject button = new GameObject(languages[i].Split('_')[1]);		
			button.AddComponent<ButtonMenu>();
			button.tag = "Button";
			button.transform.localScale = Vector3.zero;
			button.AddComponent<GUIText>();
			button.AddComponent<GUITexture>();
			button.guiText.anchor=TextAnchor.MiddleCenter;
			button.guiText.alignment=TextAlignment.Center;
			texture = Resources.Load ("Textures/buttonOrangeWhite") as Texture2D;
			// Rows step down 16% of the height from 63%: at 1000x600 the first sits at (545,378)
			// and the second at (545,282), each 400x90, leaving a 6 px gap.
			button.guiTexture.pixelInset = new Rect(sizeWidth/2 + percentageValue(sizeWidth,4.5f),percentageValue(sizeHeight,63f) - i*percentageValue(sizeHeight,16f), percentageValue(sizeWidth,40f), percentageValue(sizeHeight,15f));
			button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/2,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);
			
			button.guiTexture.texture = texture;
			button.guiText.font = myFont;
			button.guiText.text = languages[i].Split('_')[0];		
		}
		// Passes the literal "Exit" because no language is chosen yet on this screen; other menus
		// pass the localized string.
		createExit ("Exit");
	}	

	//Create ready button.
	public static void createMenuReady(){

		// Single button centred on screen: 45% by 20% of the screen, so at 1000x600 it spans x
		// 275–725 and y 240–360.
		GameObject button = new GameObject("buttonReady");		
		button.AddComponent<ButtonMenu>();
		button.tag = "Button";
		button.transform.localScale = Vector3.zero;
		button.AddComponent<GUIText>();
		button.AddComponent<GUITexture>();
		button.guiText.anchor=TextAnchor.MiddleCenter;
		button.guiText.alignment=TextAlignment.Center;
		texture = Resources.Load ("Textures/buttonBlueWhite") as Texture2D;
		button.guiTexture.pixelInset = new Rect(sizeWidth/2 - percentageValue(sizeWidth,45f)/2,sizeHeight/2 - percentageValue(sizeHeight,20f)/2, percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
		button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/2,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);
		
		button.guiTexture.texture = texture;
		button.guiText.font = myFont;
		button.guiText.text = Configuration.GetValueLanguage("Ready");
		
	}
	// Create menu for pause level.
	public static void createMenuPause(){
		// Each option is both the GameObject name suffix and the language key for its label.
		string[] options={"Continue","Help","MainTitle","Exit"};
		for (int i=0; i<options.Length;i++) {
			
			GameObject button = new GameObject("button"+options[i]);		
			button.AddComponent<ButtonMenu>();
			button.tag = "Button";
			button.transform.localScale = Vector3.zero;
			button.AddComponent<GUIText>();
			button.guiText.anchor=TextAnchor.MiddleCenter;
			button.guiText.alignment=TextAlignment.Center;
			button.AddComponent<GUITexture>();
			texture = Resources.Load ("Textures/buttonBlueWhite") as Texture2D;
			button.guiTexture.texture = texture;
			// Rows are 20% tall and step down 20% from 70%, so they touch: at a height of 600
			// their bottoms are at 420, 300, 180 and 60.
			button.guiTexture.pixelInset = new Rect(sizeWidth/2 - percentageValue(sizeWidth,45f)/2,percentageValue(sizeHeight,70f) - i*percentageValue(sizeHeight,20f), percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
			button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/2,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);
			
			button.guiTexture.texture = texture;
			Color auxColor=button.guiTexture.color;
			// Alpha 0.3 draws the button texture mostly transparent over the level.
			auxColor.a=0.3f;
			button.guiTexture.color = auxColor;
			button.guiText.font = myFont;
			button.guiText.text = Configuration.GetValueLanguage(options[i]);
		}
		
	}
	
	//Create button for pause level.
	public static GameObject createPause(){
		
		// Returned so the caller keeps a reference to this button after creation.
		GameObject button = new GameObject("buttonPause");		
		button.AddComponent<ButtonMenu>();
		button.tag = "Button";
		button.transform.localScale = Vector3.zero;
		button.AddComponent<GUIText>();
		button.guiText.anchor=TextAnchor.MiddleCenter;
		button.guiText.alignment=TextAlignment.Center;
		button.AddComponent<GUITexture>();
		texture = Resources.Load ("Textures/buttonPauseWhite") as Texture2D;
		button.guiTexture.texture = texture;
		// Sits 1% in from the right and bottom edges: at 1000x600 the right edge is 990, so
		// x=990-270=720, y=6, size 270x90.
		button.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,99) - percentageValue(sizeWidth,27),percentageValue(sizeHeight,1), percentageValue(sizeWidth,27), percentageValue(sizeHeight,15));
		// Dividing by 1.5 puts the text two-thirds across the image, at x=720+180=900 in the
		// 1000-wide example, rather than at its centre.
		button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/1.5f,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);
		
		button.guiTexture.texture = texture;
		Color auxColor=button.guiTexture.color;
		auxColor.a=0.3f;
		button.guiTexture.color = auxColor;
		button.guiText.font = myFont;
		// Shows Configuration.time as plain text; nothing here refreshes it after creation.
		button.guiText.text = Configuration.time.ToString();	
		
		
		return button;
	}
	
	//Create button ok for end game level.
	public static GameObject createMenuOk(){
		
		// Mirror of the pause button on the left: 1% in from the left edge, flush with the bottom,
		// 27% by 15% of the screen, labelled with the "Ready" key.
		GameObject button = new GameObject("buttonOk");		
		button.AddComponent<ButtonMenu>();
		button.tag = "Button";
		button.transform.localScale = Vector3.zero;
		button.AddComponent<GUIText>();
		button.guiText.anchor=TextAnchor.MiddleCenter;
		button.guiText.alignment=TextAlignment.Center;
		button.AddComponent<GUITexture>();
		texture = Resources.Load ("Textures/buttonBlueWhite") as Texture2D;
		button.guiTexture.texture = texture;
		button.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,1),percentageValue(sizeHeight,0), percentageValue(sizeWidth,27), percentageValue(sizeHeight,15));
		button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/2,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);
		
		button.guiTexture.texture = texture;
		Color auxColor=button.guiTexture.color;
		auxColor.a=0.3f;
		button.guiTexture.color = auxColor;
		button.guiText.font = myFont;
		button.guiText.text = Configuration.GetValueLanguage("Ready");		
		return button;
	}

	// Create objective bar of level.
	public static void createObjetiveGame(){
		// Full-width strip along the bottom edge, with no ButtonMenu component.
		GameObject textObjetive = new GameObject("textObjetive");
		textObjetive.tag = "Button";
		textObjetive.transform.localScale = Vector3.zero;
		textObjetive.AddComponent<GUIText>();
		textObjetive.guiText.anchor=TextAnchor.MiddleCenter;
		textObjetive.guiText.alignment=TextAlignment.Center;
		textObjetive.AddComponent<GUITexture>();
		textObjetive.guiText.font = myFont;
		texture = Resources.Load ("Textures/barObjetive") as Texture2D;
		textObjetive.guiTexture.texture = texture;
		// Height is 10% of the width, not the height, so a 1000-wide screen gets a 100 px bar
		// regardless of screen height.
		textObjetive.guiTexture.pixelInset = new Rect(0,0, sizeWidth, percentageValue(sizeWidth,10f));
		textObjetive.guiText.pixelOffset = new Vector2(textObjetive.guiTexture.pixelInset.x + textObjetive.guiTexture.pixelInset.width/2,textObjetive.guiTexture.pixelInset.y + textObjetive.guiTexture.pixelInset.height/2);
		// Language key is "Info" followed by the current Configuration.mode, so each mode needs
		// its own "Info" entry.
		textObjetive.guiText.text = Configuration.GetValueLanguage("Info" + Configuration.mode);
		
	}
	//Create stat start level.
	public static void createInitialStats(){
		int i=0;
		// Background is created first; its z of -10 keeps it behind the stat rows regardless of
		// creation order.
		Menu.createGradient ();
		string value;
		string key;
		Dictionary<String, String> stats= Configuration.GetInitStatsLevel();
		for (Dictionary<string, string>.KeyCollection.Enumerator enu = stats.Keys.GetEnumerator(); enu.MoveNext(); ) {
			          
			key = enu.Current;
					
			GameObject buttonStat = new GameObject("button"+key);
			// The key comes from the same dictionary's key enumeration, so this lookup always
			// finds it.
			stats.TryGetValue(key, out value);
					
			
			buttonStat.tag = "Button";
			buttonStat.transform.localScale = Vector3.zero;
			buttonStat.AddComponent<GUIText>();
			buttonStat.AddComponent<GUITexture>();
			buttonStat.guiText.anchor=TextAnchor.MiddleCenter;
			buttonStat.guiText.alignment=TextAlignment.Center;
			texture = Resources.Load ("Textures/buttonBlueWhite") as Texture2D;
			// Rows are 15% tall but only 14% apart, so neighbours overlap by 1% of the height: at
			// 600 the bottoms are 378, 294, 210 and so on, each 90 px tall.
			buttonStat.guiTexture.pixelInset = new Rect(sizeWidth/2 + percentageValue(sizeWidth,4.5f),percentageValue(sizeHeight,63f) - i*percentageValue(sizeHeight,14f), percentageValue(sizeWidth,40f), percentageValue(sizeHeight,15f));
			buttonStat.guiText.pixelOffset = new Vector2(buttonStat.guiTexture.pixelInset.x + buttonStat.guiTexture.pixelInset.width/2,buttonStat.guiTexture.pixelInset.y + buttonStat.guiTexture.pixelInset.height/2);
			
			buttonStat.guiTexture.texture = texture;
			buttonStat.guiText.font = myFont;
			// The localized key and the raw value are joined with no separator, so any spacing
			// must be part of the language string.
			buttonStat.guiText.text = Configuration.GetValueLanguage(key)+value;
			// Counter advances at the end of the body; createFinalStats does the same in the for
			// header.
			i++;
		}
		GameObject buttonStart = new GameObject("buttonStart");
		
		buttonStart.AddComponent<ButtonMenu>();
		buttonStart.tag = "Button";
		buttonStart.transform.localScale = Vector3.zero;
		buttonStart.AddComponent<GUIText>();
		buttonStart.AddComponent<GUITexture>();
		buttonStart.guiText.anchor=TextAnchor.MiddleCenter;
		buttonStart.guiText.alignment=TextAlignment.Center;
		texture = Resources.Load ("Textures/buttonOrangeWhite") as Texture2D;
		// Left-side button centred vertically: y = h/2 - 10% of h, so at a height of 600 it spans
		// 240–360.
		buttonStart.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,4.5f),sizeHeight/2 - percentageValue(sizeHeight,20f)/2, percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
		buttonStart.guiText.pixelOffset = new Vector2(buttonStart.guiTexture.pixelInset.x + buttonStart.guiTexture.pixelInset.width/2,buttonStart.guiTexture.pixelInset.y + buttonStart.guiTexture.pixelInset.height/2);
		
		buttonStart.guiTexture.texture = texture;
		buttonStart.guiText.font = myFont;
		buttonStart.guiText.text = Configuration.GetValueLanguage("Start");
		
	}
	/// <summary>
	/// Full-screen backdrop at z -10, drawn behind the other elements; it gets no "Button" tag,
	/// unlike the objects built on top of it.
	/// </summary>
	public static void createGradient(){
		GameObject background = new GameObject("menuGradient");
		
		background.transform.localScale = Vector3.zero;
		background.transform.localPosition = new Vector3(0f,0f,-10f);
		
		background.AddComponent<GUITexture>();
		background.guiTexture.pixelInset = new Rect(0,0, sizeWidth,sizeHeight);
		background.guiTexture.texture = Resources.Load ("Textures/MenuWhite") as Texture2D;
	}
	//Create stats for see result when game have ended.
	public static void createFinalStats(bool next, bool retry){
		int i=0;
		Menu.createGradient ();
		string value;
		string key;
		Dictionary<String, String> stats= Configuration.GetFinalStatsLevel();
		// Rows follow the dictionary's key enumeration order, with i giving the slot.
		for (Dictionary<string, string>.KeyCollection.Enumerator enu = stats.Keys.GetEnumerator(); enu.MoveNext(); i++) {
			          
			key = enu.Current;
			
			GameObject buttonStat = new GameObject("button"+key);
			stats.TryGetValue(key, out value);
			
			
			buttonStat.tag = "Button";
			buttonStat.transform.localScale = Vector3.zero;
			buttonStat.AddComponent<GUIText>();
			buttonStat.AddComponent<GUITexture>();
			buttonStat.guiText.anchor=TextAnchor.MiddleCenter;
			buttonStat.guiText.alignment=TextAlignment.Center;
			texture = Resources.Load ("Textures/buttonBlueWhite") as Texture2D;
			buttonStat.guiTexture.pixelInset = new Rect(sizeWidth/2 + percentageValue(sizeWidth,4.5f),percentageValue(sizeHeight,63f) - i*percentageValue(sizeHeight,14f), percentageValue(sizeWidth,40f), percentageValue(sizeHeight,15f));
			buttonStat.guiText.pixelOffset = new Vector2(buttonStat.guiTexture.pixelInset.x + buttonStat.guiTexture.pixelInset.width/2,buttonStat.guiTexture.pixelInset.y + buttonStat.guiTexture.pixelInset.height/2);
			
			buttonStat.guiTexture.texture = texture;
			buttonStat.guiText.font = myFont;
			// Time, Pieces and BestScore rows show the player's figure against the level's figure;
			// any other key shows only its localized name and value.
			switch (key){
			case "Time":
				// Reads as localized "Time", then Configuration.myTime, then localized "of", then
				// the level's value, with no added spaces.
				buttonStat.guiText.text =Configuration.GetValueLanguage(key) +Configuration.myTime + Configuration.GetValueLanguage("of")+value;
				break;
			case "Pieces":
				buttonStat.guiText.text = Configuration.GetValueLanguage(key)+Configuration.myPieces + Configuration.GetValueLanguage("of")+value;
				break;
			case "BestScore":
				buttonStat.guiText.text =Configuration.GetValueLanguage(key) + Configuration.myScore + Configuration.GetValueLanguage("of")+value;
				break;
			default:
				buttonStat.guiText.text = Configuration.GetValueLanguage(key)+value;
				break;
			}
		}
		// With only one of next or retry set, that button is centred vertically on the left; with
		// both, next goes just above centre and retry just below it.
		if (next){
			GameObject buttonNextLevel = new GameObject("buttonNextLevel");
			
			buttonNextLevel.AddComponent<ButtonMenu>();
			buttonNextLevel.tag = "Button";
			buttonNextLevel.transform.localScale = Vector3.zero;
			buttonNextLevel.AddComponent<GUIText>();
			buttonNextLevel.AddComponent<GUITexture>();
			buttonNextLevel.guiText.anchor=TextAnchor.MiddleCenter;
			buttonNextLevel.guiText.alignment=TextAlignment.Center;
			texture = Resources.Load ("Textures/buttonOrangeWhite") as Texture2D;
			if(!retry){
				buttonNextLevel.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,4.5f),sizeHeight/2 - percentageValue(sizeHeight,20f)/2, percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
			}else{
				// Bottom edge at mid-screen, so at a height of 600 it spans 300–420, leaving room
				// for the retry button underneath.
				buttonNextLevel.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,4.5f),sizeHeight/2 , percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
			}
			buttonNextLevel.guiText.pixelOffset = new Vector2(buttonNextLevel.guiTexture.pixelInset.x + buttonNextLevel.guiTexture.pixelInset.width/2,buttonNextLevel.guiTexture.pixelInset.y + buttonNextLevel.guiTexture.pixelInset.height/2);
			
			buttonNextLevel.guiTexture.texture = texture;
			buttonNextLevel.guiText.font = myFont;
			buttonNextLevel.guiText.text = Configuration.GetValueLanguage("NextLevel");
		}
		if (retry){
			GameObject buttonRetry = new GameObject("buttonRetry");
			
			buttonRetry.AddComponent<ButtonMenu>();
			buttonRetry.tag = "Button";
			buttonRetry.transform.localScale = Vector3.zero;
			buttonRetry.AddComponent<GUIText>();
			buttonRetry.AddComponent<GUITexture>();
			buttonRetry.guiText.anchor=TextAnchor.MiddleCenter;
			buttonRetry.guiText.alignment=TextAlignment.Center;
			// The texture is reloaded only when there is no next button; otherwise texture still
			// holds the buttonOrangeWhite image loaded for the next-level button, so both share
			// it.
			if (!next){
				texture = Resources.Load ("Textures/buttonOrangeWhite") as Texture2D;
				buttonRetry.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,4.5f),sizeHeight/2 - percentageValue(sizeHeight,20f)/2, percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
			}else{
				// Top edge at mid-screen: at a height of 600 it spans 180–300, directly under the
				// next-level button.
				buttonRetry.guiTexture.pixelInset = new Rect(percentageValue(sizeWidth,4.5f),sizeHeight/2 - percentageValue(sizeHeight,20f), percentageValue(sizeWidth,45f), percentageValue(sizeHeight,20f));
			}
			buttonRetry.guiText.pixelOffset = new Vector2(buttonRetry.guiTexture.pixelInset.x + buttonRetry.guiTexture.pixelInset.width/2,buttonRetry.guiTexture.pixelInset.y + buttonRetry.guiTexture.pixelInset.height/2);
			
			buttonRetry.guiTexture.texture = texture;
			buttonRetry.guiText.font = myFont;
			buttonRetry.guiText.text = Configuration.GetValueLanguage("Retry");
		}
		
	}
	//Create menu of select Difficuly.
	public static void createMenuDifficulty(){
		// Side of the square return button, taken from the height so it stays square on any aspect
		// ratio.
		float sizeExit= percentageValue(sizeHeight,15f);
		
		
		
		
		
		Dictionary<String, String> levels= Configuration.GetLevels();
		int j = 0;
		String value;
		string key;
		for (Dictionary<string, string>.KeyCollection.Enumerator enu = levels.Keys.GetEnumerator(); enu.MoveNext(); j++) {
			          
			key = enu.Current;
			
			levels.TryGetValue(key, out value);
			
		
		
		
	
		
		GameObject button = new GameObject("button" + key);
		button.tag = "Button";
		button.transform.localScale = Vector3.zero;
		button.AddComponent<GUIText>();
		button.AddComponent<GUITexture>();
		button.guiText.anchor=TextAnchor.MiddleCenter;
		button.guiText.alignment=TextAlignment.Center;
		// Each difficulty gets a ButtonMenu whatever its value; only the texture reflects the
		// flag.
		button.AddComponent<ButtonMenu>();

		
		
		// Exact string comparison: only "true" gives the blue texture; any other value, including
		// null, gives orange.
		if(value=="true"){
			texture = Resources.Load("Textures/buttonBlueWhite") as Texture2D;
		}else {
			texture = Resources.Load("Textures/buttonOrangeWhite") as Texture2D;
						
		}
		// Rows are 13% tall and 12% apart, overlapping by 1% of the height, starting at 63% and
		// going down.
		button.guiTexture.pixelInset = new Rect(sizeWidth/2 + percentageValue(sizeWidth,4.5f),percentageValue(sizeHeight,63f) - j*percentageValue(sizeHeight,12f), percentageValue(sizeWidth,40f), percentageValue(sizeHeight,13f));
		button.guiTexture.texture = texture;
		button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/2,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);
		
		button.guiText.font = myFont;
		button.guiText.text = Configuration.GetValueLanguage(key);
		
			
		}
		GameObject returnButton = new GameObject("buttonReturnScene");
		returnButton.AddComponent<ButtonMenu>();
		returnButton.tag = "Button";
		returnButton.transform.localScale = Vector3.zero;
		// Image only, with no GUIText, so it has no label.
		returnButton.AddComponent<GUITexture>();

		texture = Resources.Load("Textures/buttonReturnWhite") as Texture2D;
		
		// Square in the bottom-right corner: at 1000x600 the side is 90, so it spans x 910–1000
		// and y 0–90.
		returnButton.guiTexture.pixelInset = new Rect(sizeWidth-sizeExit,0,sizeExit,sizeExit);
		returnButton.guiTexture.texture =texture;
		
		// The exit button lands in the bottom-left corner, opposite the return button.
		createExit (Configuration.GetValueLanguage("Exit"));
	}


	//Create menu of select scenary.
	public static void createMenuSelectionScene(){
		float sizeExit= percentageValue(sizeHeight,15f);
		
		
		
		
		
		Dictionary<String, String> scenaries= Configuration.GetScenaries();
		int i = 0;
		String value;
		string key;
		for (Dictionary<string, string>.KeyCollection.Enumerator enu = scenaries.Keys.GetEnumerator(); enu.MoveNext(); i++) {
			          
			key = enu.Current;
			
			scenaries.TryGetValue(key, out value);
			
		
			
			
			GameObject button = new GameObject("button" + key);
			
			
			button.tag = "Button";
			button.transform.localScale = Vector3.zero;
			// Scene buttons carry no GUIText; the image alone identifies each scene.
			button.AddComponent<GUITexture>();
			// Only unlocked scenes get ButtonMenu; locked ones are drawn but get no handler
			// component.
			if(value=="true"){
				button.AddComponent<ButtonMenu>();
				// The texture path is built from the key, so each unlocked scene needs a matching
				// "button<key>Black" image under Resources/Textures.
				texture = Resources.Load("Textures/button"+key+"Black") as Texture2D;
			}else {
				texture = Resources.Load("Textures/buttonLocked") as Texture2D;
				
			}
			button.guiTexture.pixelInset = new Rect(sizeWidth/2 + percentageValue(sizeWidth,4.5f),percentageValue(sizeHeight,63f) - i*percentageValue(sizeHeight,16f), percentageValue(sizeWidth,40f), percentageValue(sizeHeight,15f));
		
			button.guiTexture.texture = texture;
			
			
		
		}
		GameObject returnButton = new GameObject("buttonReturnMain");
		returnButton.AddComponent<ButtonMenu>();
		returnButton.tag = "Button";
		returnButton.transform.localScale = Vector3.zero;
		returnButton.AddComponent<GUITexture>();		
		texture = Resources.Load("Textures/buttonReturnWhite") as Texture2D;
		returnButton.guiTexture.pixelInset = new Rect(sizeWidth-sizeExit,0,sizeExit,sizeExit);
		returnButton.guiTexture.texture =texture;
		
		
		createExit (Configuration.GetValueLanguage("Exit"));
	}

	//Create menu of select mode.
	public static void createMenuMain(){
		
		// Refreshes the cached screen size before any size below is taken from it. Any layout
		// built before the first call here uses the size read when the class first loaded.
		sizeWidth =  Screen.width;
		sizeHeight = Screen.height;
		float sizeExit = percentageValue(sizeHeight,15f);
		// Layout values are computed once after the refresh above and reused for every row.
		float sizeX = sizeWidth/2 + percentageValue(sizeWidth,4.5f);
		float sizeY = percentageValue(sizeHeight,63f);
		float sizeXButton = percentageValue(sizeWidth,40f);
		float sizeYButton = percentageValue(sizeHeight,15f);
		
		Dictionary<String, String> modes= Configuration.GetModes();		
		int j=0;	
		String value;
		string key;
		
		for (Dictionary<string, string>.KeyCollection.Enumerator enu = modes.Keys.GetEnumerator(); enu.MoveNext(); j++) {
			
			key = enu.Current;
			
			modes.TryGetValue(key, out value);
			
			GameObject button = new GameObject("button" +key);
			button.tag = "Button";
			button.transform.localScale = Vector3.zero;
			button.AddComponent<GUIText>();
			button.AddComponent<GUITexture>();
			button.guiText.anchor=TextAnchor.MiddleCenter;
			button.guiText.alignment=TextAlignment.Center;
			// Locked modes get no ButtonMenu, a locked image, and an empty label.
			if(value=="true"){
				button.AddComponent<ButtonMenu>();
				texture = Resources.Load("Textures/buttonOrangeWhite") as Texture2D;
			}else {
				texture = Resources.Load("Textures/buttonLocked") as Texture2D;
				
			}
			
			// Rows step down 16% of the height from 63% and are 15% tall: at 600 the bottoms are
			// 378, 282, 186, each 90 px tall with a 6 px gap.
			button.guiTexture.pixelInset = new Rect(sizeX,sizeY - percentageValue(sizeHeight,16f)*j,sizeXButton, sizeYButton);
			button.guiText.pixelOffset = new Vector2(button.guiTexture.pixelInset.x + button.guiTexture.pixelInset.width/2,button.guiTexture.pixelInset.y + button.guiTexture.pixelInset.height/2);

			
			button.guiTexture.texture = texture;
			button.guiText.font = myFont;
			if(value=="true"){
				button.guiText.text =Configuration.GetValueLanguage(key);
			}else{
				button.guiText.text = string.Empty;					
			}
			
		}
		
		GameObject returnButton = new GameObject("buttonReturnLevel");
		returnButton.AddComponent<ButtonMenu>();
		returnButton.tag = "Button";
		returnButton.transform.localScale = Vector3.zero;
		returnButton.AddComponent<GUITexture>();
		texture = Resources.Load("Textures/buttonReturnWhite") as Texture2D;
		
		returnButton.guiTexture.pixelInset = new Rect(sizeWidth-sizeExit,0, sizeExit, sizeExit);
		returnButton.guiTexture.texture = texture;
		
		
		// Same exit button as the other menus, localized here.
		createExit (Configuration.GetValueLanguage("Exit"));
	}	
	//Create menu of credits.
	public static void createMenuCredits(){
		float sizeExit = percentageValue(sizeHeight,15f);
		
		GameObject back = new GameObject("backgroundCredits");
		back.tag = "Button";
		back.transform.localScale = Vector3.zero;
		// z of -5 draws the credits image behind default-z buttons such as the return button.
		back.transform.localPosition = new Vector3(0,0, -5);
		back.AddComponent<GUITexture>();
		// The resource name is suffixed with Configuration.maxSizeTexture, so one credits image
		// must exist per value it can take.
		texture = Resources.Load("Textures/MenuCredits"+ Configuration.maxSizeTexture) as Texture2D;
		back.guiTexture.texture = texture;
		
		// Sized to the texture's own pixel dimensions rather than the screen. If the load returned
		// null, texture.width throws a NullReferenceException here.
		back.guiTexture.pixelInset = new Rect(0,0, texture.width, texture.height);
		
		
		
		GameObject returnButton = new GameObject("buttonReturnCredits");
		returnButton.AddComponent<ButtonMenu>();
		returnButton.tag = "Button";
		returnButton.transform.localScale = Vector3.zero;
		returnButton.AddComponent<GUITexture>();
		
		texture = Resources.Load("Textures/buttonReturnWhite") as Texture2D;

		// Same bottom-right square return button as the selection menus, sized from the cached
		// height.
		returnButton.guiTexture.pixelInset = new Rect(sizeWidth-sizeExit,0,sizeExit,sizeExit);
		returnButton.guiTexture.texture =texture;
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
