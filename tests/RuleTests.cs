// The rules and branches that the jobs rest on, grouped by the part that holds them.
using UnityEngine;
using Xunit;

public class RuleTests {

	/// <summary>
	/// Builds a fresh game and opens a level from the level menu; the level name is appended to
	/// "Levels/", so it must match a child of Levels, and it defaults to "1".
	/// </summary>
	static Game InLevel(string level = "1") {
		return new Game().Do("tap levelMenu", "wait 1", "tap Levels/" + level, "tap Levels/" + level, "wait 1");
	}

	[Fact]
	public void NoLevelBeforeTheFirstNorAfterTheLast() {
		// From level 1, prevLevel must leave the scene at "1". Two nextLevel taps reach "3". A
		// further tap, or a leftward drag of 350, must not move past it.
		var g = InLevel().Do("tap prevLevel", "wait 2");
		Assert.Equal("1", g.Scene);
		g.Do("tap nextLevel", "wait 1.6", "tap nextLevel", "wait 1.6");
		Assert.Equal("3", g.Scene);
		g.Do("tap nextLevel", "wait 2", "drag 700 100 -350 0", "wait 2");
		Assert.Equal("3", g.Scene);
	}

	[Fact]
	public void StoryButtonCyclesShownHalfHiddenAndTheStatusIsKept() {
		var g = InLevel().Do("wait 1");
		var boarder = g["Boarder"].GetComponent<Collider2D>();
		Assert.False(boarder.enabled);
		// The sequence 0,1,2,0,1 runs the cycle twice. Status 0 shows the story background at
		// alpha 1, status 1 at 0.5 and status 2 at 0. The Boarder collider is on for every status
		// but 2.
		foreach (int status in new[] { 0, 1, 2, 0, 1 }) {
			g.Do("tap storyButton", "wait 1.5");
			Assert.Equal(status, PlayerPrefs.GetInt("StoryStatus"));
			Assert.Equal(status != 2, boarder.enabled);
			Assert.Equal(status == 0 ? 1 : status == 1 ? 0.5f : 0, g["StoryBackGround"].GetComponent<SpriteRenderer>().color.a, 2);
		}
		// The loop ends on status 1, so the next level must open at half alpha with Boarder
		// enabled, which shows the saved StoryStatus carries across scenes.
		g.Do("tap nextLevel", "wait 3");
		Assert.Equal(0.5f, g["StoryBackGround"].GetComponent<SpriteRenderer>().color.a, 2);
		Assert.Equal(1f, g["Persian0"].GetComponent<exSprite>().color.a, 2);
		Assert.True(g["Boarder"].GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void DotsShowReadLevelsAndHalfForTheLoadedOne() {
		// With level 2 loaded, the dots sit 0.7 apart: -0.667, then 0.033 for both half and
		// highlight, then 0.733. The arrows sit 1.4 beyond the outer dots, at -2.067 and 2.133.
		var g = InLevel().Do("tap nextLevel", "wait 1.6");
		Assert.Equal(-0.667f, g.Position("Dots/dotOn(Clone)").x, 2);
		Assert.Equal(0.033f, g.Position("Dots/dotHalf(Clone)").x, 2);
		Assert.Equal(0.033f, g.Position("Dots/dotHighLight(Clone)").x, 2);
		Assert.Equal(0.733f, g.Position("dotOff(Clone)(Clone)(Clone)").x, 2);
		Assert.Equal(-2.067f, g.Position("prevLevel").x, 2);
		Assert.Equal(2.133f, g.Position("nextLevel").x, 2);
	}

	[Fact]
	public void NarrationEndInARecordedVoiceGlowsNextInsteadOfMovingOnAndAMissingVoiceIsSilent() {
		// Level 1 is recorded on the sounds screen, then opened and its voice changed. About 2.6 s
		// later nextLevel must glow and animate, and 2 s after that the scene must still be "1".
		using var g = new Game().Do("tap sounds", "wait 1.5", "tap Levels/1", "tap startRec", "wait 1", "tap stopRec",
			"key escape", "wait 1", "tap levelMenu", "wait 1", "tap Levels/1", "wait 2", "tap changeSound", "wait 2.6");
		Assert.True(g.Shown("nextLevel/glow"));
		Assert.True(g["nextLevel"].GetComponent<Animation>().isPlaying);
		g.Do("wait 2");
		Assert.Equal("1", g.Scene);
		// A second changeSound tap must leave the glow hidden and the StoryBackGround audio
		// stopped.
		g.Do("tap changeSound", "wait 1.6");
		Assert.False(g.Shown("nextLevel/glow"));
		Assert.False(g.Audio("StoryBackGround").isPlaying);
	}

	[Fact]
	public void ThumbStartsAtTheLastReadLevelAndMapsOntoTheLevels() {
		// After reading level 3 and escaping, the thumb is at -2 and Levels at -1. A 96-unit drag
		// moves the thumb by 2 and Levels by 1, so Levels follows at half the thumb's travel.
		var g = InLevel("3").Do("key escape", "wait 1");
		Assert.Equal(-2, g["thumb"].transform.localPosition.x, 3);
		Assert.Equal(-1, g.Position("Levels").x, 3);
		g.Do("drag Scroll 96 0");
		Assert.Equal(0, g["thumb"].transform.localPosition.x, 3);
		Assert.Equal(0, g.Position("Levels").x, 3);
	}

	[Fact]
	public void SlidersClampToTheirRangeAndTheStoryTextReturns() {
		// Drags of 800 overshoot the track, so the knob clamps at x 2.5 and -2.5. At the left end
		// SfxVolume1 is stored as 0, which differs from the read default of 1.
		var g = new Game().Do("tap setting", "wait 1", "drag SfxVolume 800 0");
		Assert.Equal(2.5f, g["SfxVolume"].transform.localPosition.x, 3);
		g.Do("drag SfxVolume -800 0", "wait 1");
		Assert.Equal(-2.5f, g["SfxVolume"].transform.localPosition.x, 3);
		Assert.Equal(0, PlayerPrefs.GetFloat("SfxVolume1", 1));
		// Dragging the story down 200 leaves it at y 0. An upward drag lifts it above 1, it is
		// higher still after 1.9 s, and one more second brings it back under 0.3.
		g.Do("key escape", "wait 1", "tap levelMenu", "wait 1", "tap Levels/1", "wait 2", "tap storyButton", "drag Boarder 0 -200");
		Assert.Equal(0, g["story"].transform.localPosition.y, 1);
		g.Do("drag Boarder 0 60");
		float dragged = g["story"].transform.localPosition.y;
		Assert.True(dragged > 1);
		g.Do("wait 1.9");
		Assert.True(g["story"].transform.localPosition.y > dragged);
		g.Do("wait 1");
		Assert.True(g["story"].transform.localPosition.y < 0.3f);
	}

	[Fact]
	public void RecordingIconsAndPlayButtonFollowTheChosenVoice() {
		using (var g = new Game()) {
			g.Do("tap sounds", "wait 1.5", "tap Levels/1");
			Assert.Equal("1", PlayerPrefs.GetString("SelectedSound"));
			Assert.False(g["playRec"].GetComponent<Collider2D>().enabled);
			g.Do("tap startRec", "wait 1", "tap stopRec");
			Assert.True(g["Levels/1/RecIcon"].activeSelf);
			Assert.True(g["playRec"].GetComponent<Collider2D>().enabled);
			// Voice 2 has no recording here, so level 1's RecIcon hides and playRec turns off.
			g.Do("tap selectSound", "tap Voices/Index/2");
			Assert.Equal("2", PlayerPrefs.GetString("SelectedSound"));
			Assert.Equal("2", g.Sprite("selectSound"));
			Assert.False(g["Levels/1/RecIcon"].activeSelf);
			Assert.False(g["playRec"].GetComponent<Collider2D>().enabled);
			// Returning to voice 1 restores the icon, but with level 2 chosen, which was never
			// recorded, playRec stays off.
			g.Do("tap Voices/Index/1", "tap Fade/no", "tap Levels/2");
			Assert.True(g["Levels/1/RecIcon"].activeSelf);
			Assert.False(g["playRec"].GetComponent<Collider2D>().enabled);
		}
	}

	[Fact]
	public void TimerCountsMinutesAndScrollsTheChosenStory() {
		using (var g = new Game()) {
			g.Do("tap sounds", "wait 1.5", "tap Levels/3");
			float storyY = g.Position("Stories/3").y;
			// 61.5 s reads as digits 0,1,0,1, meaning one minute and one second across the tens
			// and units sprites. By then the story has scrolled up more than 10, and stopping
			// returns it to its start.
			g.Do("tap startRec", "wait 61.5");
			Assert.Equal(new[] { "number0", "number1", "number0", "number1" }, new[] { g.Sprite("dahganMin"), g.Sprite("yekanMin"), g.Sprite("dahganSec"), g.Sprite("yekanSec") });
			Assert.True(g.Position("Stories/3").y > storyY + 10);
			g.Do("tap stopRec");
			Assert.Equal(storyY, g.Position("Stories/3").y, 3);
		}
	}

	[Fact]
	public void FadeStopsAtHalfAndClearsToNothing() {
		// Social fades to alpha 0.5 and shows the no button. Tapping it fades to 0, hides the
		// button and disables the collider.
		var g = new Game().Do("tap social", "wait 1");
		var fade = g["Fade"].GetComponent<SpriteRenderer>();
		Assert.Equal(0.5f, fade.color.a, 3);
		Assert.True(g.Shown("Fade/no"));
		g.Do("tap Fade/no", "wait 1");
		Assert.Equal(0, fade.color.a, 3);
		Assert.False(g.Shown("Fade/no"));
		Assert.False(g["Fade"].GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void EscapeInALevelClosesWhatIsOpenBeforeLeaving() {
		// Escape first only closes the pause menu, restoring timeScale 1 and clearing the fade.
		// Next it stops the guide animation. Only after the language switch does it leave for
		// LevelMenu.
		var g = InLevel().Do("tap pause", "wait 0.5", "key escape", "wait 1.5");
		Assert.Equal("1", g.Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, g["Fade"].GetComponent<SpriteRenderer>().color.a, 3);
		Assert.NotNull(g["pause"]);
		g.Do("tap guide", "key escape", "wait 0.1");
		Assert.False(g["guide"].GetComponent<Animation>().isPlaying);
		Assert.Equal("1", g.Scene);
		g.Do("tap changeLanguage", "tap languages/english");
		Assert.True(g["English"].activeSelf);
		Assert.False(g["Persian"].activeSelf);
		g.Do("key escape", "wait 1");
		Assert.Equal("LevelMenu", g.Scene);
	}

	[Fact]
	public void HideMenuStaysOpenWhileTapped() {
		// A tap elsewhere keeps hideMenu untagged for 1.1 s. It is tagged "button" again six
		// seconds later.
		var g = InLevel().Do("tap hideMenu", "wait 3", "tap 400 300", "wait 1.1");
		Assert.Equal("Untagged", g["hideMenu"].tag);
		g.Do("wait 6");
		Assert.Equal("button", g["hideMenu"].tag);
	}
}
