/*
 * Tests for the splash screen and for the four menu scripts that Game.Load can register for scene
 * 1: MainMenu, Mainmeu, LevelSelection and CarControl. They tap buttons at screen pixels and check
 * the loaded level, PlayerPrefs values, printed lines and the draw list. Game.Load deletes all
 * PlayerPrefs first, so every level starts locked until a test sets its cleared flag and runs a
 * frame for the menu to redraw.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashTapLoadsTheMenuWithTheLargeIndicator()
	{
		Game.Load(0);
		Game.Tap(640, 360);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Game.Printed("activity indicator Large"));
	}

	[Fact]
	public void MainMenuPlaysTheSelectedLevel()
	{
		Game.Load(1);
		// (100,650) opens the levels panel, (160,230) picks the first card and (800,650) plays it,
		// which removes the banner before loading level 2.
		Game.Tap(100, 650);
		Game.Tap(160, 230);
		Game.Tap(800, 650);
		Assert.True(Game.Printed("banner destroyed"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuLockedLevelClearsTheSelectionUntilItsFlagIsSet()
	{
		Game.Load(1);
		Game.Tap(100, 650);
		// Before level2cleared is set, the second card at (422,180) is drawn as button 10 and
		// picking it leaves the selection empty, so play stays on level 1. With the flag set it is
		// drawn as button 7 and loads level 4.
		Assert.True(Game.Drawn("button 10 (422,180"));
		Game.Tap(160, 230);
		Game.Tap(470, 230);
		Game.Tap(800, 650);
		Assert.Equal(1, Application.loadedLevel);
		PlayerPrefs.SetInt("level2cleared", 1);
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("button 7 (422,180"));
		Game.Tap(470, 230);
		Game.Tap(800, 650);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuSettingsToggleAndSaveMusicAndSound()
	{
		Game.Load(1);
		MainMenu menu = Game.Get<MainMenu>("MainMenu");
		// (700,650) opens settings. (1000,520) toggles music, which also pauses the AudioListener,
		// and (700,520) toggles sound. PlayerPrefs.txt then holds a tab-separated "SoundOn string
		// False" line.
		Game.Tap(700, 650);
		Game.Tap(1000, 520);
		PlayerLoop.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.True(AudioListener.pause);
		Game.Tap(700, 520);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Contains("SoundOn\tstring\tFalse", File.ReadAllLines("PlayerPrefs.txt"));
		Game.Tap(1000, 520);
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Game.Tap(1100, 650);
		Assert.False(menu.Settings);
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("button 1 "));
	}

	[Fact]
	public void MainMenuStartKeepsOnlyFalseAndTurnsTheRestOn()
	{
		Game.Load(0);
		// The prefs are changed and level 1 is loaded outside a frame, so the stub loads it at
		// once. Any SoundOn value other than "False", such as "off", is reset to "True".
		PlayerPrefs.SetString("MusicOn", "False");
		PlayerPrefs.SetString("SoundOn", "off");
		Application.LoadLevel(1);
		PlayerLoop.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void MainMenuHelpMoreGamesAndExitDialog()
	{
		Game.Load(1);
		MainMenu menu = Game.Get<MainMenu>("MainMenu");
		Assert.True(Game.Printed("analytics screen Main Menu"));
		Game.Tap(400, 650);
		Assert.True(Game.Drawn("texture HelpScreenT"));
		// C closes the help screen. The exit dialog opened by Escape is closed without quitting by
		// (1000,580), by (1000,610) over the levels panel, which stays open, and quits by
		// (700,560) over settings. SoundOn still reads "True" after the quit.
		Game.Key(KeyCode.C);
		Assert.False(menu.helpScreen);
		Game.Tap(1100, 650);
		Assert.True(Game.Printed("open https://play.google.com/store/apps/dev?id=0000000000000000000"));
		Game.Key(KeyCode.Escape);
		Assert.True(Game.Drawn("texture ExitBG"));
		Game.Tap(1000, 580);
		Assert.False(menu.exit);
		Game.Tap(100, 650);
		Game.Key(KeyCode.Escape);
		Game.Tap(1000, 610);
		Assert.False(menu.exit);
		Assert.True(menu.levels);
		Game.Tap(1100, 650);
		Game.Tap(700, 650);
		Game.Key(KeyCode.Escape);
		Game.Tap(700, 560);
		Assert.True(PlayerLoop.quit);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void MainmeuPlayPanelShowsLockedLevelsUntilTheFlagThenLoadsThem()
	{
		Game.Load(1, "Mainmeu");
		Game.Tap(100, 650);
		// Mainmeu's panels only settle after two seconds, so each tap is followed by Run(2) before
		// checking. Without level1cleared a locked texture is drawn instead of button 16. With the
		// flag set, tapping (490,190) loads level 3.
		PlayerLoop.Run(2);
		Assert.True(Game.Drawn("texture locked"));
		Assert.False(Game.Drawn("button 16"));
		PlayerPrefs.SetInt("level1cleared", 1);
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("button 16"));
		Game.Tap(490, 190);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Game.Printed("activity indicator Large"));
	}

	[Fact]
	public void MainmeuSettingsHelpMoreGamesAndQuitDialog()
	{
		Game.Load(1, "Mainmeu");
		Game.Tap(400, 650);
		PlayerLoop.Run(2);
		// (540,260) turns sound off, (530,350) turns music off, and (520,445) leaves settings. On
		// the quit dialog (530,395) cancels and (540,300) quits.
		Game.Tap(540, 260);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Game.Tap(530, 350);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.True(AudioListener.pause);
		Game.Tap(520, 445);
		Game.Tap(1100, 650);
		Assert.True(Game.Drawn("texture helptex"));
		Game.Key(KeyCode.C);
		Game.Tap(800, 650);
		Assert.True(Game.Printed("open https://play.google.com/store/search?q=sampledeveloper&hl=en"));
		Game.Key(KeyCode.Escape);
		PlayerLoop.Run(2);
		Assert.True(Game.Drawn("texture exit"));
		Game.Tap(530, 395);
		Assert.False(Mainmeu.isQuit);
		Game.Key(KeyCode.Escape);
		PlayerLoop.Run(2);
		Game.Tap(540, 300);
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void LevelSelectionLoadsAnUnlockedCard()
	{
		Game.Load(1, "LevelSelection");
		// The centre card (640,300) loads level 2 and shows the Small activity indicator, where
		// the splash and Mainmeu show Large.
		Game.Tap(640, 300);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Game.Printed("activity indicator Small"));
	}

	[Fact]
	public void LevelSelectionArrowsClampAndCardsUnlockFromClearedFlags()
	{
		Game.Load(1, "LevelSelection");
		LevelSelection selection = Game.Get<LevelSelection>("LevelSelection");
		// The left arrow cannot go below card 1. The right arrow shows a LockScreen card until
		// level1cleared is set, and four more presses stop at card 4. (1100,680) goes back to
		// scene 0.
		Game.Tap(160, 300);
		Assert.Equal(1, selection.Levels);
		Game.Tap(1030, 300);
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("texture LockScreen"));
		Game.Tap(640, 300);
		Assert.Equal(1, Application.loadedLevel);
		PlayerPrefs.SetInt("level1cleared", 1);
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("button 15"));
		for (int i = 0; i < 4; i++)
			Game.Tap(1030, 300);
		Assert.Equal(4, selection.Levels);
		Game.Tap(1100, 680);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CarControlWheelFollowsTheFingerClampsAndSpringsBack()
	{
		Game.Load(1, "CarControl");
		CarControl wheel = Game.Get<CarControl>("CarControl");
		// The wheel is drawn at (64,468,250,250), centred on (189,593). The touch starts above the
		// centre and moves to its right, making 90 degrees. Two circles of 720 degrees stop at the
		// limit of 500. After the release the angle is near 300 one second later and 0 within
		// three seconds.
		Game.Touch(189, 480, TouchPhase.Began);
		Game.Touch(300, 593, TouchPhase.Moved);
		Assert.Equal(90, wheel.wheelAngle, 1);
		Assert.True(Game.Drawn("texture SteeringWheel (64,468,250,250) rotated 90"));
		Game.Circle(189, 593);
		Assert.Equal(500, wheel.wheelAngle);
		Game.Touch(189, 480, TouchPhase.Ended);
		PlayerLoop.Run(1);
		Assert.Equal(300, wheel.wheelAngle, 0);
		PlayerLoop.Run(2);
		Assert.Equal(0, wheel.wheelAngle);
	}
}
