/*
 * Plays the Normal mode through the player's command strings, then reads back button texts, figure
 * materials, the Configuration statics and XPath values from the saved XML. Start fixes the random
 * seed, so which figures drop and how many stay the same on every run, and the counts asserted
 * here rely on that.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A Normal game.
public class GameTests : PlayerTest {
	/// <summary>
	/// The trailing wait inside Open lets loading finish before a test taps Start.
	/// </summary>
	void OpenEasy(){
		Start();
		Open("NormalMode", "PlayRoom", "Easy");
	}

	[Fact]
	public void StartDropsLitFiguresThatOkTurnsIntoReady(){
		OpenEasy();
		Run("tap buttonStart", "wait 2");
		Assert.Equal(3, Figures.Length);
		Assert.All(Figures, f => Assert.Equal("FiguresEnable", Material(f)));
		Assert.Equal("28", Text("buttonPause"));
		Touch(Figures[0]);
		Assert.Equal("FiguresEnable", Material(Figures[0]));
		Run("tap buttonOk");
		Assert.Equal("Ready", Text("buttonReady"));
		Assert.Empty(Figures);
		Assert.Equal(28, Configuration.myScore);
	}

	[Fact]
	public void MemoryTimeOutShowsReady(){
		OpenEasy();
		// Running out the whole 30 seconds ends memorising by itself and removes the countdown
		// button.
		Run("tap buttonStart", "wait 30");
		Assert.Equal("Ready", Text("buttonReady"));
		Assert.Null(Find("buttonPause"));
	}

	[Fact]
	public void ReadyDropsTheRememberedAmongExtrasAndATouchMarks(){
		OpenEasy();
		List<string> names = Memorise();
		Assert.Equal(5, Figures.Length);
		Assert.Equal(names, Figures.Take(3).Select(BaseName));
		Assert.All(Figures, f => Assert.Equal("FiguresDisable", Material(f)));
		GameObject figure = Figures[4];
		Touch(figure);
		Assert.Equal("FiguresEnable", Material(figure));
		Touch(figure);
		Assert.Equal("FiguresDisable", Material(figure));
	}

	[Fact]
	public void AllFoundIsPerfectAndSavesTheLevel(){
		OpenEasy();
		// All three found after one second gives 29 of 30 and 3 of 3, and the saved completed
		// flag, best time and best score. Finishing Easy alone leaves SurvivalMode locked.
		Mark(Memorise(), 3);
		Run("wait 1", "tap buttonOk");
		Assert.Equal("Perfect!", Text("textResult"));
		Assert.Equal(new[] { "Time: 29 of 30", "Pieces: 3 of 3", "Best score: 217 of 0" }, new[] { Text("buttonTime"), Text("buttonPieces"), Text("buttonBestScore") });
		Assert.Null(Find("buttonRetry"));
		Assert.Equal("true", Saved("//PlayRoom/Normal/Easy/@completed"));
		Assert.Equal("29", Saved("//PlayRoom/Normal/Easy/BestTime"));
		Assert.Equal("217", Saved("//PlayRoom/Normal/Easy/BestScore"));
		Assert.Equal("false", Saved("//Modes/SurvivalMode/@unlocked"));
	}

	[Theory]
	[InlineData(2, "Excellent!", "156")]
	[InlineData(1, "Failed", "0")]
	public void SixtyPercentIsExcellentAndLessFails(int found, string result, string best){
		OpenEasy();
		Mark(Memorise(), found);
		Run("tap buttonOk");
		Assert.Equal(result, Text("textResult"));
		Assert.Equal("Retry", Text("buttonRetry"));
		Assert.Equal(found == 2, Find("buttonNextLevel") != null);
		Assert.Equal("false", Saved("//PlayRoom/Normal/Easy/@completed"));
		Assert.Equal(best, Saved("//PlayRoom/Normal/Easy/BestScore"));
	}

	[Fact]
	public void AWrongFigureAmongTheMarkedTakesOffTheOnesLeftAndFails(){
		OpenEasy();
		List<string> names = Memorise();
		Mark(names, 2);
		// A touch on a figure outside the remembered names drops the count from 2 to 1 of 3 and
		// fails.
		Touch(Figures.First(f => !names.Contains(BaseName(f))));
		Run("tap buttonOk");
		Assert.Equal("Failed", Text("textResult"));
		Assert.Equal("Pieces: 1 of 3", Text("buttonPieces"));
	}

	[Fact]
	public void ABestIsKeptWhenTheNewOneIsNotGreater(){
		// Seeded bests of 30 and 999 survive a perfect run of 29 seconds and 217 points, as
		// neither new value is greater.
		Start(doc => {
			Set(doc, "//PlayRoom/Normal/Easy/BestTime", "30");
			Set(doc, "//PlayRoom/Normal/Easy/BestScore", "999");
		});
		Open("NormalMode", "PlayRoom", "Easy");
		Mark(Memorise(), 3);
		Run("wait 1", "tap buttonOk");
		Assert.Equal("Perfect!", Text("textResult"));
		Assert.Equal("30", Saved("//PlayRoom/Normal/Easy/BestTime"));
		Assert.Equal("999", Saved("//PlayRoom/Normal/Easy/BestScore"));
	}

	[Fact]
	public void NextLevelStepsTheDifficultyAndRetryReplays(){
		OpenEasy();
		Mark(Memorise(), 3);
		// Normal drops four pieces with 35 seconds. Retry after a failed run resets myPieces and
		// restarts memorising with the full 35.
		Run("tap buttonOk", "tap buttonNextLevel");
		Assert.Equal("Normal", Configuration.difficulty);
		Assert.Equal("Pieces: 4", Text("buttonPieces"));
		Assert.Equal("Time: 35", Text("buttonTime"));
		Mark(Memorise(), 1);
		Run("tap buttonOk", "tap buttonRetry");
		Assert.Equal(0, Configuration.myPieces);
		Assert.Equal(4, Figures.Length);
		Assert.All(Figures, f => Assert.Equal("FiguresEnable", Material(f)));
		Assert.Equal("35", Text("buttonPause"));
	}

	[Fact]
	public void TheLastFigureOfTheListCanDrop(){
		OpenEasy();
		HashSet<string> dropped = new HashSet<string>();
		Run("tap buttonStart");
		// Each round passes both drop phases and collects every name seen, so that Figure9 turns
		// up under the fixed seed.
		for(int round = 0; round < 4; round++){
			dropped.UnionWith(Figures.Select(BaseName));
			Run("tap buttonOk", "tap buttonReady");
			dropped.UnionWith(Figures.Select(BaseName));
			Run("tap buttonOk", "tap buttonRetry");
		}
		Assert.Contains("Figure9", dropped);
	}

	[Fact]
	public void ExtremeDoneUnlocksTheNextSceneAndSurvivalThenCredits(){
		Start(doc => {
			foreach(string level in new[] { "Easy", "Normal", "Medium", "Hard" }) Set(doc, "//PlayRoom/Normal/" + level + "/@completed", "true");
		});
		Open("NormalMode", "PlayRoom", "Extreme");
		Mark(Memorise(), 7);
		Run("tap buttonOk");
		Assert.Equal("Perfect!", Text("textResult"));
		Assert.Equal("true", Saved("//Sceneries/Lounge/@unlocked"));
		Assert.Equal("false", Saved("//Sceneries/Kitchen/@unlocked"));
		Assert.Equal("true", Saved("//Modes/SurvivalMode/@unlocked"));
		Run("tap buttonNextLevel");
		Assert.Equal("Credits", Engine.sceneName);
	}

	[Fact]
	public void PauseFreezesTheTimerAndHidesTheFigures(){
		OpenEasy();
		// With the time scale at 0, the five waited seconds don't count. After Continue the
		// countdown reads 28: 30 less one second before the pause and one after.
		Run("tap buttonStart", "wait 1", "tap buttonPause", "wait 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Empty(Figures);
		Assert.Equal(new[] { "Continue", "Help", "Main title", "Exit" }, new[] { Text("buttonContinue"), Text("buttonHelp"), Text("buttonMainTitle"), Text("buttonExit") });
		Run("tap buttonContinue", "wait 1");
		Assert.Equal(3, Figures.Length);
		Assert.Equal("28", Text("buttonPause"));
		Assert.Null(Find("buttonContinue"));
	}

	[Fact]
	public void HelpTurnsFourPagesThenGivesTheButtonsBack(){
		OpenEasy();
		Run("tap buttonStart", "tap buttonPause", "tap buttonHelp");
		Assert.Equal("Press Start and remember the falling figures", Text("backgroundHelp"));
		Assert.Null(Find("buttonContinue"));
		// Each tap turns one help page, and the tap after the fourth page closes help.
		Run("tap 10 10", "tap 10 10", "tap 10 10");
		Assert.Equal("Help4", TextureOf("backgroundHelp"));
		Assert.Equal("Drag to move the camera and pinch to zoom", Text("backgroundHelp"));
		Run("tap 10 10");
		Assert.Null(Find("backgroundHelp"));
		Assert.Equal("Continue", Text("buttonContinue"));
	}

	[Fact]
	public void MainTitleReturnsToTheMenuWithTimeRunning(){
		OpenEasy();
		Run("tap buttonStart", "tap buttonPause", "tap buttonMainTitle");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("English", Text("buttonEng"));
		Assert.Single(Engine.objects, g => g.name == "Configuration");
	}

	[Fact]
	public void DragMovesAndTurnsTheCameraAndPinchZooms(){
		OpenEasy();
		Run("tap buttonStart");
		Transform camera = Find("Main Camera").transform;
		// Vertical drags of -400 and 400 put the camera at heights 10 and 1. A horizontal drag
		// turns it around the vertical axis, so x changes but the x-z distance stays. Pinch 300
		// narrows the view from 60 to 51, two pinches of -150 restore 60, and 3000 stops at 10.
		Run("drag 600 300 0 -400");
		Assert.Equal(10, camera.position.y, 3);
		Run("drag 600 300 0 400");
		Assert.Equal(1, camera.position.y, 3);
		Vector3 before = camera.position;
		Run("drag 100 100 600 0");
		Assert.NotEqual(before.x, camera.position.x, 2);
		Assert.Equal(new Vector2(before.x, before.z).magnitude, new Vector2(camera.position.x, camera.position.z).magnitude, 3);
		Camera lens = camera.GetComponent<Camera>();
		Run("pinch 300");
		Assert.Equal(51, lens.fieldOfView, 3);
		Run("pinch -150");
		Run("pinch -150");
		Assert.Equal(60, lens.fieldOfView, 3);
		Run("pinch 3000");
		Assert.Equal(10, lens.fieldOfView, 3);
	}
}
