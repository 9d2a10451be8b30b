// One test a job of the scenes' list, each from the host's start.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact builds a fresh Game, which by default picks English and reaches Home. It then replays
/// tap, drag, key, wait, load, tilt and show commands and checks the scene, PlayerPrefs, objects
/// and the host's output lines. Tests that record wrap the Game in using, so that Dispose deletes
/// that test's voice folder. Parallel runs are turned off for the assembly, since Engine,
/// PlayerPrefs and Time hold static state that every Game shares.
/// </summary>
public class JobTests {

	// Records level 2 in voice 2 on SoundManage: 3 s, a 2 s pause, 2 s more.
	internal static void Record(Game g) {
		// The 3 s and 2 s recorded, with the paused 2 s left out, make the clip of about 5.1 s
		// that LevelPlaysTheRecordingOfTheChosenVoice expects.
		g.Do("tap sounds", "wait 1.5", "tap Levels/2", "tap selectSound", "tap Voices/Index/2", "tap Fade/no",
			"tap startRec", "wait 3", "tap pauseRec", "wait 2", "tap resumeRec", "wait 2", "tap stopRec");
	}

	[Fact]
	public void StartUpOpensTheSplashAfterTwoSecondsKeepingMusicAndFrame() {
		// Game(false) stops before the language pick. At 1.9 s Load is still up, and 0.2 s more
		// crosses the two-second mark.
		var g = new Game(false).Do("wait 1.9");
		Assert.Equal("Load", g.Scene);
		var music = g["Music"];
		g.Do("wait 0.2");
		// Each scene change is logged as one line, so exactly two loads have happened.
		Assert.Equal(new[] { "scene Load", "scene InTheNameOfAllah" }, g.lines);
		// The very same Music object survives the scene change and keeps playing.
		Assert.Same(music, g["Music"]);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(g["Frame"]);
	}

	[Fact]
	public void LanguagePickIsSavedAndFollowedThenTheLogoGoesHome() {
		var g = new Game(false).Do("wait 2.1");
		// The language picker halts time by dropping timeScale to almost zero.
		Assert.True(Time.timeScale < 0.001f);
		g.Do("tap english");
		Assert.Equal("english", PlayerPrefs.GetString("Language"));
		Assert.True(g["texts/english"].activeSelf);
		Assert.False(g["texts/persian"].activeSelf);
		Assert.Equal("title_english", g.Sprite("title"));
		// The a key switches to Arabic, which swaps the title sprite.
		g.Do("key a");
		Assert.Equal("title_arabic", g.Sprite("title"));
		g.Do("tap logo", "wait 1");
		Assert.Equal("Home", g.Scene);
		// Once a language is saved, reloading the splash skips the picker and plays the logo
		// animation, which leads back to Home after about 3 s.
		g.Do("load InTheNameOfAllah");
		Assert.False(g["SelectLanguage"].activeSelf);
		Assert.True(g["logo"].GetComponent<Animation>().isPlaying);
		g.Do("wait 3.1");
		Assert.Equal("Home", g.Scene);
	}

	[Fact]
	public void MenusOpenAndGoBackWithTransitionsAndClouds() {
		// A 115 px drag on levelMenu must not open it, so the scene stays Home.
		var g = new Game().Do("drag levelMenu 115 0", "wait 1");
		Assert.Equal("Home", g.Scene);
		// Kept to check that the clouds carry over into About and are gone once a level opens.
		var clouds = g["Clouds"];
		g.Do("tap about");
		Assert.True(g["AnimationDown"].GetComponent<Animation>().isPlaying);
		Assert.NotNull(g["AnimationDown/setting"]);
		g.Do("wait 1");
		Assert.Equal("About", g.Scene);
		Assert.Same(clouds, g["Clouds"]);
		Assert.False(g.Shown("home"));
		g.Do("key escape", "wait 1");
		Assert.Equal("Home", g.Scene);
		g.Do("tap setting", "wait 1", "key escape", "wait 1", "tap levelMenu", "wait 1", "tap Levels/1", "wait 1.5");
		Assert.Equal("1", g.Scene);
		Assert.Null(g["Clouds"]);
		// No error line may appear anywhere along this walk.
		Assert.DoesNotContain(g.lines, l => l.StartsWith("error"));
	}

