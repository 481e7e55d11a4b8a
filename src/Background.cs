using UnityEngine;
using System.Xml;

public class Background : MonoBehaviour {
	//Size of the screen
	private int sizeWidth;
	private int sizeHeight;
	
	public Font myFont;
	private AudioSource music;
	
	// Use this for initialization
	void Start () {
		// The settings file is copied from the bundled resource only on first run, so a saved file
		// is never overwritten.
		if(!System.IO.File.Exists(Application.persistentDataPath+"/VisualMemoryHD.xml")){
			//Load text of XML
			TextAsset xmlFile = Resources.Load("BaseVisualMemory") as TextAsset;
			//Load Text to XMLDocument
			XmlDocument doc = new XmlDocument();
			//load with text
			doc.LoadXml(xmlFile.text);
			//Save file xml
			doc.Save(Application.persistentDataPath+"/VisualMemoryHD.xml");
		}	
		
		sizeWidth = Screen.width;
		sizeHeight = Screen.height;
		
		Configuration.maxSizeTexture = "2048";
		
		Menu.myFont = myFont;
		Menu.createMenuLanguage();
		Menu.createGradient();
		
		//Configurar la musica
		music = GameObject.Find("Music").GetComponent<AudioSource>();
		// Random.Range with int bounds excludes the upper bound, so only Menu1 to Menu3 are
		// picked.
		music.clip = Resources.Load("Music/Menu"+Random.Range(1,4)) as AudioClip;
		Instantiate(Resources.Load("FX3Banner"));
		
		//automatic image background
		GameObject background = new GameObject("menuBackground");
		background.transform.localScale = Vector3.zero;
		background.transform.localPosition = new Vector3(0,0,-10);
		// The inset covers the whole screen as measured once at start, so later resolution changes
		// are not followed.
		background.AddComponent<GUITexture>().pixelInset = new Rect(0,0, sizeWidth, sizeHeight);
		background.guiTexture.texture = Resources.Load("Textures/MenuBackground") as Texture2D;
		
		music.Play ();
	}
	
	void Awake(){
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
