// Stand-in for the Unity engine: application, screen, time, touch input and resources, whose
// values the host (the Player) sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static string persistentDataPath { get; set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name){
			Engine.LoadLevel(name, 0);
		}

		// The scene changes half a second of frames later; the current one shows meanwhile.
		public static void LoadLevelAsync(string name){
			Engine.LoadLevel(name, (int)(0.5f / Engine.frameTime));
		}

		public static void Quit(){
			Engine.quit = true;
		}
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class Time {
		static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;

		internal static void Reset(){
			now = 0;
			deltaTime = 0;
			timeScale = 1;
		}

		internal static void Advance(){
			deltaTime = Engine.frameTime * timeScale;
			now += deltaTime;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		// The touches of the current frame, as the host set them.
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
	}

	public static class Resources {
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path){
			Object asset;
			if(!cache.TryGetValue(path, out asset)){
				string directory = Path.GetDirectoryName(Path.Combine(folder, path));
				string file = Directory.Exists(directory) ? Directory.GetFiles(directory, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				asset = file == null ? null : Read(file);
				cache[path] = asset;
			}
			return asset;
		}

		public static Object Load(string path, Type type){
			Object asset = Load(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static Object[] LoadAll(string path, Type type){
			return Directory.GetFiles(Path.Combine(folder, path)).OrderBy(f => f, StringComparer.Ordinal).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), type)).Where(a => a != null).ToArray();
		}

		static Object Read(string file){
			string name = Path.GetFileNameWithoutExtension(file);
			switch(Path.GetExtension(file)){
			case ".xml":
				return new TextAsset { name = name, text = File.ReadAllText(file) };
			case ".png":
				// Width and height are the big-endian numbers at bytes 16 and 20 of the header.
				byte[] png = File.ReadAllBytes(file);
				return new Texture2D { name = name, width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
			case ".mat":
				return new Material { name = name };
			case ".wav":
				return new AudioClip { name = name };
			case ".prefab":
				return ReadPrefab(File.ReadAllLines(file));
			}
			return null;
		}

		// One object a line, "name [tag=TAG] [scale=S] Component ...": the first is the root, the
		// others its children. The asset is not in the scene.
		static GameObject ReadPrefab(string[] lines){
			GameObject root = null;
			foreach(string line in lines.Where(l => l.Trim().Length > 0)){
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				GameObject g = new GameObject(words[0], false);
				foreach(string word in words.Skip(1)){
					if(word.StartsWith("tag=")) g.tag = word.Substring(4);
					else if(word.StartsWith("scale=")) g.transform.localScale = Vector3.one * float.Parse(word.Substring(6), System.Globalization.CultureInfo.InvariantCulture);
					else g.AddComponent(ComponentType(word));
				}
				if(root == null) root = g;
				else g.transform.parent = root.transform;
			}
			return root;
		}

		static Type ComponentType(string name){
			Type type = AppDomain.CurrentDomain.GetAssemblies().Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine")).SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
			if(type == null) throw new InvalidDataException("no component type " + name);
			return type;
		}
	}
}