	[Fact]
	public void SocialLinksOpenAndClosePopupAndBiographyToggles() {
		var g = new Game().Do("tap social");
		Assert.True(g["Social"].activeSelf);
		// The rate stars start hidden inside the social popup.
		Assert.False(g["Social/rate/stars"].activeSelf);
		// Facebook and then Fade/no log the link and close the popup.
		g.Do("tap facebook", "tap Fade/no");
		Assert.Contains("url https://example.org/facebook", g.lines);
		Assert.False(g["Social"].activeSelf);
		g.Do("tap social", "key escape");
		Assert.False(g["Social"].activeSelf);
		g.Do("tap biography");
		// The BiographyOn clip plays on the cancel button, and BiographyOff plays on the panel
		// itself.
		Assert.Equal("BiographyOn", g["cancelBiography"].GetComponent<Animation>().playing.name);
		g.Do("tap cancelBiography");
		Assert.Equal("BiographyOff", g["biography"].GetComponent<Animation>().playing.name);
	}

	[Fact]
	public void EscapeOpensQuitPopupAndExitQuits() {
		var g = new Game().Do("key escape");
		// The first escape shows the quit popup and halts time. A second escape closes it and puts
		// timeScale back to 1.
		Assert.NotNull(g["Main Camera/Exit"]);
		Assert.True(Time.timeScale < 0.001f);
		g.Do("key escape", "wait 0.1");
		Assert.Null(g["Main Camera/Exit"]);
		Assert.Equal(1, Time.timeScale);
		// After exit, quitting takes about a second, and quit is the last output line.
		g.Do("key escape", "tap exit", "wait 1.2");
		Assert.Equal("quit", g.lines.Last());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AboutTabShowsItsTextAloneAndMovesTheHighlight() {
		var g = new Game().Do("tap about", "wait 1", "tap About/3", "wait 1");
		Assert.True(g["About/3/text"].activeSelf);
		Assert.False(g["About/1/text"].activeSelf);
		Assert.False(g["About/2/text"].activeSelf);
		// The highlight sits at the chosen tab's position, 0.1 lower in z.
		Assert.Equal(g.Position("About/3") - new Vector3(0, 0, 0.1f), g.Position("About/button"));
	}

	[Fact]
	public void LevelMenuLightsReadLevelsSelectsOpensContinuesClearsAndScrolls() {
		// The first tap on a level only selects it, tagging it goToLevel with a halo. The second
		// tap opens it.
		var g = new Game().Do("tap levelMenu", "wait 1", "tap Levels/2");
		Assert.Equal("goToLevel", g["Levels/2"].tag);
		Assert.NotNull(g["Levels/2/halo"]);
		g.Do("tap Levels/2", "wait 1.5", "key escape", "wait 1");
		Assert.Equal("LevelMenu", g.Scene);
		// Back in the menu, level 2 shows its on light as read, and level 1 does not.
		Assert.True(g["Levels/2/on"].activeSelf);
		Assert.False(g["Levels/1/on"].activeSelf);
		Assert.Equal("goToLevel", g["Levels/2"].tag);
		float levelsX = g.Position("Levels").x;
		// Dragging the scroll area right moves the Levels row right.
		g.Do("drag Scroll 100 0");
		Assert.True(g.Position("Levels").x > levelsX);
		// Continue opens the last level read, here 2.
		g.Do("tap continue", "wait 1");
		Assert.Equal("2", g.Scene);
		// Clear saves Level2 as the string false, turns its light off and moves goToLevel back to
		// level 1.
		g.Do("key escape", "wait 1", "tap clear", "wait 0.2");
		Assert.Equal("false", PlayerPrefs.GetString("Level2"));
		Assert.False(g["Levels/2/on"].activeSelf);
		Assert.Equal("goToLevel", g["Levels/1"].tag);
	}

	[Fact]
	public void StoryLevelNarratesScrollsCyclesTextAndMovesOn() {
		var g = new Game().Do("tap levelMenu", "wait 1", "tap Levels/1", "tap Levels/1", "wait 1");
		// Opening level 1 marks it read at once, before the narration starts.
		Assert.Equal("true", PlayerPrefs.GetString("Level1"));
		float storyY = g.Position("Boarder/story").y;
		g.Do("wait 1.5");
		Assert.True(g.Audio("StoryBackGround").isPlaying);
		// After 1.5 s the narration plays and the story text has scrolled up.
		Assert.True(g.Position("Boarder/story").y > storyY);
		// Show logs English0's state. After one storyButton press the text is at full alpha with
		// StoryStatus 0, and after two more presses it is hidden.
		g.Do("tap storyButton", "wait 1.5", "show English0");
		Assert.Equal(0, PlayerPrefs.GetInt("StoryStatus"));
		Assert.EndsWith("alpha=1.00 scripts=exSprite", g.lines.Last());
		g.Do("tap storyButton", "wait 1", "tap storyButton", "wait 1.5", "show English0");
		Assert.EndsWith("alpha=0.00 scripts=exSprite", g.lines.Last());
		Assert.NotNull(g["Dots/dotHalf(Clone)"]);
		g.Do("tap nextLevel", "wait 1.6");
		Assert.Equal("2", g.Scene);
		// From x 700, a -350 px drag swipes to the next level. From x 300, a +350 px drag swipes
		// back.
		g.Do("drag 700 100 -350 0", "wait 1.6");
		Assert.Equal("3", g.Scene);
		g.Do("drag 300 100 350 0", "wait 1.6");
		Assert.Equal("2", g.Scene);
		// Left alone for 23 s, level 2 moves on to 3 by itself.
		g.Do("wait 23");
		Assert.Equal("3", g.Scene);
		g.Do("key escape", "wait 1");
		Assert.Equal("LevelMenu", g.Scene);
	}

	[Fact]
	public void PauseAndResumeInALevel() {
		// The pause button is tapped 7 s into level 1.
		var g = new Game().Do("tap levelMenu", "wait 1", "tap Levels/1", "tap Levels/1", "wait 7", "tap pause", "wait 1");
		Assert.Equal("play", g.Sprite("resume"));
		Assert.True(g.Shown("symbol"));
		Assert.True(g["Fade"].GetComponent<SpriteRenderer>().color.a > 0);
		Assert.True(g["Fade"].GetComponent<Collider2D>().enabled);
		Assert.False(g.Audio("StoryBackGround").isPlaying);
		// Pausing scales volumes by 0.2: bird 0.5 × 0.5 × 0.2 = 0.05, and music 0.5 × 0.6 × 0.2 =
		// 0.06.
		Assert.Equal(0.5f * 0.5f * 0.2f, g.Audio("bird").volume, 3);
		Assert.Equal(0.5f * 0.6f * 0.2f, g.Audio("Music").volume, 3);
		g.Do("tap resume", "wait 0.1");
		// After resume the button is named pause again and bird returns to 0.5 × 0.5 = 0.25.
		Assert.Equal("pause", g["pause"].name);
		Assert.False(g.Shown("symbol"));
		Assert.True(g.Audio("StoryBackGround").isPlaying);
		Assert.Equal(0.25f, g.Audio("bird").volume, 3);
	}

	[Fact]
	public void HiddenBooksFlyToTheShelfAndAllThreeOpenThePopup() {
		var g = new Game().Do("tap levelMenu", "wait 1", "tap Levels/1", "tap Levels/1", "wait 1.5", "tap Book1");
		// While a book flies, the enabled collider on DisableButtons blocks other taps.
		Assert.True(g["DisableButtons"].GetComponent<Collider2D>().enabled);
		// After 9 s the flight is over: Book1 is saved, shelf book 1 shows and time runs at 1.
		g.Do("wait 9");
		Assert.Equal("true", PlayerPrefs.GetString("Book1"));
		Assert.True(g.Shown("Books/1"));
		Assert.Equal(1, Time.timeScale);
		g.Do("wait 3", "tap Books/1");
		Assert.True(g.Shown("ToolTips/1"));
		// Books 2 and 3, taken in levels 2 and 3, complete the set and open AllBooks. Ok closes it
		// with time at 1.
		g.Do("tap nextLevel", "wait 2", "tap Book2", "wait 9", "tap nextLevel", "wait 2", "tap Book3", "wait 9");
		Assert.True(g["AllBooks"].activeSelf);
		g.Do("tap ok");
		Assert.False(g["AllBooks"].activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelPlayDragsWalksHidesMenuAndGuides() {
		// The check only needs the ball to end between 0.5 and 1.5 world units on both axes.
		var g = new Game().Do("tap levelMenu", "wait 1", "tap Levels/1", "tap Levels/1", "wait 1.5", "drag ball 400 400");
		Assert.InRange(g.Position("ball").x, 0.5f, 1.5f);
		Assert.InRange(g.Position("ball").y, 0.5f, 1.5f);
		float walkerX = g.Position("character/Object").x;
		// Tapping hideMenu untags it, and after 4.1 s it is tagged button again.
		g.Do("wait 1", "tap hideMenu");
		Assert.True(g.Position("character/Object").x > walkerX);
		Assert.Equal("Untagged", g["hideMenu"].tag);
		g.Do("wait 4.1");
		Assert.Equal("button", g["hideMenu"].tag);
		g.Do("tap guide");
		Assert.True(g["guide"].GetComponent<Animation>().isPlaying);
		g.Do("wait 2", "tap storyButton", "wait 1");
		float storyY = g.Position("Boarder/story").y;
		g.Do("drag Boarder 0 30");
		// A 30 px drag moves the story 30 × 10 / 480 = 0.625 units, that is 10 world units over
		// the 480 px screen height.
		Assert.Equal(storyY + 30 * 10f / 480, g.Position("Boarder/story").y, 1);
		// Waits in 0.1 s steps until the walker's x passes the test. It gives false if level 1 is
		// left first.
		Func<Func<float, bool>, bool> walksUntil = reached => {
			while (g.Scene == "1" && !reached(g.Position("character/Object").x))
				g.Do("wait 0.1");
			return g.Scene == "1";
		};
		// The walker must get below -5.5 and then back above -2.5 while still in level 1.
		Assert.True(walksUntil(x => x < -5.5f));
		Assert.True(walksUntil(x => x > -2.5f));
		// After these drags the ball ends with no parent.
		g.Do("drag character/Object/sprite 20 0", "wait 0.8", "drag ball 20 20", "wait 1");
		Assert.Null(g["ball"].transform.parent);
	}

	[Fact]
	public void ChangeSoundCyclesTheVoiceAndRestartsTheNarration() {
		using var g = new Game().Do("tap sounds", "wait 1.5", "tap Levels/1");
		// Records one second in level 1 for voices 1 and 2, so that both have files.
		foreach (string voice in new[] { "1", "2" })
			g.Do("tap selectSound", "tap Voices/Index/" + voice, "tap Fade/no", "tap startRec", "wait 1", "tap stopRec");
		g.Do("key escape", "wait 1", "tap levelMenu", "wait 1", "tap Levels/1", "wait 2");
		var original = g.Audio("StoryBackGround").clip;
		// ChangeSound cycles DefaultSound through 1, 2, 3 and 0. Voices 1 and 2 play their
		// recordings, voice 3 has none so nothing plays, and 0 brings back the built-in clip.
		foreach (int voice in new[] { 1, 2, 3, 0 }) {
			g.Do("tap changeSound");
			Assert.Equal(voice, PlayerPrefs.GetInt("DefaultSound"));
			Assert.Equal("sound" + voice, g.Sprite("changeSound"));
			g.Do("wait 1.6");
			var narration = g.Audio("StoryBackGround");
			if (voice == 0)
				Assert.Same(original, narration.clip);
			else if (voice < 3)
				Assert.Equal("Level1Sound" + voice, narration.clip.name);
			Assert.Equal(voice != 3, narration.isPlaying);
		}
	}

	[Fact]
	public void SettingsSetVolumesVoiceLanguageAndDeleteAll() {
		using var g = new Game().Do("tap setting", "wait 1", "drag MusicVolume 100 0", "wait 1");
		// The slider only writes MusicVolume1. MusicVolume keeps its 0.5 default until confirm.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume", 0.5f));
		// 100 × 16.6667 / 800 / 5 adds about 0.42, giving about 0.92.
		Assert.Equal(0.5f + 100 * 16.6667f / 800 / 5, PlayerPrefs.GetFloat("MusicVolume1"), 2);
		g.Do("tap selectSound", "tap Voices/Index/3", "tap Fade/no", "tap confirmSetting");
		// ConfirmSetting copies MusicVolume1 into MusicVolume and saves voice 3 as both the
		// SelectedSound string and the DefaultSound int.
		Assert.Equal(PlayerPrefs.GetFloat("MusicVolume1"), PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal("3", PlayerPrefs.GetString("SelectedSound"));
		Assert.Equal(3, PlayerPrefs.GetInt("DefaultSound"));
		g.Do("tap changeLanguage", "tap languages/arabic");
		Assert.Equal("arabic", PlayerPrefs.GetString("Language"));
		Assert.True(g.Shown("languages/arabic/check"));
		Assert.False(g.Shown("languages/english/check"));
		g.Do("tap disablePopUp");
		Assert.False(g["languages"].activeSelf);
		// Deleting all with no voice folder must log no error. With a folder holding a file, the
		// folder is removed.
		g.Do("tap delete", "tap deleteAll");
		Assert.DoesNotContain(g.lines, l => l.StartsWith("error"));
		Directory.CreateDirectory(g.folder);
		File.WriteAllText(g.folder + "/Level1Sound1.wav", "");
		g.Do("tap delete", "tap deleteAll");
		Assert.False(Directory.Exists(g.folder));
	}

	[Fact]
	public void StarRatingIsSavedAndShown() {
		var g = new Game().Do("tap setting", "wait 1");
		Assert.Equal("rateText0", g.Sprite("RateText"));
		// Star 3 saves 3, lights stars 1 to 3 and shows rateText1. Reopening settings shows
		// rateText2 for the same rating.
		g.Do("tap Rate/3");
		Assert.Equal(3, PlayerPrefs.GetInt("Rate"));
		Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(i => g.Shown("Rate/" + i)));
		Assert.Equal("rateText1", g.Sprite("RateText"));
		g.Do("key escape", "wait 1", "tap setting", "wait 1");
		Assert.True(g.Shown("Rate/3"));
		Assert.False(g.Shown("Rate/4"));
		Assert.Equal("rateText2", g.Sprite("RateText"));
	}

	[Fact]
	public void RecordingIsTimedSavedPlayedOverwrittenAndDeleted() {
		using (var g = new Game()) {
			// At the pause, 3 s have been recorded, shown by number3.
			g.Do("tap sounds", "wait 1.5", "tap Levels/2", "tap selectSound", "tap Voices/Index/2", "tap Fade/no", "tap startRec", "wait 3", "tap pauseRec");
			Assert.Equal("number3", g.Sprite("yekanSec"));
			g.Do("wait 2", "tap resumeRec", "wait 2", "tap stopRec");
			string wav = g.folder + "/Level2Sound2.wav";
			// A 44-byte header, then 2 bytes per 16 kHz mono sample. For example, 163244 bytes
			// gives (163244 - 44) / 2 / 16000 = 5.1 s.
			Assert.Equal(5.1, (new FileInfo(wav).Length - 44) / 2 / 16000.0, 1);
			Assert.True(g["Levels/2/RecIcon"].activeSelf);
			Assert.False(g["Levels/1/RecIcon"].activeSelf);
			Assert.Equal("number0", g.Sprite("yekanSec"));
			// After 1 s of playing and a 1 s pause, resuming must carry on past 1 s rather than
			// start over.
			g.Do("tap playRec", "wait 1");
			var player = g.Audio("createSound");
			Assert.Equal(5.1, player.clip.length, 1);
			Assert.True(player.isPlaying);
			g.Do("tap pausePlay", "wait 1");
			Assert.False(player.isPlaying);
			g.Do("tap resumePlay");
			Assert.True(player.isPlaying && player.time > 1);
			g.Do("tap stopPlay");
			Assert.False(player.isPlaying);
			// Recording over an existing file first asks through OverWrite. Confirming records
			// about 1.1 s.
			g.Do("tap startRec");
			Assert.True(g["OverWrite"].activeSelf);
			g.Do("tap confirmStartRec1", "wait 1", "tap stopRec");
			Assert.Equal(1.1, (new FileInfo(wav).Length - 44) / 2 / 16000.0, 1);
			// Deleting removes the file, the level's RecIcon and playRec's collider.
			g.Do("tap delete", "tap confirmDelete");
			Assert.False(File.Exists(wav));
			Assert.False(g["Levels/2/RecIcon"].activeSelf);
			Assert.False(g["playRec"].GetComponent<Collider2D>().enabled);
		}
	}

	[Fact]
	public void LevelPlaysTheRecordingOfTheChosenVoice() {
		using (var g = new Game()) {
			Record(g);
			// Voice 2 is chosen in settings and then level 2 is opened, so the narration is the
			// 5.1 s recording.
			g.Do("key escape", "wait 1", "tap setting", "wait 1", "tap selectSound", "tap Voices/Index/2", "tap Fade/no", "tap confirmSetting",
				"key escape", "wait 1", "tap levelMenu", "wait 1", "tap Levels/2", "tap Levels/2", "wait 2.5");
			var narration = g.Audio("StoryBackGround");
			Assert.Equal("Level2Sound2", narration.clip.name);
			Assert.Equal(5.1, narration.clip.length, 1);
			Assert.True(narration.isPlaying);
		}
	}

	[Fact]
	public void MusicCrossFadesToSceneMusicIsSilentOnSoundManageAndFollowsTheSetting() {
		var g = new Game().Do("wait 2");
		var music = g.Audio("Music");
		// At Home the music plays at 0.5 × 0.8 = 0.4. In a level it switches to SceneMusic and
		// settles at 0.5 × 0.6 = 0.3.
		Assert.Equal(0.5f * 0.8f, music.volume, 3);
		g.Do("tap levelMenu", "wait 1", "tap Levels/1", "tap Levels/1", "wait 5");
		Assert.Equal("SceneMusic", music.clip.name);
		g.Do("wait 2");
		Assert.Equal(0.5f * 0.6f, music.volume, 3);
		// On the screen reached by sounds, the menu music is silent.
		g.Do("key escape", "wait 1", "tap home", "wait 5", "tap sounds", "wait 4");
		Assert.Equal("MenuMusic", music.clip.name);
		Assert.Equal(0, music.volume);
		// A -500 px slider drag takes the volume to zero, and confirming keeps the music silent.
		g.Do("key escape", "wait 1", "tap setting", "wait 4", "drag MusicVolume -500 0", "wait 0.6", "tap confirmSetting", "wait 0.1");
		Assert.Equal(0, music.volume);
	}

	[Fact]
	public void TestSceneLooksAroundTiltsAndRecords() {
		// Tilting 0.5 for 0.2 s turns World to 5 degrees about y.
		var g = new Game(false).Do("load Test", "tilt 0.5 0", "wait 0.2");
		Assert.Equal(5, g["World"].transform.eulerAngles.y, 3);
		g.Do("tilt 0 0", "drag 400 240 40 20");
		Assert.NotEqual(0, g["Main Camera"].transform.eulerAngles.y);
		// A drag of 400 by 200 px from the centre leaves the camera at exactly (30, 60, 0).
		g.Do("drag 400 240 400 200");
		Assert.Equal(new Vector3(30, 60, 0), g["Main Camera"].transform.eulerAngles);
		var test = g["Main Camera"].GetComponent<Test>();
		// On the horizontal scrollbar, 100 px scrolls 100 × viewRect width / view width = 800/3, a
		// ratio of 8/3. A further 300 px would add 800, but it is clamped at viewRect width minus
		// view width, 500.
		g.Do("drag 260 367 100 0");
		Assert.Equal(800 / 3f, test.scrollPosition.x, 2);
		g.Do("drag 300 420 -200 0", "drag 260 367 300 0");
		Assert.Equal(500, test.scrollPosition.x, 2);
		g.Do("drag 400 240 -100 -205", "wait 1");
		Assert.False(Microphone.IsRecording(null));
		// Tapping at 300,35 and then at 410,35 leaves a 100 s clip playing on the camera.
		g.Do("tap 300 35", "wait 1", "tap 410 35");
		Assert.Equal(100, g.Audio("Main Camera").clip.length);
		Assert.True(g.Audio("Main Camera").isPlaying);
	}
}
