/*
 * Turns a GUITexture into a touch button that drives the menus and game screens. In Update, a
 * single touch over the button swaps its texture between its Black and White versions once, and
 * the swap is undone when the finger leaves or lifts. When the touch ends over the button, it
 * plays the effects sound and switches on the game object's name. Each case may set Configuration
 * fields, remove every object tagged "Button", ask Menu or Modes to build the next screen, or load
 * a scene. Loading replaces the menu with a spinning figure and a translated label while the
 * "Modes" level loads.
 */
using UnityEngine;
using System;
	
public class ButtonMenu : MonoBehaviour {
	private AudioSource effects;
	private Material myfigures;
	
	/// <summary>
	/// True while this button shows its swapped texture, so the swap runs on the first touched
	/// frame only and is reversed exactly once.
	/// </summary>
	private bool isTouch;
	
	// Use this for initialization
	void Start () {
		//efectos de sonido de los botones
		effects = GameObject.Find("Effects").GetComponent<AudioSource>();
		// Keeps the "Configuration" object alive across scene loads; the buttonMainTitle case
		// destroys it before going back to "Menu".
		DontDestroyOnLoad(GameObject.Find("Configuration"));
		myfigures = Resources.Load("Materials/FiguresEnable") as Material;
		// The texture path takes its size from Configuration.maxSizeTexture, so "2048" loads
		// "Textures/Figures2048"; Loading puts this material on its figure.
		myfigures.mainTexture = Resources.Load("Textures/Figures"+Configuration.maxSizeTexture) as Texture2D;
	}
	
