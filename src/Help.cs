/*
 * Steps through four help pages on this object's GUITexture while the tagged menu buttons stay
 * hidden. Each finished touch plays the effect sound, swaps the texture from Help1 up to Help4 and
 * fetches the matching text through Configuration.GetValueLanguage. The texture name is the
 * language key, so page names must match Language entries in the XML file. After Help4 the object
 * destroys itself and reactivates the buttons.
 */
using UnityEngine;

/// <summary>
/// Help.
/// </summary>
public class Help : MonoBehaviour {

	private bool isTouch;
	private GameObject[] buttons;
	private AudioSource effects;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start (){
		// Buttons are cached before being deactivated, because FindGameObjectsWithTag returns only
		// active objects.
		buttons = GameObject.FindGameObjectsWithTag("Button");
		ActiveButtons(false);
		guiText.pixelOffset = new Vector2(Screen.width/2, Screen.height/4);
		guiText.anchor = TextAnchor.MiddleCenter;
		guiText.alignment = TextAlignment.Center;
		guiText.text = Configuration.GetValueLanguage(guiTexture.texture.name);
		// Borrows the first button's font, so at least one object must carry the Button tag.
		guiText.font = buttons[0].guiText.font; 
		effects = GameObject.Find("Effects").audio;

	}

	/// <summary>
	/// Actives the buttons GUI.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	private void ActiveButtons(bool active){
		foreach(GameObject button in buttons){
			button.active=active;
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {
		if (Input.touchCount == 1){
			// Advancing on TouchPhase.Ended makes one tap turn one page.
			if (Input.touches[0].phase == TouchPhase.Ended){		
				switch(guiTexture.texture.name){
				case "Help1":
					effects.Play();
					guiTexture.texture = Resources.Load("Textures/Help2") as Texture2D;
					break;
				case "Help2":
					effects.Play();
					guiTexture.texture = Resources.Load("Textures/Help3") as Texture2D;
					break;
				case "Help3":
					effects.Play();
					guiTexture.texture = Resources.Load("Textures/Help4") as Texture2D;
					break;
				case "Help4":
					effects.Play();
					// Destroy takes effect at the end of the frame, so the buttons are reactivated
					// and the text below is still set.
					Destroy(gameObject);
					ActiveButtons(true);
					break;
				}
				guiText.text = Configuration.GetValueLanguage(guiTexture.texture.name);
				isTouch = true;
			}else if (Input.touches[0].phase == TouchPhase.Began && !isTouch){ 			
				isTouch = false;					
			}
		}
	}	
}
