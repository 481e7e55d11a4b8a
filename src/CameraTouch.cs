using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraTouch :  MonoBehaviour{
	
	public float stepPerSecond = 1.5f;
	
	public float zoomMin = -16f;
	public float zoomMax = 16f;
	public float heightMin = 1f;
	public float heightMax = 12f;
	
	private float lastDistance = 0f;
	
	private Transform tranformTarget;
	
	//detectors of collision for the camera
	private GameObject frontCollider;
	private GameObject backCollider;

	private CharacterController capsule;
	
	// Use this for initialization
	void Start () {
		// This is overridden by the block below unless the mode is SearchExtreme, so it only
		// matters there.
		if(Configuration.scene=="LivingRoom" && Configuration.mode=="SearchExtreme"){
			heightMax = 10f;
		}
		
		// Outside SearchExtreme the zoom limits are field-of-view angles from 10 to 60 degrees
		// rather than distances.
		if(Configuration.mode!="SearchExtreme"){
			stepPerSecond = 1.5f;
			zoomMin = 10f;
			zoomMax = 60f;
			heightMin = 1f;
			heightMax = 10f;
		}
		
		tranformTarget = GameObject.FindGameObjectWithTag("Table").transform;	
		
		frontCollider = new GameObject("frontCollider");
		backCollider = new GameObject("backCollider");
		
		backCollider.transform.parent = camera.transform;
		frontCollider.transform.parent = camera.transform;
		
		// The front child sits 2.5 units ahead of the camera; its local position is reused below
		// as the forward direction for the pinch move.
		frontCollider.transform.localPosition = new Vector3(0,0,2.5f);
		backCollider.transform.localPosition = new Vector3(0,0,-2.5f);
		
		capsule =camera.GetComponent<CharacterController>();
		
	}
	
	void Awake(){
	}
	
	void Update(){
		//Manager of DisplacementCamera
		if(Input.touchCount == 1) {
			lastDistance = 0f;
			// Only a moving finger drags; a finger that is resting or lifting resets the pinch
			// distance.
			if(Input.touches[0].phase != TouchPhase.Moved) {
				lastDistance = 0f; // reset back to initial value
				return;
			}
			Touch[] touches = Input.touches;
			float distance = Vector2.Distance(touches[0].deltaPosition,touches[0].position);
			
			if(distance == lastDistance){
				return; // avoid wasting cpu calculating camera movement that won't even affect it
			}
			
			var currentPositionOfFinger  = touches[0].position.y;
			var previousPositionOfFinger = (touches[0].position-touches[0].deltaPosition).y;
			var Difference = currentPositionOfFinger - previousPositionOfFinger;
			
			// Translate is in local space; dragging up by 10 pixels over a 0.02 second frame moves
			// the camera down 10*1.5*0.02 = 0.3 units.
			transform.Translate(Vector3.down*Difference*stepPerSecond*Time.deltaTime);	
		
			// Height is clamped into heightMin..heightMax after every drag step.
			if(transform.position.y<heightMin){
				transform.position= new Vector3(transform.position.x,heightMin,transform.position.z);
			}
			if(transform.position.y>heightMax){
				transform.position= new Vector3(transform.position.x,heightMax,transform.position.z);
			}
		
		//Manager of Zoom
		}else if(Input.touchCount == 2) {
			// The pinch goes on as long as at least one of the two fingers moves.
			if(Input.touches[0].phase != TouchPhase.Moved && Input.touches[1].phase != TouchPhase.Moved) {
				lastDistance = 0f; 
				return;
			}
			Touch[] touches = Input.touches;
			float distance = Vector2.Distance(touches[0].position,touches[1].position);
			
			if(distance == lastDistance){
				return;//evita que la camara se mueva si no hay una variación en el contacto de los dedos. 
			}
			
			var currentDistance = (touches[1].position-touches[0].position).magnitude;
			// The earlier distance is rebuilt from each finger's position minus its delta.
			var previousDistance = (touches[1].position-touches[1].deltaPosition-(touches[0].position-touches[0].deltaPosition)).magnitude;
			
			var Difference = currentDistance - previousDistance;
	
			if(Configuration.mode=="SearchExtreme"){
				float offset = Difference*stepPerSecond*Time.deltaTime;
				
				Vector3 cameraDirection = camera.transform.TransformDirection(frontCollider.transform.localPosition);
				
				// The forward vector has a length of 2.5, so the move is 2.5 times the offset; a
				// positive offset (fingers spreading) moves forward.
				cameraDirection = cameraDirection * offset;
				
				// CharacterController.Move stops at colliders, so the camera cannot pass through
				// the room.
				capsule.Move(cameraDirection);
				
				lastDistance = distance;
			}else{
				// Spreading the fingers shrinks the field of view, which zooms in.
				camera.fieldOfView -= Difference*stepPerSecond*Time.deltaTime;
				
				if(camera.fieldOfView<zoomMin){
					camera.fieldOfView = zoomMin;
				}
				if(camera.fieldOfView>zoomMax){
					camera.fieldOfView = zoomMax;
				}
				lastDistance = distance;
			}
		}
	}
	
	/// <summary>
	/// Single-finger rotation runs here while the height drag runs in Update, so one drag both
	/// moves and rotates the camera.
	/// </summary>
	void FixedUpdate(){
		//Manager of RotateCamera
                if(Input.touchCount == 1) {
					lastDistance = 0f;
					//si no se trata de un arrastre, se sale
					if(Input.touches[0].phase != TouchPhase.Moved) {
						lastDistance = 0f; // reset back to initial value
						return;
					}
					
					Touch[] touches = Input.touches;
					//obtenemos la distancia existente entre el toque y la posición en delta
					float distance = Vector2.Distance(touches[0].deltaPosition,touches[0].position);
					
					//si la distancia de su posición del toque y la posición en delta es 0, es
					//porque estos puntos coinciden, lo que significa que no existe arrastre alguno. sin toque
					if(distance == lastDistance){
						return; // avoid wasting cpu calculating camera movement that won't even affect it
					}
					
					// Position magnitudes are distances from the screen's lower-left corner, so
					// the turn direction follows moving away from or toward that corner.
					var currentPositionOfFinger  = touches[0].position.magnitude;
					var previousPositionOfFinger = (touches[0].position-touches[0].deltaPosition).magnitude;
					var Difference = currentPositionOfFinger - previousPositionOfFinger;
                    
					if(Configuration.mode=="SearchExtreme"){
						transform.RotateAroundLocal(tranformTarget.position, (Difference*(stepPerSecond/4))*Time.deltaTime);
					}else{
						transform.RotateAround(tranformTarget.position, Vector3.up, (Difference*stepPerSecond)*Time.deltaTime);
					}
					
				}
	}
}