	// Update is called once per frames
	void Update () {
		//si se encuentran tocando la pantalla
		if(Input.touchCount == 1) {
            Touch myTouch = Input.touches[0];
            //si la posicion del touch que recibe esta dentro de nuestro boton entonces
			if(guiTexture.HitTest(myTouch.position)){
				
				if(!isTouch){
					// A texture named "xBlack" is replaced by "Textures/xWhite", and the reverse;
					// a name with neither word is left unchanged.
					if(guiTexture.texture.name.Contains("Black")){
						guiTexture.gameObject.guiTexture.texture = Resources.Load("Textures/"+guiTexture.texture.name.Replace("Black","White")) as Texture2D;
					}else if(guiTexture.texture.name.Contains("White")){
						guiTexture.gameObject.guiTexture.texture = Resources.Load("Textures/"+guiTexture.texture.name.Replace("White","Black")) as Texture2D;
					}
					isTouch = true;
				}
				// The action fires only when the finger lifts while still over the button, so
				// lifting elsewhere goes through the revert branch instead.
				if(myTouch.phase==TouchPhase.Ended){
					//reproducimos el sonido
					effects.Play();
					//modificamos la fase o cambiamos su apariencia visual
					switch(gameObject.name){
						//select language language Spanish
						case "buttonEsp":
							Configuration.language = "esp";
							DestroyButtons();
							Menu.createMenuMain();
							break;
						//select language English
						case "buttonEng":
							Configuration.language = "eng";
							DestroyButtons();
							Menu.createMenuMain();
							break;
						case "buttonReturnLevel":
							DestroyButtons();
							Menu.createMenuLanguage();
							break;
		 				//return to main scene
						case "buttonReturnCredits":
							Application.LoadLevel("Menu");
							break;
						//go to scene credits
						case "buttonCredits":
							Application.LoadLevel("Credits");
							break;
						//go to selec scenes normal games
						case "buttonNormalMode":
							Configuration.mode= "Normal";
							DestroyButtons();
							Menu.createMenuSelectionScene();
							break;
						//go to selec scenes survival games
						case "buttonSurvivalMode":
							Configuration.mode = "Survival";
							DestroyButtons();
							Menu.createMenuSelectionScene();
							break;
						//go to search extreme modality
						case "buttonSearchExtreme":
							Configuration.mode = "SearchExtreme";
							DestroyButtons();
							Menu.createMenuSelectionScene();
							break;
						//return to selection scene
						case "buttonReturnScene":
							DestroyButtons();
							Menu.createMenuSelectionScene();
							break;
						//return menu modality
						case "buttonReturnMain":
							DestroyButtons();
							Menu.createMenuMain();
							break;
	
						case "buttonKitchen":
						case "buttonPlayRoom":
						case "buttonLivingRoom":
						case "buttonLounge":
							// Strips the prefix, so "buttonKitchen" stores "Kitchen".
							Configuration.scene = name.Replace("button","");
							DestroyButtons();
							// Only Normal mode shows the difficulty menu; other modes clear the
							// difficulty and load "Modes" at once.
							if(Configuration.mode=="Normal"){
								Menu.createMenuDifficulty();
							}else{
								Configuration.difficulty = "";
								Configuration.subdifficulty = 1;
								Application.LoadLevelAsync("Modes");
								StartCoroutine("Loading");
							}
							break;
						//Select difficulty
						case "buttonEasy":
						case "buttonNormal":
						case "buttonMedium":
						case "buttonHard":
						case "buttonExtreme":
							// For example, "buttonHard" stores "Hard", and the sub-level restarts
							// at 1.
							Configuration.difficulty = name.Replace("button","");
							Configuration.subdifficulty = 1;
							StartCoroutine("Loading");
							Application.LoadLevelAsync("Modes");
							break;
						//return to start
						case "buttonStart":
							DestroyImmediate(GameObject.Find("menuBackground"));
							DestroyImmediate(GameObject.Find("menuGradient"));
							DestroyButtons();
							Modes.StartMemory();
							break;
						case "buttonReady":
							DestroyButtons();
							Modes.StartGame();
							break;
						//button to accept
						case "buttonOk":
							Modes.isOk =  true;
							break;
						case "buttonRetry":
							DestroyImmediate(GameObject.Find("menuBackground"));
							DestroyImmediate(GameObject.Find("menuGradient"));
							// Retry clears pieces, score and time before the memory phase starts
							// again.
							Configuration.myPieces = 0;
							Configuration.myScore = 0;
							Configuration.myTime = 0;
							DestroyButtons();
							Modes.StartMemory();
							break;
						case "buttonPause":
						case "buttonContinue":
							Modes.Pause();
							break;	
						case "buttonNextLevel":
							// SearchExtreme reloads the whole scene. The other modes advance the
							// level, and only Normal resets the counters, so Survival keeps its
							// pieces, score and time.
							if(Configuration.mode=="SearchExtreme"){
								Application.LoadLevel("Modes");
							}else{
								Configuration.NextLevel();
								DestroyImmediate(GameObject.Find("menuBackground"));
								DestroyImmediate(GameObject.Find("menuGradient"));
								if(Configuration.mode=="Normal"){
									Configuration.myPieces = 0;
									Configuration.myScore = 0;
									Configuration.myTime = 0;
								}
								DestroyButtons();
								Menu.createInitialStats();
							}
							break;
						//exit of the game
						case "buttonExit":
							Application.Quit();
							break;
						//select help
						case "buttonHelp":
							Menu.GenerateHelp();
							break;
						//return to start
						case "buttonMainTitle":
							DestroyImmediate(GameObject.Find("Configuration"));
							Time.timeScale = 1;
							Application.LoadLevel("Menu");
							break;
						// Any button name not listed above sets the language to English.
						default :
							Configuration.language = "eng";
							break;
					}	
				}	
			}else if(isTouch){
				if(guiTexture.texture.name.Contains("White")){
					gameObject.guiTexture.texture = Resources.Load("Textures/"+guiTexture.texture.name.Replace("White","Black")) as Texture2D;
				}else if(guiTexture.texture.name.Contains("Black")){
					gameObject.guiTexture.texture = Resources.Load("Textures/"+guiTexture.texture.name.Replace("Black","White")) as Texture2D;
				}
				isTouch = false;
			}
        }else if(isTouch){
				if(guiTexture.texture.name.Contains("White")){
					gameObject.guiTexture.texture = Resources.Load("Textures/"+guiTexture.texture.name.Replace("White","Black")) as Texture2D;
				}else if(guiTexture.texture.name.Contains("Black")){
					gameObject.guiTexture.texture = Resources.Load("Textures/"+guiTexture.texture.name.Replace("Black","White")) as Texture2D;
				}
				isTouch = false;
			}
	}
	
	//start a load 
	void Loading(){
		DestroyButtons();
		DestroyImmediate(GameObject.Find("menuBackground"));
		DestroyImmediate(GameObject.Find("menuGradient"));
		// Random.Range with integers excludes the upper bound, so this picks Figure1 through
		// Figure19.
		GameObject loadingFigure = (GameObject) Instantiate(Resources.Load("Figures/Figure"+UnityEngine.Random.Range(1,20).ToString()));
		loadingFigure.AddComponent<AutoRotate>();
		loadingFigure.transform.position = new Vector3(0,1.5f,0);
		loadingFigure.renderer.material = myfigures;
		
		GameObject text = new GameObject();
		text.AddComponent<GUIText>();
		text.guiText.anchor = TextAnchor.MiddleCenter;
		text.guiText.alignment =TextAlignment.Center;
		// Places the label at the centre of the screen, in pixels.
		text.guiText.pixelOffset = new Vector2(Screen.width/2,Screen.height/2);
		text.guiText.font = Menu.myFont;
		text.guiText.text = Configuration.GetValueLanguage("Loading");
		
	}
			
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the tagged objects, this one included,
	/// still exist for the rest of the current frame.
	/// </summary>
	void DestroyButtons(){
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");
		foreach(GameObject button in buttons){
			Destroy(button);
		}
	}
}
