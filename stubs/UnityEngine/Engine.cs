// Stand-in for the Unity engine: the scene, the frame loop and the messages to the scripts, run
// by the host (the Player). Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f;
		// Scene objects in creation order.
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string sceneName;
		public static bool quit;
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<MonoBehaviour> awakeQueue;
		static string nextLevel;
		static int framesToLevel;

		public static void RegisterScene(string name, Action build){
			scenes[name] = build;
		}

		// Starts afresh: no object is kept, time starts at zero, then the scene is loaded.
		public static void Start(string scene){
			foreach(GameObject g in objects.ToArray()) Kill(g);
			destroyQueue.Clear();
			nextLevel = null;
			quit = false;
			Time.Reset();
			LoadNow(scene);
		}

		internal static void LoadLevel(string name, int frames){
			nextLevel = name;
			framesToLevel = frames;
		}

		static void LoadNow(string name){
			foreach(GameObject g in objects.ToArray()){
				if(!g.keepOnLoad && !KeptByParent(g.transform.parent)) Kill(g);
			}
			sceneName = name;
			awakeQueue = new List<MonoBehaviour>();
			scenes[name]();
			List<MonoBehaviour> built = awakeQueue;
			awakeQueue = null;
			foreach(MonoBehaviour script in built) Send(script, "Awake");
		}

		static bool KeptByParent(Transform parent){
			return parent != null && (parent.gameObject.keepOnLoad || KeptByParent(parent.parent));
		}

		internal static void Add(GameObject g){
			g.inScene = true;
			objects.Add(g);
		}

		internal static IEnumerable<GameObject> Active(){
			return objects.Where(g => g.active);
		}

		// While a scene is being built, Awake waits until all its objects exist.
		internal static void Awake(MonoBehaviour script){
			if(awakeQueue != null) awakeQueue.Add(script);
			else Send(script, "Awake");
		}

		// Calls a message method, private ones included, as Unity does; absent methods are skipped.
		internal static void Send(MonoBehaviour script, string message){
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method == null) return;
			try {
				method.Invoke(script, null);
			} catch(TargetInvocationException e){
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static bool Runs(MonoBehaviour script){
			return !script.destroyed && script.enabled && script.gameObject.active;
		}

		public static void RunFrame(){
			Time.Advance();
			// The scripts of this frame are those enabled on active objects now.
			List<MonoBehaviour> scripts = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
			foreach(MonoBehaviour script in scripts){
				if(!script.started && Runs(script)){
					script.started = true;
					Send(script, "Start");
				}
			}
			if(Time.timeScale > 0){
				foreach(MonoBehaviour script in scripts) if(Runs(script)) Send(script, "FixedUpdate");
			}
			foreach(MonoBehaviour script in scripts) if(Runs(script)) Send(script, "Update");
			EndFrame();
		}

		static void EndFrame(){
			foreach(GameObject g in destroyQueue.ToArray()) Kill(g);
			destroyQueue.Clear();
			if(nextLevel != null && framesToLevel-- <= 0){
				string level = nextLevel;
				nextLevel = null;
				LoadNow(level);
			}
		}

		// A touch on a 3D object, the stand-in for Unity's pick: OnMouseDown reaches the scripts of
		// an active object that has a collider.
		public static void Touch(GameObject target){
			if(!target || !target.active || !target.GetComponent<Collider>()) return;
			foreach(MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnMouseDown");
		}

		internal static void Kill(GameObject g){
			foreach(Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			if(g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			objects.Remove(g);
			g.destroyed = true;
			foreach(Component c in g.components) c.destroyed = true;
		}

		// A deep copy with children: each component keeps its field values.
		internal static GameObject Instantiate(GameObject original){
			List<MonoBehaviour> copies = new List<MonoBehaviour>();
			GameObject copy = Copy(original, original.name + "(Clone)", null, copies);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach(MonoBehaviour script in copies) Awake(script);
			return copy;
		}

		static GameObject Copy(GameObject original, string name, Transform parent, List<MonoBehaviour> copies){
			GameObject copy = new GameObject(name);
			copy.transform.parent = parent;
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			Transform from = original.transform;
			copy.transform.localPosition = from.localPosition;
			copy.transform.localRotation = from.localRotation;
			copy.transform.localScale = from.localScale;
			foreach(Component c in original.components.Skip(1)){
				Component clone = (Component)c.Clone();
				copy.Attach(clone);
				if(clone is MonoBehaviour){
					((MonoBehaviour)clone).started = false;
					copies.Add((MonoBehaviour)clone);
				}
			}
			foreach(Transform child in from.children) Copy(child.gameObject, child.name, copy.transform, copies);
			return copy;
		}
	}
}
