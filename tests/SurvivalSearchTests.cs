/*
 * Plays Survival and SearchExtreme, each unlocked in the save file before Start. Survival keeps
 * one countdown across levels, adds a piece each level and ends in Credits when time runs out.
 * SearchExtreme shows one rotating sample, drops nine figures and expects the sample's match to be
 * marked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Survival and SearchExtreme, each unlocked in the save file.
public class SurvivalSearchTests : PlayerTest {
	void OpenSurvival(){
		Start(doc => Set(doc, "//Modes/SurvivalMode/@unlocked", "true"));
		Open("SurvivalMode", "PlayRoom");
	}

	[Fact]
	public void SurvivalAddsAPieceEachLevelCarriesTheTimeAndEndsInCredits(){
		OpenSurvival();
		Assert.Equal("Time: 150", Text("buttonTime"));
		Assert.Equal("Pieces: 3", Text("buttonPieces"));
		Run("tap buttonStart", "wait 10");
		List<string> names = Figures.Select(BaseName).ToList();
		Run("tap buttonOk", "tap buttonReady");
		// The 150-second countdown keeps running while memorising, so it reads 140 after 10
		// seconds.
		Assert.Equal("140", Text("buttonPause"));
		Mark(names, 3);
		Run("wait 10", "tap buttonOk");
		// Another 10 seconds of finding leaves 130 of 150, the time the next level starts with.
		Assert.Equal("Time: 130 of 150", Text("buttonTime"));
		Assert.Equal("Best score: 530 of 0", Text("buttonBestScore"));
		Assert.Equal("530", Saved("//PlayRoom/Survival/BestScore"));
		Run("tap buttonNextLevel");
		Assert.Equal("Time: 130", Text("buttonTime"));
		Assert.Equal("Pieces: 4", Text("buttonPieces"));
		Run("tap buttonStart");
		Assert.Equal(4, Figures.Length);
		Run("wait 130");
		Assert.Equal("Credits", Engine.sceneName);
	}

	[Fact]
	public void SurvivalSavesTheScoreOfTheLevelWhoseTimeRunsOut(){
		OpenSurvival();
		// Without Ok, time runs out during finding, yet that level's score of 153 is still kept
		// and saved.
		Mark(Memorise(), 3);
		Run("wait 150");
		Assert.Equal("Credits", Engine.sceneName);
		Assert.Equal(153, Configuration.myScore);
		Assert.Equal("153", Saved("//PlayRoom/Survival/BestScore"));
	}

	[Theory]
	[InlineData(0, "true")]
	[InlineData(51, "false")]
	public void SurvivalUnlocksSearchExtremeWithFourPiecesAndHundredSecondsLeft(int wait, string unlocked){
		OpenSurvival();
		Mark(Memorise(), 3);
		Run("tap buttonOk");
		Assert.Equal("false", Saved("//Modes/SearchExtreme/@unlocked"));
		Run("tap buttonNextLevel", "tap buttonStart", "wait " + wait);
		List<string> names = Figures.Select(BaseName).ToList();
		Run("tap buttonOk", "tap buttonReady");
		Mark(names, 4);
		Run("tap buttonOk");
		Assert.Equal(unlocked, Saved("//Modes/SearchExtreme/@unlocked"));
	}

	void OpenSearch(){
		Start(doc => Set(doc, "//Modes/SearchExtreme/@unlocked", "true"));
		Open("SearchExtreme", "PlayRoom");
	}

	// Start, then the sample's match among the dropped figures.
	static GameObject DropAndFindSample(){
		GameObject sample = Figures.Single();
		Run("tap buttonStart");
		// Start destroys the sample, so Unity's null check on the stale reference holds, and its
		// match is picked by base name.
		Assert.True(sample == null);
		Assert.Equal(9, Figures.Length);
		return Figures.Single(f => BaseName(f) == BaseName(sample));
	}

	[Fact]
	public void SearchExtremeFindsTheTurningSample(){
		OpenSearch();
		Transform sample = Figures.Single().transform;
		Assert.Equal(new Vector3(-2, 5, -8), sample.position);
		Quaternion turned = sample.rotation;
		Run("wait 0.1");
		Assert.NotEqual(turned.y, sample.rotation.y);
		Touch(DropAndFindSample());
		Run("wait 3", "tap buttonOk");
		// Found after 3 seconds, the sample shows no result text and 1 of 8 pieces, and 57 is
		// saved for both bests. The next level, found without waiting, replaces them with 60.
		Assert.Null(Find("textResult"));
		Assert.Equal("Pieces: 1 of 8", Text("buttonPieces"));
		Assert.Equal("57", Saved("//PlayRoom/SearchExtreme/BestTime"));
		Assert.Equal("57", Saved("//PlayRoom/SearchExtreme/BestScore"));
		Run("tap buttonNextLevel");
		Assert.Equal("Find the turning figure", Text("textObjetive"));
		Touch(DropAndFindSample());
		Run("tap buttonOk");
		Assert.Equal("60", Saved("//PlayRoom/SearchExtreme/BestTime"));
		Assert.Equal("60", Saved("//PlayRoom/SearchExtreme/BestScore"));
	}

	[Fact]
	public void SearchExtremeFailsWhenAnotherFigureIsMarked(){
		OpenSearch();
		GameObject match = DropAndFindSample();
		// Marking any figure but the match fails and saves 0 for both bests.
		Touch(Figures.First(f => f != match));
		Run("tap buttonOk");
		Assert.Equal("Failed", Text("textResult"));
		Assert.Equal("0", Saved("//PlayRoom/SearchExtreme/BestScore"));
		Assert.Equal("0", Saved("//PlayRoom/SearchExtreme/BestTime"));
	}

	[Fact]
	public void PinchInSearchExtremeMovesTheCameraForward(){
		OpenSearch();
		Run("tap buttonStart");
		Transform camera = Find("Main Camera").transform;
		Vector3 before = camera.position;
		Run("pinch 100");
		// Here a pinch leaves the field of view at 60 and instead moves the camera forward and
		// down.
		Assert.Equal(60, camera.GetComponent<Camera>().fieldOfView);
		Assert.True(camera.position.z > before.z);
		Assert.True(camera.position.y < before.y);
	}
}
