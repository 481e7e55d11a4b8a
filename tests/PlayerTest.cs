using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the Player afresh with its own save folder and plays through its commands.
public abstract class PlayerTest : IDisposable {
	protected readonly string save = Path.Combine(Path.GetTempPath(), "visual-memory-" + Guid.NewGuid().ToString("N"));

	public void Dispose(){
		if(Directory.Exists(save)) Directory.Delete(save, true);
	}

	// The settings to change are written to the save file before the start, as a saved game.
	protected void Start(Action<XmlDocument> change = null, int width = 1280, int height = 800){
		UnityEngine.Random.seed = 3;
		if(change != null){
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Resources.folder, "BaseVisualMemory.xml"));
			change(doc);
			Directory.CreateDirectory(save);
			doc.Save(Path.Combine(save, "VisualMemoryHD.xml"));
		}
		Player.Start(save, width, height);
	}

	protected static void Set(XmlDocument doc, string xpath, string value){
		doc.SelectSingleNode(xpath).InnerText = value;
	}

	protected string Saved(string xpath){
		XmlDocument doc = new XmlDocument();
		doc.Load(Path.Combine(save, "VisualMemoryHD.xml"));
		return doc.SelectSingleNode(xpath).InnerText;
	}

	protected static void Run(params string[] commands){
		foreach(string command in commands) Player.Run(command);
	}

	protected static GameObject Find(string name){
		return GameObject.Find(name);
	}

	protected static string Text(string name){
		return Find(name).guiText.text;
	}

	protected static string TextureOf(string name){
		return Find(name).guiTexture.texture.name;
	}

	protected static GameObject[] Figures { get { return GameObject.FindGameObjectsWithTag("Figure"); } }

	protected static string Material(GameObject figure){
		return figure.renderer.material.name;
	}

	protected static string BaseName(GameObject figure){
		return figure.name.Replace("(Clone)", "");
	}

	protected static void Touch(GameObject figure){
		Run("touch " + figure.GetInstanceID());
	}

	// From the language menu to the start of a level.
	protected static void Open(string mode, string scene, string difficulty = null){
		Run("tap buttonEng", "tap button" + mode, "tap button" + scene);
		if(difficulty != null) Run("tap button" + difficulty);
		Run("wait 1");
	}

	// Start, the memory phase, then Ready: the names of the figures to remember.
	protected static List<string> Memorise(){
		Run("tap buttonStart");
		List<string> names = Figures.Select(BaseName).ToList();
		Run("tap buttonOk", "tap buttonReady");
		return names;
	}

	// Marks that many of the remembered figures.
	protected static void Mark(List<string> names, int count){
		List<string> left = new List<string>(names);
		foreach(GameObject figure in Figures){
			if(count > 0 && left.Remove(BaseName(figure))){
				Touch(figure);
				count--;
			}
		}
	}
}
