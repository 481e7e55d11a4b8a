// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		static int lastId;
		int id = ++lastId;
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID(){
			return id;
		}

		// A copy with the same field values, for Instantiate.
		internal Object Clone(){
			// MemberwiseClone runs no field initializer, so a clone keeps the original's instance
			// id and hash code, unlike Unity, which gives each new object its own ID; list fields
			// stay shared with the original.
			return (Object)MemberwiseClone();
		}

		static bool Alive(Object o){
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object o){ return Alive(o); }
		public static bool operator ==(Object a, Object b){ return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return ReferenceEquals(this, o); }
		public override int GetHashCode(){ return id; }

		/// <summary>
		/// A component passed here throws InvalidCastException, while Unity clones its game object
		/// and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original){
			return Engine.Instantiate((GameObject)original);
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, where Unity would remove just that
		/// component.
		/// </summary>
		public static void Destroy(Object obj){
			if(obj) Engine.destroyQueue.Add((GameObject)obj);
		}

		public static void DestroyImmediate(Object obj){
			if(obj) Engine.Kill((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target){
			if(target) ((GameObject)target).keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		internal bool inScene;
		internal bool keepOnLoad;
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object"){
		}

		public GameObject(string name) : this(name, true){
		}

		internal GameObject(string name, bool inScene){
			this.name = name;
			Attach(new Transform());
			if(inScene) Engine.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal void Attach(Component component){
			component.gameObject = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new(){
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type){
			foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(!GetComponent(required.type)) AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			if(inScene && component is MonoBehaviour) Engine.Awake((MonoBehaviour)component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		Component GetComponent(Type type){
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public void SetActiveRecursively(bool state){
			active = state;
			foreach(Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name){
			return Engine.Active().FirstOrDefault(g => g.name == name);
		}

		/// <summary>
		/// A tag that is not defined gives null here, or an empty array below, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag){
			return Engine.Active().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.Active().Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// The method is called once, at once; an IEnumerator method's body never runs because its
		/// iterator is not stepped, unlike Unity, which steps it across frames.
		/// </summary>
		public void StartCoroutine(string methodName){
			Engine.Send(this, methodName);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type){
			this.type = type;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				// The world position and rotation stay as they were.
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index){
			return children[index];
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		Vector3 TransformPoint(Vector3 point){
			return position + rotation * Vector3.Scale(localScale, point);
		}

		Vector3 InverseTransformPoint(Vector3 point){
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction){
			return rotation * direction;
		}

		public void Translate(Vector3 translation){
			position += TransformDirection(translation);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo){
			if(relativeTo == Space.World) rotation = Quaternion.Euler(eulerAngles) * rotation;
			else localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle){
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void RotateAroundLocal(Vector3 axis, float angle){
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis.normalized);
		}
	}
}
