/*
 * Drives the example game through typed commands and checks what it prints and which objects exist
 * afterwards. Each test calls Start, which points Console output at a fresh StringWriter, calls
 * Example.Start and then feeds the commands through Run. Run sends each command to Example.Run and
 * returns everything printed since Start, not just that call's output. Screen takes the last
 * printed line as the current screen. The tests share Console and the game's static state, so
 * parallel test runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh and plays the example's scenes with the commands a player types.
public class GameTests {
	/// <summary>
	/// The 2-second wait reaches the menu, and the 0.4-second wait covers the pause after the start
	/// sound: PressingALevelLoadsItAfterTheStartSound still sees Menu at 0.2 s and MainPlay at 0.4
	/// s.
	/// </summary>
	const string Level11 = "wait 2; click Chapter 1; click 1; wait 0.4";
	const string Level12 = "wait 2; click Chapter 1; click 2; wait 0.4";
	/// <summary>
	/// Replaced on every Start, so text printed by an earlier test never reaches later assertions.
	/// </summary>
	StringWriter output;

	string Start(string commands) {
		output = new StringWriter();
		Console.SetOut(output);
		Example.Start();
		return Run(commands);
	}

	/// <summary>
	/// Splitting on ';' and trimming turns "wait 2; click Left" into "wait 2" and "click Left". An
	/// empty string still yields one empty command for Example.Run.
	/// </summary>
	string Run(string commands) {
		foreach (string command in commands.Split(';'))
			Example.Run(command.Trim());
		return output.ToString();
	}

	/// <summary>
	/// TrimEnd drops the trailing newline so that Last is the final printed line rather than an
	/// empty piece. If nothing was printed, the result is "".
	/// </summary>
	string Screen() { return output.ToString().TrimEnd().Split('\n').Last(); }

	/// <summary>
	/// The cast goes through object so that T needs no constraint. If nothing is found, a reference
	/// T comes back null.
	/// </summary>
	static T Find<T>() { return (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	static int Count<T>() { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Length; }

	/// <summary>
	/// Splitting on part gives one more piece than there are matches: "a Ding b Ding" splits into 3
	/// pieces, giving 2.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	// The chapters in the slots left, middle, right and very right.
	static string Slots() {
		// Each slot shows "-" when empty; otherwise the first eight characters of the chapter
		// object's name are dropped, leaving its number. So "-|1|2|3" means the left slot is empty
		// and chapter 1 is in the middle.
		ChapterSelectManager carousel = Find<ChapterSelectManager>();
		return string.Join("|", new[] { carousel.chapterLeft, carousel.chapterMiddle, carousel.chapterRight, carousel.chapterVeryRight }
			.Select(a => a == null ? "-" : a.name.Substring(8)));
	}

	[Fact]
	public void SplashLoadsMenuAfterTwoSeconds() {
		// At 1.9 s the splash is still showing, and at a total of 2.0 s the menu has loaded.
		Start("wait 1.9");
		Assert.Equal("Splash", Engine.sceneName);
		Run("wait 0.1");
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void CarouselMovesOneChapterByButtonsAndSwipes() {
		Start("wait 2");
		Assert.Equal("Menu | [Chapter 1] | Chapter 2 | Chapter 3 | [Left] | [Right]", Screen());
		Assert.Equal("-|1|2|3", Slots());
		Run("click Left; wait 0.5");
		Assert.Equal("Menu | Chapter 1 | [Chapter 2] | Chapter 3 | Chapter 4 | [Left] | [Right]", Screen());
		Assert.Equal("Button_In_Middle", GameObject.Find("Chapter 2").GetComponent<Animator>().state);
		Run("click Right");
		Assert.Equal("-|1|2|3", Slots());
		// A swipe from 300 to 100 moves forward like Left, and one from 100 to 300 moves back like
		// Right.
		Run("swipe 300 100");
		Assert.Equal("1|2|3|4", Slots());
		Run("swipe 100 300");
		Assert.Equal("-|1|2|3", Slots());
	}

	[Fact]
	public void CarouselStopsAtEitherEndAndIgnoresShortSwipes() {
		// At the first chapter, Right and a backward swipe leave the slots unchanged. The 40-pixel
		// swipe from 300 to 260 is also ignored.
		Start("wait 2; click Right; swipe 100 300");
		Assert.Equal("-|1|2|3", Slots());
		Assert.Equal("Button_In_Middle", GameObject.Find("Chapter 1").GetComponent<Animator>().state);
		Run("swipe 300 260");
		Assert.Equal("-|1|2|3", Slots());
		// Four Lefts from the start stop with chapter 4 in the middle and both right slots empty.
		Run("click Left; click Left; click Left; click Left");
		Assert.Equal("3|4|-|-", Slots());
	}

	[Fact]
	public void PressingALevelLoadsItAfterTheStartSound() {
		string printed = Start("wait 2; click Chapter 1; click 2; wait 0.2");
		Assert.Contains("Sound: Start", printed);
		Assert.Equal("Menu", Engine.sceneName);
		Run("wait 0.2");
		Assert.Equal("MainPlay", Engine.sceneName);
		Assert.Equal(1, Count<SceneTransporter>());
		Assert.Equal(1, Find<SceneTransporter>().chapter);
		Assert.Equal(2, Find<SceneTransporter>().star);
	}

	[Fact]
	public void LevelReadingXXXPlaysErrorAndLoadsNothing() {
		string printed = Start("wait 2; click Chapter 1; click 3; wait 1");
		Assert.Contains("[3: XXX]", Screen());
		Assert.Contains("Sound: Error", printed);
		Assert.DoesNotContain("Sound: Start", printed);
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void MainPlayShowsOnlyTheChosenLevel() {
		Start(Level11);
		LoadGame load = Find<LoadGame>();
		// Children are checked in transform order, so only the first level, 1-1, is active.
		Assert.Equal(new[] { true, false, false }, load.transform.Cast<Transform>().Select(l => l.gameObject.activeSelf));
		Transform level = load.transform.Find("1-1");
		foreach (string star in new[] { "1", "2", "3" }) {
			Assert.NotNull(level.Find(star).Find("Node(Clone)"));
			Assert.Equal(40, level.Find(star).GetComponent<BoxCollider>().size.x);
		}
		Assert.StartsWith("MainPlay | 3 | 30 s", Screen());
		// The next level after 1-1 is 1-2, while after 1-2 it is 2-1 (see the next test).
		Assert.Equal(new[] { 1, 2 }, new[] { load.nextChapter, load.nextStar });
	}

	[Fact]
	public void NextLevelOfAChaptersLastLevelIsTheNextChapter() {
		Start(Level12);
		Assert.Equal(new[] { 2, 1 }, new[] { Find<LoadGame>().nextChapter, Find<LoadGame>().nextStar });
	}

	[Fact]
	public void JoiningTheFiguresStarsWinsTheLevel() {
		Start(Level11 + "; tap 1");
		Assert.StartsWith("MainPlay | 3 |", Screen());
		Assert.EndsWith("stars: 1 2 3 | picked: 1", Screen());
		Run("tap 2");
		Assert.Contains("| 2 | 29 s", Screen());
		Assert.EndsWith("picked: 2 | line 1-2", Screen());
		// printed holds all output since Start, so the four Dings come from all four taps, and the
		// second tap of star 1 closes the triangle.
		string printed = Run("tap 3; tap 1");
		Assert.Equal(4, Count(printed, "Sound: Ding"));
		Assert.Contains("You win", Screen());
	}

	[Fact]
	public void WrongFigureLosesAndRepeatsChangeNothing() {
		// Tapping star 1 twice counts once, so only two Dings are printed for taps 1 and 3. Tap 2
		// then forms the wrong figure and loses.
		string printed = Start(Level12 + "; tap 1; tap 1; tap 3; tap 1");
		Assert.Equal(2, Count(printed, "Sound: Ding"));
		Assert.EndsWith("| 1 | 29 s | [Undo] | [ShowHome] | [TutorialON] | [PictureON] | stars: 1 2 3 | picked: 3 | line 1-3", Screen());
		printed = Run("tap 2");
		Assert.Contains("Sound: Lose", printed);
		Assert.Contains("Ad: interstitial for example-interstitial shown", printed);
		Assert.True(Find<GamePlay>().loseScreen.activeSelf);
	}

	[Fact]
	public void UndoTakesTheLastLineBackThenUnpicks() {
		Start(Level12 + "; tap 1; tap 2; click Undo");
		Assert.EndsWith("| 2 | 29 s | [Undo] | [ShowHome] | [TutorialON] | [PictureON] | stars: 1 2 3 | picked: 1", Screen());
		Run("click Undo");
		Assert.EndsWith("stars: 1 2 3", Screen());
	}

	[Fact]
	public void TimerShowsWholeSecondsAndLosesAtZero() {
		// After 0.5 s the display shows 29 s. Thirty more seconds runs the timer out.
		Start(Level12 + "; wait 0.5");
		Assert.Contains("| 29 s |", Screen());
		string printed = Run("wait 30");
		Assert.Contains("Sound: Lose", printed);
		Assert.Contains("You lose", Screen());
	}

	[Fact]
	public void WinStoresProgressAndEndsPlay() {
		Start(Level11);
		// Level 1-2 is set to -1 before the win. After the win, 1-1 holds 1 and 1-2 holds 0; the
		// next test shows that a 1 already stored is kept.
		PlayerPrefs.SetInt("level:1-2", -1);
		string printed = Run("tap 1; tap 2; tap 3; tap 1");
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("level:1-1"), PlayerPrefs.GetInt("level:1-2") });
		Assert.Contains("Sound: Win", printed);
		Assert.Contains("Ad: interstitial for example-interstitial shown", printed);
		Assert.Equal("MainPlay | 0 | You win | [Menu] | [Replay] | Figure 1-1 | line 1-2 | line 2-3 | line 3-1", Screen());
		Assert.False(Find<TouchScript>().enabled);
	}

	[Fact]
	public void WinLeavesADoneNextLevelDone() {
		Start(Level11);
		PlayerPrefs.SetInt("level:1-2", 1);
		Run("tap 1; tap 2; tap 3; tap 1");
		Assert.Equal(1, PlayerPrefs.GetInt("level:1-2"));
	}

	[Fact]
	public void QuizRightAnswerWins() {
		Start(Level12 + "; tap 1; tap 2; tap 3");
		// Three taps draw only two lines, so the level is not yet won and 1-2 stays 0 until the
		// quiz is answered.
		Assert.Equal(0, PlayerPrefs.GetInt("level:1-2"));
		Run("click Quiz");
		Assert.Equal("MainPlay | 0 | Which constellation is it? | [A: Lyra] | [B: Orion] | [C: Cygnus] | line 1-2 | line 2-3", Screen());
		string printed = Run("click B");
		Assert.Equal(1, PlayerPrefs.GetInt("level:1-2"));
		Assert.Contains("Sound: Win", printed);
	}

	[Fact]
	public void QuizWrongAnswerLoses() {
		string printed = Start(Level12 + "; tap 1; tap 2; tap 3; click Quiz; click A");
		Assert.Contains("Sound: Lose", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("level:1-2"));
	}

	[Fact]
	public void PictureHidesLinesAndTutorialPanelToggles() {
		Start(Level12 + "; tap 1; tap 2; click PictureON");
		Assert.EndsWith("[PictureOFF] | Figure 1-2 | stars: 1 2 3 | picked: 2", Screen());
		Run("click PictureOFF");
		Assert.EndsWith("[PictureON] | stars: 1 2 3 | picked: 2 | line 1-2", Screen());
		Find<StarsStation>().isHide = true;
		Run("click PictureON; click PictureOFF");
		Assert.EndsWith("[PictureON] | stars: 1 2 3 | picked: 2", Screen());
		Run("click TutorialON");
		Assert.Contains("Tutorial of 1-2", Screen());
		Run("click TutorialOFF");
		Assert.DoesNotContain("Tutorial of 1-2", Screen());
	}

	[Fact]
	public void TutorialClosesAfterItsViews() {
		// Each opening lowers the remaining count from 1 to 0. The third opening closes the
		// tutorial and empties its children.
		Start(Level12 + "; click TutorialON");
		Assert.Contains("| 1 more |", Screen());
		Run("click TutorialOFF; click TutorialON");
		Assert.Contains("| 0 more |", Screen());
		Run("click TutorialOFF; click TutorialON");
		Assert.Contains("The tutorial has been closed", Screen());
		Assert.Equal(0, Find<StarsStation>().currentStars.transform.Find("Tutorial").childCount);
	}

	[Fact]
	public void FirstLevelArrowsHideAndTheFirstComesBackOnce() {
		Start(Level11);
		Assert.Null(GameObject.Find("Undo"));
		Run("tap 2; tap 1");
		Assert.Contains("| Arrow to star 3 |", Screen());
		Assert.DoesNotContain("Arrow to star 1", Screen());
		Run("tap 3");
		Assert.Contains("| Arrow to star 2 |", Screen());
		Run("tap 2");
		Assert.DoesNotContain("Arrow to star", Screen());
	}

	[Fact]
	public void HomeAndReplayKeepOneTransporter() {
		// Replay keeps star 2. After Home, picking level 1 gives star 1 while there is still only
		// one transporter, so the existing transporter takes the new choice.
		Start(Level12 + "; tap 1; click ShowHome; click Replay");
		Assert.StartsWith("MainPlay | 2 | 30 s", Screen());
		Assert.Equal(2, Find<LoadGame>().star);
		Run("click ShowHome; click Home; wait 0.1");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, Count<SceneTransporter>());
		Run("click Chapter 1; click 1; wait 0.4");
		Assert.Equal(1, Find<LoadGame>().star);
	}

	[Fact]
	public void StarsScriptKeysPairsLowToHighAndLogsEqualEnds() {
		Start("");
		StarsScript stars = new GameObject("stars").AddComponent<StarsScript>();
		// The pair (5, 2) is keyed low to high as "2%to%5". The pair (3, 3) has equal ends, which
		// gives "" and logs the error.
		stars.CorrectConnections = new[] { new Vector2(5, 2), new Vector2(3, 3) }.ToList();
		Assert.Equal(new[] { "2%to%5", "" }, stars.returnCorrectConnection());
		Assert.Contains("Error: Have something wrong in your correct connections list!", output.ToString());
	}
}
