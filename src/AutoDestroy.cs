using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	//the figure can be marked by touching it
	public bool touchEnable;
	
	// Update is called once per frame
	void Update () {
		//the figure is destroyed once it has fallen below the table it was dropped on
		if(transform.parent != null && transform.position.y < transform.parent.position.y){
			Destroy(gameObject);
		}
	}
	
	void OnMouseDown () {
		//a touch marks the figure and a second touch unmarks it
		if(touchEnable){
			if(renderer.material == Modes.materialFiguresEnable){
				renderer.material = Modes.materialFiguresDisable;
			}else{
				renderer.material = Modes.materialFiguresEnable;
			}
		}
	}
}
