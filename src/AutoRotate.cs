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
			// Time.time keeps growing, so the step per frame grows too: after 10 seconds each
			// frame turns the figure 10 degrees.
			transform.Rotate(new Vector3(0,1,0)*Time.time,Space.World);
		}
	}
}
