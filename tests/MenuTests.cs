/*
 * Drives the main menu through Program's commands and checks what the menu script does to sound,
 * saved values, drawn textures, the loaded level and the log. Each test starts from Menu, which
 * resets all Host state, saves the SoundOff value and runs one frame so that Awake and Start have
 * run. The tests share the static Host and the PlayerPrefs.txt file, so parallel runs are turned
 * off below.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Button centres at 1280x720: Play 559,180; Sound 609,299; More games 659,418; Help 709,536;
// Yes 474,409; No 806,409.
public class MenuTests
{
	private static MainMenuScript Menu(int soundOff)
	{
		Host.Reset();
		// Saved before Load so the first frame already sees it; Host.Reset does not clear
		// PlayerPrefs, which lives in a file.
		PlayerPrefs.SetInt("SoundOff", soundOff);
		Program.Load("MainMenu");
		Program.Run("frames 1");
		return GameObject.Find("Main Camera").GetComponent<MainMenuScript>();
	}

	[Fact]
	public void StartFollowsTheSavedSound()
	{
		MainMenuScript menu = Menu(0);
		Assert.True(menu.BgMusic.audio.isPlaying);
		Assert.Equal(1f, AudioListener.volume);
		menu = Menu(1);
		Assert.False(menu.BgMusic.audio.isPlaying);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn()
	{
		MainMenuScript menu = Menu(0);
		// Each click runs one frame, so one click toggles once and the second click restores the
		// first state.
		Program.Run("click 609 299");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(menu.BgMusic.audio.isPlaying);
		Assert.Equal("soundOFF", menu.sound.normal.background.name);
		Program.Run("click 609 299");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOff"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(menu.BgMusic.audio.isPlaying);
		Assert.Equal("soundON", menu.sound.normal.background.name);
	}

	[Fact]
	public void HelpShowsAndEscapeGoesBack()
	{
		Menu(0);
		Program.Run("click 709 536");
		Assert.Contains(Host.drawn, texture => texture.name == "helpTexture");
		// After Escape, one more frame is run and only dialogueTex is expected to be drawn.
		Program.Run("key Escape");
		Program.Run("frames 1");
		Assert.Equal(new[] { "dialogueTex" }, Host.drawn.Select(texture => texture.name));
	}

	[Fact]
	public void QuitDialogMutesThenNoClosesAndYesQuits()
	{
		Menu(0);
		Program.Run("key Escape");
		Assert.Contains(Host.drawn, texture => texture.name == "QuitMenuTexture");
		Assert.Equal(0f, AudioListener.volume);
		// No is expected to close the dialog, with the volume back at 1 after one more frame.
		Program.Run("click 806 409");
		Program.Run("frames 1");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(new[] { "dialogueTex" }, Host.drawn.Select(texture => texture.name));
		// Set to 3 so that quitting can be seen to save 1.
		PlayerPrefs.SetInt("KnockOutLevel", 3);
		Program.Run("key Escape");
		Program.Run("click 474 409");
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.Contains("Quit", Host.log);
	}

	[Fact]
	public void ClosingTheQuitDialogKeepsSoundOff()
	{
		Menu(1);
		Program.Run("key Escape");
		Program.Run("click 806 409");
		Program.Run("frames 1");
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void PlayDestroysTheBannerAndLoadsBikeSelection()
	{
		Menu(0);
		AdCallerScript ads = GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>();
		Program.Run("click 559 180");
		Assert.False(ads.banner);
		Assert.Equal("bikeSelectLevel 2", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Menu(0);
		Program.Run("click 659 418");
		Assert.Contains(Host.log, line => line.StartsWith("URL opened: https://play.google.com/store/apps/dev?"));
	}

	[Fact]
	public void PPausesAndFWritesNumberedScreenshots()
	{
		Menu(0);
		// Each press of P is expected to switch Time.timeScale, from 1 to 0 and back.
		Program.Run("key P");
		Assert.Equal(0f, Time.timeScale);
		Program.Run("key P");
		Assert.Equal(1f, Time.timeScale);
		// The numbering goes on from the saved Screen value, which stays in PlayerPrefs.txt
		// between tests, so the expected names are read from it. Holding F for two frames writes
		// two files and adds 2.
		int n = PlayerPrefs.GetInt("Screen");
		Program.Run("hold F 2");
		Assert.True(System.IO.File.Exists("Screenshot" + n + ".png"));
		Assert.True(System.IO.File.Exists("Screenshot" + (n + 1) + ".png"));
		Assert.Equal(n + 2, PlayerPrefs.GetInt("Screen"));
	}
}
