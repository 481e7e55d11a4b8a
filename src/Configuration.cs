/*
 * Keeps the current game session in static fields and stores progress in an XML file in the
 * persistent data folder, which Start loads into one shared document, so Start must run before any
 * static method is called. Every query builds an XPath path from scene, mode and, for Normal,
 * difficulty. The first attribute of a scenery, mode or difficulty node is read as its unlocked or
 * completed flag, and the Time, Pieces, BestTime and BestScore children are read as integers. Each
 * getter clears and returns the same dictionary instance, so a later getter call overwrites what
 * an earlier caller holds. A round runs GetInitStatsLevel, then play fills myTime, myPieces and
 * myScore, then SaveStats, SaveLevelCompleted, NextLevel and GetFinalStatsLevel use them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Configuration.
/// </summary>
public class Configuration : MonoBehaviour
{
	/// <summary>
	/// Used as the child element name under each //Language/key node, so it must match an element
	/// name in the file.
	/// </summary>
	public static string language;
	public static string scene;
	public static string difficulty; 
	public static int subdifficulty; 
	public static string mode;
	public static int time; 
	public static int pieces;
	public static int bestTime; 
	public static int bestScore; 
	public static string maxSizeTexture = "2048";
	/// <summary>
	/// Results of the round just played, set by other code and compared against the stored bests.
	/// </summary>
	public static int myTime = 0; 
	public static int myPieces = 0;
	public static int myScore = 0;
	public static string xmlPath; 
	/// <summary>
	/// Single document shared by all static methods; changes reach the file only when Save is
	/// called.
	/// </summary>
	private static XmlDocument xmlVisualMemory = new XmlDocument();
	private static XmlNode xmlNodeInfo ;
	/// <summary>
	/// Shared return value for every getter; it is cleared at the start of each getter.
	/// </summary>
	private static Dictionary<string, string> myDictionary = new Dictionary<string, string>();
	/// <summary>
	/// Let Survival read Time and Pieces from the file only on the first GetInitStatsLevel call
	/// after Start.
	/// </summary>
	private static bool startTime;
	private static bool startPieces;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		startTime=true;
		startPieces=true;
		xmlPath= Application.persistentDataPath+"/VisualMemoryHD.xml";
		// With no resolver, Load does not fetch external resources such as DTDs referenced by the
		// file.
		xmlVisualMemory.XmlResolver = null;
		xmlVisualMemory.Load(xmlPath);
	}

	/// <summary>
	/// Saves the level completed.
	/// </summary>
	public static void SaveLevelCompleted(){
		if(mode=="Normal"){
			// For example, scene "PlayRoom", mode "Normal" and difficulty "Easy" select
			// //Sceneries/PlayRoom/Normal/Easy. The file is saved before UnlockScenary reads this
			// flag back.
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode+"/"+difficulty);
			xmlNodeInfo.Attributes[0].Value="true";
			xmlVisualMemory.Save(xmlPath);
			UnlockScenary();
		}else if(mode=="Survival" && myPieces>=4 && myTime>=100){
			UnlockSearchExtreme();
		}
	}

	/// <summary>
	/// Unlocks the search extreme.
	/// </summary>
	private static void UnlockSearchExtreme(){
		xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Modes");
		foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
			if(tempNode.Name=="SearchExtreme"){
				tempNode.Attributes[0].Value="true";
				break;
			}
		}
		xmlVisualMemory.Save(xmlPath);
	}

	/// <summary>
	/// Unlocks the scenary.
	/// </summary>
	private static void UnlockScenary(){
		xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
		foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
			// Any difficulty not yet completed ends the method here, so nothing is unlocked or
			// saved until all of them are "true".
			if(tempNode.Attributes[0].Value !="true"){
				return;
			}
		}
		// PlayRoom unlocks Lounge and LivingRoom unlocks Kitchen; other scenes unlock no scenery
		// but still unlock SurvivalMode below.
		if(scene=="PlayRoom"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/Lounge");
			xmlNodeInfo.Attributes[0].Value="true";
		}else if(scene=="LivingRoom"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/Kitchen");
			xmlNodeInfo.Attributes[0].Value="true";
		}
		xmlVisualMemory.Save(xmlPath);
		xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Modes");
		foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
			if(tempNode.Name=="SurvivalMode"){
				tempNode.Attributes[0].Value="true";
				break;
			}
		}
		xmlVisualMemory.Save(xmlPath);
	}

	/// <summary>
	/// Gets the scenaries.
	/// </summary>
	/// <returns>The scenaries.</returns>
	public static Dictionary<string,string> GetScenaries(){
		myDictionary.Clear();
		xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries");
		foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
			myDictionary.Add(tempNode.Name,tempNode.Attributes[0].Value);
		}
		return  myDictionary;
	}

	/// <summary>
	/// Gets the value language.
	/// </summary>
	/// <returns>The value language.</returns>
	/// <param name="key">Key.</param>
	public static string GetValueLanguage(string key){
		// Reloading replaces the in-memory document with the file, so changes not yet saved are
		// lost.
		xmlVisualMemory.Load(xmlPath);
		XmlNode languageNode = xmlVisualMemory.SelectSingleNode("//Language/"+key+"/"+language);
		return languageNode.InnerXml;
	}

	/// <summary>
	/// Gets the init stats level.
	/// </summary>
	/// <returns>The init stats level.</returns>
	public static Dictionary<string,string> GetInitStatsLevel(){
		// Normal and SearchExtreme copy all four stats into the static fields and return the
		// stored text; Survival handles only Time, Pieces and BestScore. int.Parse throws if a
		// node's text is not an integer.
		myDictionary.Clear();
		if(mode=="Normal"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode+"/"+difficulty);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				if(tempNode.Name=="Time"){
					time = int.Parse(tempNode.InnerXml);
				}else if(tempNode.Name=="Pieces"){
					pieces = int.Parse(tempNode.InnerXml);
				}else if(tempNode.Name=="BestTime"){
					bestTime = int.Parse(tempNode.InnerXml);
				}else if(tempNode.Name=="BestScore"){
					bestScore = int.Parse(tempNode.InnerXml);
				}
				myDictionary.Add(tempNode.Name,tempNode.InnerXml);
			}
		}else if(mode=="Survival"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				if(tempNode.Name=="Time"){
					// The first Survival round takes Time from the file; later rounds take myTime
					// left by the previous round.
					if(startTime){
						time = int.Parse(tempNode.InnerXml);
						startTime=false;
					}else{
						time = myTime;
					}
					myDictionary.Add(tempNode.Name,time.ToString());
				}else if(tempNode.Name=="Pieces"){
					// After the first read, pieces keeps its value so the increments from
					// NextLevel carry over, e.g. 3 from the file becomes 4 for the next round.
					if(startPieces){
						pieces = int.Parse(tempNode.InnerXml);
						startPieces=false;
					}
					myDictionary.Add(tempNode.Name,pieces.ToString());
				}else if(tempNode.Name=="BestScore"){
					bestScore = int.Parse(tempNode.InnerXml);
					myDictionary.Add(tempNode.Name,tempNode.InnerXml);
				}
			}
		}else if(mode=="SearchExtreme"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				if(tempNode.Name=="Time"){
					time = int.Parse(tempNode.InnerXml);
				}else if(tempNode.Name=="Pieces"){
					pieces = int.Parse(tempNode.InnerXml);
				}else if(tempNode.Name=="BestTime"){
					bestTime =int.Parse(tempNode.InnerXml);
				}else if(tempNode.Name=="BestScore"){
					bestScore = int.Parse(tempNode.InnerXml);
				}
				myDictionary.Add(tempNode.Name,tempNode.InnerXml);
			}
		}
		return  myDictionary;
	}

	/// <summary>
	/// Saves the stats.
	/// </summary>
	public static void SaveStats(){
		// Bests are only raised, since higher counts as better for both time and score: a stored
		// BestTime of 40 and myTime of 55 become 55.
		myDictionary.Clear();
		if(mode=="Normal"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode+"/"+difficulty);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				if(tempNode.Name=="BestTime"){
					int tempTime = int.Parse(tempNode.InnerXml);
					if(tempTime < myTime){						
						tempNode.InnerXml=myTime.ToString();
					}
				}else if(tempNode.Name=="BestScore"){
					int tempScore = int.Parse(tempNode.InnerXml);
					if(tempScore < myScore){						
						tempNode.InnerXml=myScore.ToString();
					}
				}
			}
		}else if(mode=="Survival"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				if(tempNode.Name=="BestScore"){
					int tempScore = int.Parse(tempNode.InnerXml);
					if(tempScore < myScore){						
						tempNode.InnerXml=myScore.ToString();
					}
				}
			}
		}else if(mode=="SearchExtreme"){
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				// SearchExtreme records bests only when myPieces is exactly 1.
				if(tempNode.Name=="BestScore" && myPieces==1){
					int tempScore = int.Parse(tempNode.InnerXml);
					if(tempScore < myScore){						
						tempNode.InnerXml=myScore.ToString();
					}
				}else if(tempNode.Name=="BestTime" && myPieces==1){	
					int tempTime = int.Parse(tempNode.InnerXml);
					if(tempTime < myTime){						
						tempNode.InnerXml=myTime.ToString();
					}
				}
			}
		}
		// The document is saved in every mode, even when nothing was changed.
		xmlVisualMemory.Save(xmlPath);
	}

	/// <summary>
	/// Loads the music.
	/// </summary>
	public static void loadMusic(){
		Modes.music = GameObject.Find("Music").GetComponent<AudioSource>();
		// Random.Range with integers excludes the upper bound, so tracks Search1 to Search12 can
		// be picked.
		Modes.music.clip = Resources.Load("Music/Search"+Random.Range(1,13))as AudioClip;
		Modes.music.loop=true;
		Modes.music.Play();
	}

	/// <summary>
	/// Nexts the level.
	/// </summary>
	public static void NextLevel(){
		loadMusic();
		if(mode=="Normal"){
			// Difficulty moves Easy, Normal, Medium, Hard, Extreme; any other value, including
			// Extreme, loads the Credits scene and leaves difficulty as it was. The music above
			// starts in every case.
			switch(difficulty){
			case "Easy":
				difficulty="Normal";
				break;
			case "Normal":
				difficulty="Medium";
				break;
			case "Medium":
				difficulty="Hard";
				break;
			case "Hard":
				difficulty="Extreme";
				break;
			default:
				Application.LoadLevel("Credits");
				break;
			}
		}else if(mode=="Survival"){
			// Survival raises the piece count for the next round; SearchExtreme changes nothing
			// here.
			pieces++;
		}
	}

	/// <summary>
	/// Gets the final stats level.
	/// </summary>
	/// <returns>The final stats level.</returns>
	public static Dictionary<string,string> GetFinalStatsLevel(){
		myDictionary.Clear();
		if(mode=="Normal"){
			// Normal returns the stored children as saved by SaveStats, so these are the bests on
			// file.
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode+"/"+difficulty);
			foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
				myDictionary.Add(tempNode.Name,tempNode.InnerXml);
			}
		}else{
			xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
			// Survival and SearchExtreme results come from the static fields, not the file;
			// BestScore here is the best read when the level started.
			myDictionary.Add("Time",time.ToString());
			myDictionary.Add("Pieces",pieces.ToString());
			myDictionary.Add("BestScore",bestScore.ToString());
		}
		return myDictionary;
	}

	/// <summary>
	/// Gets the levels.
	/// </summary>
	/// <returns>The levels.</returns>
	public static Dictionary<string,string> GetLevels(){
		myDictionary.Clear();
		// Maps each child of the current scene and mode to its flag; in Normal these children are
		// the difficulties.
		xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Sceneries/"+scene+"/"+mode);
		foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
			myDictionary.Add(tempNode.Name,tempNode.Attributes[0].Value);
		}
		return  myDictionary;
	}

	/// <summary>
	/// Gets the modes.
	/// </summary>
	/// <returns>The modes.</returns>
	public static Dictionary<string,string> GetModes(){
		myDictionary.Clear();
		// Maps each mode to its flag, including the SurvivalMode and SearchExtreme nodes that the
		// unlock methods set.
		xmlNodeInfo = xmlVisualMemory.SelectSingleNode("//Modes");
		foreach(XmlNode tempNode in xmlNodeInfo.ChildNodes){
			myDictionary.Add(tempNode.Name,tempNode.Attributes[0].Value);
		}
		return myDictionary;
	}
}
