/*
 * Drives the language menu, main menu, scene and difficulty lists and the credits, and checks
 * textures, texts, the ad banner and the save file. Locked entries are checked by what a tap fails
 * to open. Unlocks are seeded in the save file before Start.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The menus, the credits and the saved progress.
public class MenuTests : PlayerTest {
	[Fact]
	public void StartCopiesTheSettingsAndShowsTheLanguageMenu(){
		Start();
		// With no changes passed, Start still leaves VisualMemoryHD.xml in the save folder, plays
		// the menu music and shows the banner.
		Assert.True(File.Exists(Path.Combine(save, "VisualMemoryHD.xml")));
		Assert.Equal("MenuBackground", TextureOf("menuBackground"));
		Assert.Equal(new[] { "Español", "English", "Exit" }, new[] { Text("buttonEsp"), Text("buttonEng"), Text("buttonExit") });
		Assert.StartsWith("Menu", Find("Music").audio.clip.name);
		Assert.True(Find("Music").audio.isPlaying);
		Assert.False(AdMobAndroid.bannerHidden);
		Assert.Null(Find("FX3Banner(Clone)").guiTexture.texture);
	}

	[Fact]
	public void ScreenUnder1000BothWaysGetsThePhoneBanner(){
		// An 800 by 600 screen, under 1000 on both sides, gets the smartphone banner at a 320 by
		// 50 rect.
		Start(null, 800, 600);
		Assert.Equal("AndroidSmartphone", TextureOf("FX3Banner(Clone)"));
		Assert.Equal(new Rect(0, 550, 320, 50), Find("FX3Banner(Clone)").guiTexture.GetScreenRect());
	}

	[Fact]
	public void LanguageOpensTheMainMenuAndReturnGoesBack(){
		Start();
		Run("tap buttonEsp");
		Assert.Equal(new[] { "Modo normal", "Créditos", "Salir" }, new[] { Text("buttonNormalMode"), Text("buttonCredits"), Text("buttonExit") });
		// The locked Survival entry shows empty text, and SearchExtreme shows the lock texture.
		Assert.Equal("", Text("buttonSurvivalMode"));
		Assert.Equal("buttonLocked", TextureOf("buttonSearchExtreme"));
		Run("tap buttonReturnLevel");
		Assert.Null(Find("buttonNormalMode"));
		Assert.Equal("Español", Text("buttonEsp"));
	}

	[Fact]
	public void LockedModeHasNoButtonAndDoesNothing(){
		Start();
		Run("tap buttonEng");
		Assert.Equal("Normal mode", Text("buttonNormalMode"));
		// A locked mode has no ButtonMenu component, so tapping it leaves the main menu up and
		// opens no scene list.
		Assert.Null(Find("buttonSurvivalMode").GetComponent<ButtonMenu>());
		Run("tap buttonSurvivalMode");
		Assert.NotNull(Find("buttonNormalMode"));
		Assert.Null(Find("buttonPlayRoom"));
	}

	[Fact]
	public void ModeOpensTheSceneListWhereLockedScenesDoNothing(){
		Start();
		Run("tap buttonEng", "tap buttonNormalMode");
		Assert.Equal("buttonPlayRoomBlack", TextureOf("buttonPlayRoom"));
		Assert.Equal("buttonLocked", TextureOf("buttonLounge"));
		// Lounge is locked, so its tap shows no difficulty buttons.
		Run("tap buttonLounge");
		Assert.NotNull(Find("buttonLounge"));
		Assert.Null(Find("buttonEasy"));
		Run("tap buttonReturnMain");
		Assert.Null(Find("buttonPlayRoom"));
		Assert.NotNull(Find("buttonNormalMode"));
	}

	[Fact]
	public void DifficultyShowsLoadingThenTheLevel(){
		Start(doc => Set(doc, "//PlayRoom/Normal/Easy/@completed", "true"));
		Run("tap buttonEng", "tap buttonNormalMode", "tap buttonPlayRoom");
		// Easy, seeded as completed, gets the blue texture while Normal keeps orange.
		Assert.Equal("buttonBlueWhite", TextureOf("buttonEasy"));
		Assert.Equal("buttonOrangeWhite", TextureOf("buttonNormal"));
		Run("tap buttonReturnScene");
		Assert.Null(Find("buttonEasy"));
		Run("tap buttonLivingRoom", "tap buttonEasy");
		// For a second after a difficulty is chosen, the Menu scene shows Loading with rotating
		// figures. After that the Modes scene shows the level's objective, time, pieces and bests.
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal("Loading", Text("New Game Object"));
		Assert.NotNull(Figures[0].GetComponent<AutoRotate>());
		Run("wait 1");
		Assert.Equal("Modes", Engine.sceneName);
		Assert.Equal("Remember the figures and find them", Text("textObjetive"));
		Assert.Equal(new[] { "Time: 30", "Pieces: 3", "Best time: 0", "Best score: 0", "Start" }, new[] { Text("buttonTime"), Text("buttonPieces"), Text("buttonBestTime"), Text("buttonBestScore"), Text("buttonStart") });
		Assert.Equal("mesa", GameObject.FindGameObjectWithTag("Table").name);
	}

	[Fact]
	public void ExitEndsTheProgram(){
		Start();
		Run("tap buttonEng", "tap buttonExit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CreditsHideTheBannerUntilOk(){
		Start();
		Run("tap buttonEng", "tap buttonCredits");
		Assert.Equal("Credits", Engine.sceneName);
		Assert.True(AdMobAndroid.bannerHidden);
		Assert.StartsWith("Music:", Text("column3"));
		Run("tap OK");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.False(AdMobAndroid.bannerHidden);
		Assert.Equal("English", Text("buttonEng"));
	}

	[Fact]
	public void PressedButtonSwapsItsTextureAndActsOnlyWhenLiftedInside(){
		Start();
		Rect rect = Find("buttonEng").guiTexture.GetScreenRect();
		Vector2 centre = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Input.touches = new[] { new Touch { position = centre, phase = TouchPhase.Began } };
		Engine.RunFrame();
		// The press swaps to the black texture at once. Lifting outside the rect restores the
		// white one without acting, so the language menu stays even after a wait.
		Assert.Equal("buttonOrangeBlack", TextureOf("buttonEng"));
		Input.touches = new[] { new Touch { position = new Vector2(10, 790), phase = TouchPhase.Ended } };
		Engine.RunFrame();
		Assert.Equal("buttonOrangeWhite", TextureOf("buttonEng"));
		Run("wait 0.1");
		Assert.NotNull(Find("buttonEsp"));
		Assert.Null(Find("buttonNormalMode"));
	}

	[Fact]
	public void SavedUnlocksShowAtTheNextStart(){
		Start(doc => {
			Set(doc, "//Modes/SurvivalMode/@unlocked", "true");
			Set(doc, "//Sceneries/Lounge/@unlocked", "true");
		});
		Run("tap buttonEng");
		// Unlocks read from the save file at start show as the Survival label and a Lounge button
		// that carries ButtonMenu.
		Assert.Equal("Survival", Text("buttonSurvivalMode"));
		Run("tap buttonNormalMode");
		Assert.Equal("buttonLoungeBlack", TextureOf("buttonLounge"));
		Assert.NotNull(Find("buttonLounge").GetComponent<ButtonMenu>());
	}
}
