/*
 * Runs one level of a figure-memory game. Start loads the materials, figure prefabs and scenery
 * and builds hidden pause and OK buttons, while Awake resets the level's stats. StartMemory drops
 * the figures to remember and records them in figuresGenerated. StartGame clears the table, drops
 * those same figures again among extra decoys and starts the game phase's countdown. Update runs
 * the countdown; when time runs out or OK is pressed, it either keeps the memory phase's leftover
 * time or scores the game phase by mode. All state is static, so the public static methods rely on
 * Start having filled it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Modes : MonoBehaviour {

	public static AudioSource music;
	static CameraTouch cameraTouch;
	static Transform table;
	static List<UnityEngine.Object> Figures;
	/// <summary>
	/// Holds the prefabs dropped as pieces to remember (in SearchExtreme, the sample's instance);
	/// CountPieces removes one entry per matched figure.
	/// </summary>
	public static List<UnityEngine.Object> figuresGenerated = new List<UnityEngine.Object>();
	static bool startTimer;
	/// <summary>
	/// timer is an absolute deadline (Time.time plus duration); time is the seconds left, which
	/// non-Normal modes carry from the memory phase into the game phase.
	/// </summary>
	static float timer = 0;
	static float time = 0;
	public static bool isPhaseMemory = true;
	public static GameObject buttonPause;
	static GameObject buttonOk;
	public static bool isOk = false;
	public static Material materialFiguresEnable;
	public static Material materialFiguresDisable;
	public static Texture2D textureEnable;
	static bool isPaused;
	static GameObject scenary;
	static GameObject figureSample;

	void Start() {

		Material mySceneMaterial = Resources.Load("Materials/" + Configuration.scene) as Material;
		mySceneMaterial.mainTexture = Resources.Load("Textures/" + Configuration.scene + Configuration.maxSizeTexture) as Texture2D; 

		//cargo los materiales de las figuras y su textura
		materialFiguresEnable = Resources.Load("Materials/FiguresEnable") as Material;
		textureEnable = Resources.Load("Textures/Figures" + Configuration.maxSizeTexture) as Texture2D;
		materialFiguresEnable.mainTexture = textureEnable;
		materialFiguresDisable = Resources.Load("Materials/FiguresDisable") as Material;

		//obtengo todas las figuras que existen
		Figures = new List<UnityEngine.Object>(Resources.LoadAll("Figures", typeof(GameObject)));

		//generar el objeto de muestra para el modo SearchExtreme
		if(Configuration.mode == "SearchExtreme") {

			// Any figure can be chosen as the sample: the upper bound of the int Range is
			// exclusive.
			int rand = UnityEngine.Random.Range(0, Figures.Count);
			// The prefab is reloaded by its name and taken out of Figures, so no other drop in
			// this level can use the sample's shape.
			figureSample = Resources.Load("Figures/" + Figures[rand].name.Replace("(Clone)", string.Empty), typeof(GameObject)) as GameObject;
			Figures.Remove(Figures[rand]);
			figureSample = Instantiate(figureSample) as GameObject;
			figureSample.renderer.material = materialFiguresEnable;
			figureSample.transform.position = new Vector3(-2, 5, -8);
			figureSample.AddComponent<AutoRotate>();
			figureSample.AddComponent<AutoDestroy>();
			figureSample.AddComponent<BoxCollider>();
		
		}

		//creo la escenografía
		scenary = Instantiate(Resources.Load("Sceneries/" + Configuration.scene)) as GameObject;

		// Named structural children get box colliders, and mesa is tagged Table for the lookup
		// below; lights get no collider; every other child gets a mesh collider.
		for(int i = 0; i < scenary.transform.childCount; i++) {
				
			GameObject child = scenary.transform.GetChild(i).gameObject;
			if(child.name == "mesa" || child.name == "techo" || child.name == "playroom" || child.name == "techo" || child.name == "kitchen" || child.name == "Fondo") {
				if(child.name == "mesa")  child.tag = "Table";
				child.AddComponent<BoxCollider>();
			} else if(child.name != "luz" && child.name != "luces") {
				child.AddComponent<MeshCollider>();
			}
		}

		Instantiate(Resources.Load("FX3Banner"));
		gameObject.AddComponent<CameraTouch>();
		cameraTouch = gameObject.GetComponent<CameraTouch>();
		// Touch input stays off until StartMemory or StartGame turns it on.
		cameraTouch.enabled = false;
		table = GameObject.FindGameObjectWithTag("Table").transform;
		buttonPause = Menu.createPause();
		buttonOk = Menu.createMenuOk();
		buttonPause.active = buttonOk.active = false;
	}
	
	void Awake() {

		Configuration.loadMusic();
		// A level loaded from the menu, or SearchExtreme's next level, starts with no stats left
		// from an earlier run.
		Configuration.myPieces = Configuration.myScore = Configuration.myTime = 0;
		startTimer = false;
		// An OK in the frame that ended a Survival run is not carried into the next level.
		isOk = false;
		isPaused = false;
		Menu.createObjetiveGame();
		Menu.createInitialStats();
	}
	
	void Update()	{
		if(startTimer && !isPaused) {
				
			buttonPause.active = true;
			// Example: deadline 40, Time.time 25.3 leaves 14.7, which the button shows as 15.
			time = timer - Time.time;
			buttonPause.guiText.text = Mathf.RoundToInt(time).ToString();
			
			//si el tiempo termina o el usuario pulsa el botón OK
			if(time < 1 || isOk) {
				
				// In Survival, running out of time ends the run at once and goes to the credits
				// scene; a game phase's score is saved first, and nothing more is built on the
				// scene being unloaded.
				if(time < 1 && Configuration.mode == "Survival") {
					SetFinalStats();
					if(!isPhaseMemory) Configuration.SaveStats();
					Application.LoadLevel("Credits");
					return;
				}
				

				// These resets run for every end that does not go to Credits, so the countdown
				// stops until the next StartMemory or StartGame.
				isOk = false;
				cameraTouch.enabled = false;
				buttonPause.active = false;
				timer = 0;
				startTimer = false;

				// The end of a non-SearchExtreme memory phase only records the rounded leftover
				// time; SearchExtreme is scored as soon as its first countdown ends.
				if(isPhaseMemory && Configuration.mode != "SearchExtreme") {

					Configuration.myScore = Mathf.RoundToInt(time);
					Menu.createMenuReady();
				} else {

					SetFinalStats();
					// Integer division, so 4 of 6 pieces gives 400 / 6 = 66, which falls in the
					// Excellent band.
					int percentage = 100 * Configuration.myPieces / Configuration.pieces;
					if(Configuration.mode == "Normal") {

						Configuration.myScore += percentage;
						// At 100 the level is marked completed; from 60 to 99 only the stats are
						// saved; below 60 nothing is saved.
						if(percentage == 100) {

							Menu.createMenuResult(true, "Perfect");
							Configuration.SaveLevelCompleted();
							Menu.createFinalStats(true, false);
							Configuration.SaveStats();
						} else if(percentage >= 60) {
							Menu.createMenuResult(true, "Excellent");
							Menu.createFinalStats(true, true);
							Configuration.SaveStats();
						} else if(percentage < 60) {
							Menu.createMenuResult(false, "Fail");
							Menu.createFinalStats(false, true);
						}

					} else if(Configuration.mode == "Survival") {
						Menu.createFinalStats(true, false);
						Configuration.SaveLevelCompleted();
						Configuration.SaveStats();
					} else if(Configuration.mode == "SearchExtreme") {
						if(Configuration.myScore == 0) Menu.createMenuResult(false, "Fail");
						Menu.createFinalStats(true, false);
						Configuration.SaveStats();
					}

				}
				// Destroy removes objects at the end of the frame, not at once.
				DestroyFigures();
				buttonPause.guiText.text = "0";
				buttonOk.active = false;
					
			}

		}
	}

	public static void Pause() {

		// With timeScale at 0, Time.time stops advancing, so the deadline in timer still holds
		// after resuming.
		isPaused = !isPaused;
		if(isPaused) {
			
			music.Pause();
			buttonPause.active = false;
			Time.timeScale = 0f;
			Menu.createMenuPause();
		} else {
			
			buttonPause.active = false;
			// These are looked up by name and removed at once, so the pause menu is gone in the
			// same frame.
			DestroyImmediate(GameObject.Find("buttonContinue"));
			DestroyImmediate(GameObject.Find("buttonHelp"));
			DestroyImmediate(GameObject.Find("buttonMainTitle"));
			DestroyImmediate(GameObject.Find("buttonExit"));

			Time.timeScale = 1f;
			music.Play();
		}

		buttonOk.active = !isPaused;
		cameraTouch.enabled = !isPaused;
		// Figures are parented to the table, so this hides them while paused; the next line keeps
		// the table object itself active in both states.
		table.gameObject.SetActiveRecursively(!isPaused);
		table.gameObject.active = true;

	}

	/// <summary>
	/// myTime is the rounded time left, and each figure with the enabled material is matched
	/// against figuresGenerated. Example: 3 pieces with 12 s left adds 36 to myScore. With no
	/// enabled figures, or none counted, myScore becomes 0.
	/// </summary>
	void SetFinalStats() {

		bool allDisable = true;
		Configuration.myTime = Mathf.RoundToInt(time);
		foreach(GameObject myFigure in GameObject.FindGameObjectsWithTag("Figure")) {

			if(myFigure.renderer.material.name.Contains("FiguresEnable")) {
				CountPieces(myFigure);
				allDisable = false;
			}
		}

		if(!allDisable) {

			if(Configuration.myPieces == 0) Configuration.myScore = 0;
			else Configuration.myScore += (Configuration.myPieces * Configuration.myTime);
		}
		else Configuration.myScore = 0;
	}

	static void CountPieces(GameObject myFigure) {

		// Names are compared with "(Clone)" removed, so an instance matches the prefab it came
		// from.
		foreach(GameObject g in figuresGenerated) {

			if(myFigure.name.Replace("(Clone)", string.Empty).Replace("(Clone)", string.Empty) == g.name.Replace("(Clone)", string.Empty).Replace("(Clone)", string.Empty)) {
				Configuration.myPieces ++;
				// Only the first match is removed, so two equal figures need two entries to both
				// count; returning at once also leaves the loop before the changed list is
				// enumerated again.
				figuresGenerated.Remove(g);
				return;
			}
		}

		// Reached only when the enabled figure matches no remaining entry in figuresGenerated: the
		// pieces counted so far lose the remaining count, clamped to zero below, which also clears
		// bestScore.
		Configuration.myPieces -= figuresGenerated.Count;
		if(Configuration.myPieces < 0) {
			Configuration.myPieces = 0;
			Configuration.bestScore = 0;
		}
	}

	public static void StartGame() {

		isPhaseMemory = false;
		buttonOk.active = true;
		DestroyFigures();
		// Each remembered piece is dropped again as a disabled, touchable copy, then count / 2 + 1
		// decoys are added; 5 pieces give 3 decoys.
		foreach(GameObject g in figuresGenerated) {GenerateFigure(g);}
		
		for(int i = 0; i < figuresGenerated.Count / 2 + 1; i ++) {
			GenerateFigure (false);
		}

		cameraTouch.enabled = true;

		// Normal gives a fresh Configuration.time; other modes reuse the seconds left from the
		// memory phase.
		if(Configuration.mode == "Normal") {
			timer = Configuration.time;
			timer += Time.time;
			startTimer = true;
		} else {
			timer = time;
			timer += Time.time;
			startTimer = true;
		}
	}

	public static void StartMemory() {

		isPhaseMemory = true;
		buttonOk.active = true;
		// In modes other than SearchExtreme, every piece is dropped enabled and recorded. In
		// SearchExtreme they are all unrecorded decoys, and only the sample's copy is recorded.
		figuresGenerated.Clear();
		for(int i = 0; i < Configuration.pieces; i++) {
			if(Configuration.mode != "SearchExtreme") GenerateFigure(true);
			else GenerateFigure(false);
		}
		if(Configuration.mode == "SearchExtreme") {
			figureSample.GetComponent<AutoRotate>().enabled = false;
			GenerateFigure(figureSample);
			DestroyImmediate(figureSample);
		}
		cameraTouch.enabled = true;
		timer = Configuration.time;
		timer += Time.time;
		startTimer = true;
	}

	public static void GenerateFigure(bool savedIndex) {
		
		// The int Range excludes its upper bound, so Figures.Count lets every entry be picked.
		int rand = UnityEngine.Random.Range(0, Figures.Count);
		GenerateFigure(rand, savedIndex);
	}

	/// <summary>
	/// The prefab in Figures is changed before it is instantiated, so the instance inherits its
	/// material, tag, position and touch flag; the changes also stay on the prefab for later calls.
	/// </summary>
	static void GenerateFigure(int index, bool saveIndex) {

		GameObject figure = Figures[index] as GameObject;
		
		if(saveIndex) {
			figure.renderer.material = materialFiguresEnable;
			figuresGenerated.Add(figure);
		}
		else figure.renderer.material = materialFiguresDisable;
		
		figure.layer = 4;
		figure.tag = "Figure";
		figure.transform.position = new Vector3(UnityEngine.Random.Range(-4f, 4f), table.position.y + 8, UnityEngine.Random.Range(-3f, 3f));
		// The components are added to the prefab only once, because it keeps them across calls.
		if(!figure.GetComponent<BoxCollider>()) {
			figure.AddComponent<BoxCollider>();
			figure.AddComponent<AutoDestroy>();
		}
		// Pieces to remember cannot be touched; decoys can.
		figure.GetComponent<AutoDestroy>().touchEnable = saveIndex? false: true;
			
		figure = Instantiate(figure) as GameObject;
		figure.transform.parent = table;
		figure.transform.RotateAroundLocal(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)), UnityEngine.Random.Range(0f, 360f));
		figure.AddComponent<ConstantForce>();
	}

	/// <summary>
	/// Makes a disabled, touchable copy of the given object, which is itself changed before being
	/// copied.
	/// </summary>
	static void GenerateFigure(GameObject figure) {

		figure.renderer.material = materialFiguresDisable;
		figure.transform.position = new Vector3(UnityEngine.Random.Range(-4f, 4f), table.position.y + 8, UnityEngine.Random.Range(-3f, 3f));
		figure.GetComponent<AutoDestroy>().touchEnable = true;
		figure = Instantiate(figure) as GameObject;
		figure.transform.parent = table;
		figure.transform.RotateAroundLocal(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f)), UnityEngine.Random.Range(0f, 360f));
		figure.AddComponent<ConstantForce>();

		// The instance is recorded here, so CountPieces can match the sample's copy by name.
		if(Configuration.mode == "SearchExtreme") figuresGenerated.Add(figure);
	}

	public static void DestroyFigures() {

		foreach(GameObject g in GameObject.FindGameObjectsWithTag("Figure")) {
			Destroy(g);
		}
	}

}
