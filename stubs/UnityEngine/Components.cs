// Stand-in for the Unity engine: the components and assets that the scripts use. Nothing is
// drawn, played or simulated; each keeps the state that the scripts and the host set.
namespace UnityEngine {
	public class GUIElement : Behaviour {
	}

	public class GUITexture : GUIElement {
		public Texture2D texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// As Unity computes it: the position and the scale are shares of the screen, the inset is
		// in pixels.
		public Rect GetScreenRect(){
			Vector3 position = transform.position;
			Vector3 scale = transform.localScale;
			return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, scale.x * Screen.width + pixelInset.width, scale.y * Screen.height + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition){
			return GetScreenRect().Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextAlignment { Left, Center, Right }

	public class GUIText : GUIElement {
		public string text;
		public Font font;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Vector2 pixelOffset;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play(){
			isPlaying = true;
		}

		public void Pause(){
			isPlaying = false;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class MeshRenderer : Renderer {
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
	}

	public class MeshCollider : Collider {
	}

	// No physics: Move only moves the transform.
	public class CharacterController : Collider {
		public void Move(Vector3 motion){
			transform.position += motion;
		}
	}

	// No physics: the force is never applied.
	public class ConstantForce : Behaviour {
	}

	public class Texture2D : Object {
		public int width;
		public int height;
	}

	public class Material : Object {
		public Texture2D mainTexture;
	}

	public class Font : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public string text;
	}
}
