using UnityEngine;

public class AutoRotate : MonoBehaviour {
	
	void Start () {
		
	}
	
	void FixedUpdate () {
	
	}

	// Update is called once per frame
	void Update () {
		if(Configuration.mode=="SearchExtreme"){
			transform.Rotate(new Vector3(0,1,0)*2,Space.World);
		}else{
			// The step per frame is the frame's length, so the figure turns one degree a second.
			transform.Rotate(new Vector3(0,1,0)*Time.deltaTime,Space.World);
		}
	}
}
