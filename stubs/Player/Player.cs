// The Player: a console program that plays the Unity host's part for the game's scripts. It
// builds the scenes in code as the engine scenes would hold them, turns the commands read from
// standard input into touches and frames on the engine stand-in, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player {
	static readonly Font font = new Font { name = "Arial" };

	// Arguments: [save folder] [width height]; by default a folder here and 1280 x 800.
	public static void Main(string[] args){
		Start(args.Length > 0 ? args[0] : "save", args.Length > 2 ? int.Parse(args[1]) : 1280, args.Length > 2 ? int.Parse(args[2]) : 800);
		Console.Write(ScreenText());
		string line;
		// Time stands still between commands, unlike a running Unity player: frames run only when
		// a command calls Frames, and the screen is printed only after a command that succeeds.
		while(!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit"){
			if(line.Trim().Length == 0) continue;
			try {
				Run(line);
			} catch(ArgumentException e){
				Console.WriteLine("error: " + e.Message);
				continue;
			}
			Console.Write(ScreenText());
		}
	}

	public static void Start(string saveFolder, int width, int height){
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = Path.GetFullPath(saveFolder);
		Screen.width = width;
		Screen.height = height;
		AdMobAndroid.bannerHidden = false;
		Engine.RegisterScene("Menu", BuildMenu);
		Engine.RegisterScene("Modes", BuildModes);
		Engine.RegisterScene("Credits", BuildCredits);
		Engine.Start("Menu");
		Frames(2);
	}

	static void BuildMenu(){
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 1, -10);
		camera.AddComponent<Background>().myFont = font;
		new GameObject("Music").AddComponent<AudioSource>();
		new GameObject("Effects").AddComponent<AudioSource>();
		new GameObject("Configuration").AddComponent<Configuration>();
	}

	// The camera stands above and in front of the table, looking down at it.
	static void BuildModes(){
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CharacterController>();
		camera.transform.position = new Vector3(0, 6, -9);
		camera.transform.Rotate(new Vector3(30, 0, 0), Space.World);
		camera.AddComponent<Modes>();
		new GameObject("Music").AddComponent<AudioSource>();
		new GameObject("Effects").AddComponent<AudioSource>();
	}

	static void BuildCredits(){
		new GameObject("Credits").AddComponent<Credits>().myFont = font;
		GameObject ok = new GameObject("OK");
		ok.transform.localScale = Vector3.zero;
		ok.AddComponent<GUITexture>().texture = Resources.Load("Textures/buttonBlueWhite") as Texture2D;
		ok.AddComponent<GUIText>().text = "OK";
	}

	// Runs one command; a wrong command or name throws ArgumentException before any frame runs.
	public static void Run(string line){
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(words[0]){
		case "tap":
			Vector2 point = words.Length == 3 ? new Vector2(Number(words[1]), Number(words[2])) : Centre(Word(words, 1));
			Frames(1, Finger(point, Vector2.zero, TouchPhase.Began));
			Frames(1, Finger(point, Vector2.zero, TouchPhase.Ended));
			Frames(1);
			break;
		case "drag":
			Drag(new Vector2(Number(Word(words, 1)), Number(Word(words, 2))), new Vector2(Number(Word(words, 3)), Number(Word(words, 4))));
			break;
		case "pinch":
			Pinch(Number(Word(words, 1)));
			break;
		case "touch":
			// The object is chosen by its instance id, not by a ray from a screen point as Unity
			// picks it, so an object behind another or off the screen can still be touched;
			// Engine.Touch then needs it active and with a collider.
			GameObject target = Engine.objects.FirstOrDefault(g => g.active && g.GetInstanceID().ToString() == Word(words, 1));
			if(target == null) throw new ArgumentException("no active object with id " + words[1]);
			Engine.Touch(target);
			Frames(1);
			break;
		case "wait":
			Frames((int)Math.Round(Number(Word(words, 1)) / Engine.frameTime));
			break;
		default:
			throw new ArgumentException("unknown command " + words[0]);
		}
	}

	const int moveFrames = 10;

	static void Drag(Vector2 start, Vector2 move){
		Vector2 step = move * (1f / moveFrames);
		Frames(1, Finger(start, Vector2.zero, TouchPhase.Began));
		for(int i = 1; i <= moveFrames; i++) Frames(1, Finger(start + step * i, step, TouchPhase.Moved));
		Frames(1, Finger(start + move, Vector2.zero, TouchPhase.Ended));
		Frames(1);
	}

	// Two fingers on either side of the screen centre, 200 pixels apart; their distance grows by
	// the given number of pixels.
	static void Pinch(float growth){
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 half = new Vector2(100, 0);
		Vector2 step = new Vector2(growth / 2 / moveFrames, 0);
		Frames(1, Finger(centre - half, Vector2.zero, TouchPhase.Began), Finger(centre + half, Vector2.zero, TouchPhase.Began));
		for(int i = 1; i <= moveFrames; i++){
			Frames(1, Finger(centre - half - step * i, step * -1, TouchPhase.Moved), Finger(centre + half + step * i, step, TouchPhase.Moved));
		}
		Frames(1, Finger(centre - half - step * moveFrames, Vector2.zero, TouchPhase.Ended), Finger(centre + half + step * moveFrames, Vector2.zero, TouchPhase.Ended));
		Frames(1);
	}

	static Touch Finger(Vector2 position, Vector2 delta, TouchPhase phase){
		return new Touch { position = position, deltaPosition = delta, phase = phase };
	}

	// Runs frames with these touches, stopping when a script quits.
	static void Frames(int count, params Touch[] touches){
		for(int i = 0; i < count && !Engine.quit; i++){
			Input.touches = touches;
			Engine.RunFrame();
		}
		Input.touches = new Touch[0];
	}

	static string Word(string[] words, int index){
		if(index >= words.Length) throw new ArgumentException("missing argument to " + words[0]);
		return words[index];
	}

	static float Number(string word){
		float value;
		if(!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) throw new ArgumentException("not a number: " + word);
		return value;
	}

	static Vector2 Centre(string name){
		GameObject g = GameObject.Find(name);
		if(g == null || g.guiTexture == null) throw new ArgumentException("no active GUITexture named " + name);
		Rect r = g.guiTexture.GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static string ScreenText(){
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "== scene {0}  time {1:F2}  timeScale {2}\n", Engine.sceneName, Time.time, Time.timeScale);
		GameObject camera = Engine.objects.FirstOrDefault(g => g.GetComponent<Camera>() != null);
		if(camera != null) s.AppendFormat(CultureInfo.InvariantCulture, "camera {0} fov {1:F1}\n", camera.transform.position, camera.GetComponent<Camera>().fieldOfView);
		GameObject music = GameObject.Find("Music");
		if(music != null && music.audio.clip != null) s.AppendFormat("music {0} {1}\n", music.audio.clip.name, music.audio.isPlaying ? "playing" : "stopped");
		s.AppendFormat("banner {0}\n", AdMobAndroid.bannerHidden ? "hidden" : "shown");
		foreach(GameObject g in Engine.objects.Where(g => g.active && (g.guiTexture != null || g.guiText != null)).OrderBy(g => g.transform.position.z)){
			s.Append("  " + g.name);
			if(g.guiTexture != null) s.AppendFormat(" {0} {1}", g.guiTexture.GetScreenRect(), g.guiTexture.texture == null ? "-" : g.guiTexture.texture.name);
			if(g.guiText != null && !string.IsNullOrEmpty(g.guiText.text)) s.AppendFormat(" \"{0}\"", g.guiText.text.Replace("\n", " | "));
			s.Append('\n');
		}
		foreach(GameObject g in GameObject.FindGameObjectsWithTag("Figure")){
			s.AppendFormat("  figure #{0} {1} {2} {3}\n", g.GetInstanceID(), g.name, g.renderer.material == null ? "-" : g.renderer.material.name, g.transform.position);
		}
		return s.ToString();
	}
}
