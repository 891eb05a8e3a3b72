// The engine's part, played by a console program: it builds the scenes Splash, Menu and MainPlay
// from the game's own scripts with the values their scene files would hold, starts afresh at Splash,
// and turns typed commands into frames, taps, button presses and swipes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example {
	const float FrameLength = 0.1f;

	// A level of MainPlay: its stars' x, y on the screen, its figure's lines as pairs of stars and,
	// for a quiz, its answers and the right one.
	class Level {
		public string name;
		public float[] stars;
		public int[] lines;
		public string[] answers;
		public string correct;
	}

	static readonly Level[] levels = {
		new Level { name = "1-1", stars = new float[] { 100, 100, 300, 100, 200, 250 }, lines = new[] { 1, 2, 2, 3, 3, 1 } },
		new Level { name = "1-2", stars = new float[] { 100, 200, 200, 200, 300, 200 }, lines = new[] { 1, 2, 2, 3 },
			answers = new[] { "Lyra", "Orion", "Cygnus" }, correct = "Orion" },
		new Level { name = "2-1", stars = new float[] { 100, 100, 300, 300 }, lines = new[] { 1, 2 } },
	};

	static Example() {
		Engine.Register("Splash", Splash);
		Engine.Register("Menu", Menu);
		Engine.Register("MainPlay", MainPlay);
	}

	public static void Main() {
		Start();
		for (string line; (line = Console.ReadLine()) != null; )
			Run(line);
	}

	// A new run of the game, from the scene Splash.
	public static void Start() {
		Engine.StartAfresh("Splash");
		Print();
	}

	public static void Run(string line) {
		string[] words = line.Trim().Split(' ');
		string name = line.Trim().Substring(words[0].Length).Trim();
		GameObject target = GameObject.Find(name);
		if (words[0] == "wait" && words.Length == 2) {
			for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); i > 0; i--)
				Engine.Frame(FrameLength);
		} else if (words[0] == "tap" && target != null) {
			Engine.Tap(target.transform.position);
			Engine.Frame(FrameLength);
		} else if (words[0] == "click") {
			Button button = target == null ? null : target.GetComponent<Button>();
			if (button != null && button.enabled)
				Engine.Frame(FrameLength, button.onClick.Invoke);
			else
				Console.WriteLine(name + " cannot be pressed");
		} else if (words[0] == "swipe" && words.Length == 3) {
			Engine.Touch(new Touch { phase = TouchPhase.Began, position = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), 0) });
			Engine.Frame(FrameLength);
			Engine.Touch(new Touch { phase = TouchPhase.Ended, position = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), 0) });
			Engine.Frame(FrameLength);
		} else {
			Console.WriteLine("usage: wait SECONDS | tap STAR | click BUTTON | swipe X1 X2");
			return;
		}
		Print();
	}

	// The screen: the scene, each visible text ([button] when it can be pressed), the stars that
	// can be tapped, the picked star and the lines shown.
	static void Print() {
		List<string> parts = new List<string> { Engine.sceneName };
		foreach (Text text in Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Where(t => t.enabled && t.text != "")) {
			Transform parent = text.transform.parent;
			Button button = text.GetComponent<Button>() ?? (parent == null ? null : parent.GetComponent<Button>());
			bool pressable = button != null && button.enabled;
			string label = pressable && button.name != text.text ? button.name + ": " + text.text : text.text;
			parts.Add(pressable ? "[" + label + "]" : label);
		}
		TouchScript touch = (TouchScript)Object.FindObjectOfType(typeof(TouchScript));
		if (touch != null && touch.enabled) {
			parts.Add("stars: " + string.Join(" ", Object.FindObjectsOfType(typeof(BoxCollider)).Select(b => b.name)));
			if (touch.currentStarPosition.gameObject.activeSelf)
				parts.Add("picked: " + StarAt(touch.currentStarPosition.position));
		}
		foreach (LineRenderer line in Object.FindObjectsOfType(typeof(LineRenderer)))
			parts.Add("line " + StarAt(line.GetPosition(0)) + "-" + StarAt(line.GetPosition(1)));
		Console.WriteLine(string.Join(" | ", parts));
	}

	static string StarAt(Vector3 position) {
		return Object.FindObjectsOfType(typeof(BoxCollider))
			.First(b => ((BoxCollider)b).transform.position.x == position.x && ((BoxCollider)b).transform.position.y == position.y).name;
	}

	static void Splash() {
		GameObject splash = Obj("Splash");
		splash.AddComponent<SplashScreen>().timeDelay = 2;
		Label(splash, "Splash screen");
	}

	static void Menu() {
		Obj("SceneTransporter").AddComponent<SceneTransporter>();
		GameObject stationObject = Obj("SceneStation");
		stationObject.tag = "SceneStation";
		SceneStation station = stationObject.AddComponent<SceneStation>();
		station.manager = stationObject.AddComponent<SceneManager>();
		station.sounds = Sounds("Start", "Error");
		ChapterSelectManager carousel = Obj("Chapters").AddComponent<ChapterSelectManager>();
		List<GameObject> panels = new List<GameObject>();
		for (int chapter = 1; chapter <= 4; chapter++) {
			int n = chapter;
			GameObject panel = Hidden(Obj("Levels of chapter " + n));
			panels.Add(panel);
			for (int star = 1; star <= 3; star++) {
				GameObject button = Press(star.ToString(), panel, null);
				button.GetComponent<Button>().onClick.AddListener(button.AddComponent<StarsLevelChangeScene>().GoToPlay);
				button.GetComponentInChildren<Text>(true).text = levels.Any(l => l.name == n + "-" + star) ? star.ToString() : "XXX";
			}
			Press("Chapter " + n, carousel.gameObject, () => {
				station.SetChapter(n);
				foreach (GameObject p in panels)
					p.SetActive(p == panel);
			}).AddComponent<Animator>();
		}
		Press("Left", null, carousel.ToTheLeft);
		Press("Right", null, carousel.ToTheRight);
		Swipe swipe = Obj("Swipe").AddComponent<Swipe>();
		swipe.chaptermanager = carousel;
		swipe.minSwipeDistX = 50;
	}

	static void MainPlay() {
		Obj("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
		Obj("EventSystem").AddComponent<EventSystem>();
		SoundOnScene sounds = Sounds("Ding", "Win", "Lose");
		GameObject ads = Obj("Ads");
		ads.tag = "Ads";
		ads.AddComponent<AdsByWinAndLose>().adUnitId = "example-interstitial";
		SceneManager manager = Obj("SceneManager").AddComponent<SceneManager>();
		GameObject prefabs = Hidden(Obj("Prefabs"));
		GameObject node = Obj("Node", prefabs);
		node.AddComponent<SpriteRenderer>();
		GameObject linePrefab = Obj("Line", prefabs);
		linePrefab.AddComponent<LineRenderer>();

		GamePlay play = Obj("GamePlay").AddComponent<GamePlay>();
		play.bg = Obj("Background").AddComponent<SpriteRenderer>();
		play.sounds = sounds;
		TouchScript touch = play.touch = Obj("TouchScript").AddComponent<TouchScript>();
		touch.gamePlayScript = play;
		touch.sound = sounds;
		touch.linePrefab = linePrefab;
		touch.currentStarPosition = Hidden(Obj("Marker")).transform;
		touch.totalLineCount = Label(Obj("LineCount"), "");
		touch.displayLine = touch.displayTotalLineCount = true;
		touch._currentLine = new List<GameObject>();
		CooldownToLose cooldown = play.cooldownSystem = Obj("Cooldown").AddComponent<CooldownToLose>();
		cooldown.timeRemain = 30;
		cooldown.gameplay = play;
		cooldown.displayTime = Label(cooldown.gameObject, "30 s");
		StarsStation station = play.starstation = Obj("StarsStation").AddComponent<StarsStation>();
		station.touch = touch;
		station.sizeTouch = 40;
		TutorialScript tutorial = Obj("TutorialScript").AddComponent<TutorialScript>();
		tutorial.starstation = station;
		GameObject panel = Obj("TutorialPanel");
		tutorial.notic = Label(Obj("Notice", panel), "");

		play.undoButton = Press("Undo", null, touch.Undo);
		play.homeButton = Hidden(Press("Home", null, () => manager.GoToScene("Menu")));
		play.replayButton = Hidden(Press("Replay", null, () => manager.GoToScene("MainPlay")));
		play.showHomeButtonON = Press("ShowHome", null, () => {
			Swap(play.showHomeButtonON, play.showHomeButtonOFF);
			play.homeButton.SetActive(true);
			play.replayButton.SetActive(true);
		});
		play.showHomeButtonOFF = Hidden(Press("HideHome", null, () => {
			Swap(play.showHomeButtonOFF, play.showHomeButtonON);
			play.homeButton.SetActive(false);
			play.replayButton.SetActive(false);
		}));
		play.tutorialButton = Press("TutorialON", null, () => {
			station.TutoON();
			panel.SetActive(true);
			tutorial.Countdown();
			Swap(play.tutorialButton, play.tutorialButtonOFF);
		});
		play.tutorialButtonOFF = Hidden(Press("TutorialOFF", null, () => {
			station.TutoOFF();
			panel.SetActive(false);
			Swap(play.tutorialButtonOFF, play.tutorialButton);
		}));
		play.finishButton = Press("PictureON", null, () => {
			station.FinishImgON();
			station.StarsOFF();
			Swap(play.finishButton, play.finishButtonOFF);
		});
		play.finishButtonOFF = Hidden(Press("PictureOFF", null, () => {
			station.FinishImgOFF();
			station.StarsON();
			Swap(play.finishButtonOFF, play.finishButton);
		}));
		play.winScreen = Screen("WinScreen", "You win", manager);
		play.loseScreen = Screen("LoseScreen", "You lose", manager);
		play.QABoard = Hidden(Obj("QABoard"));
		Label(play.QABoard, "Which constellation is it?");
		foreach (string answer in new[] { "A", "B", "C" })
			Press(answer, play.QABoard, () => play.TakeAnswer(answer));
		play.beforeQABoard = Hidden(Obj("BeforeQuiz"));
		Label(play.beforeQABoard, "Right figure");
		Press("Quiz", play.beforeQABoard, () => Swap(play.beforeQABoard, play.QABoard));

		LoadGame load = play.load = Obj("Levels").AddComponent<LoadGame>();
		load.starstation = station;
		load.touch = touch;
		load.gameplay = play;
		foreach (Level level in levels)
			BuildLevel(level, load.gameObject, node, touch, play.undoButton);
	}

	// A level: StarsScript with its figure, StarGraphicSpawn, its stars, Finish and Tutorial; 1-1
	// also has the arrows of TutorialForNewbie, each over its star.
	static void BuildLevel(Level data, GameObject levelsObject, GameObject node, TouchScript touch, GameObject undo) {
		GameObject level = Obj(data.name, levelsObject);
		StarsScript stars = level.AddComponent<StarsScript>();
		stars.starName = data.name;
		stars.CorrectConnections = new List<Vector2>();
		for (int i = 0; i < data.lines.Length; i += 2)
			stars.CorrectConnections.Add(new Vector2(data.lines[i], data.lines[i + 1]));
		level.AddComponent<StarGraphicSpawn>().starPrefab = node;
		for (int i = 0; i < data.stars.Length; i += 2) {
			GameObject star = Obj((i / 2 + 1).ToString(), level, data.stars[i], data.stars[i + 1]);
			star.AddComponent<BoxCollider>();
			star.AddComponent<SpriteRenderer>();
		}
		Label(Hidden(Obj("Finish", level)), "Figure " + data.name);
		Label(Obj("Page", Hidden(Obj("Tutorial", level))), "Tutorial of " + data.name);
		if (data.answers != null) {
			StarQuiz quiz = level.AddComponent<StarQuiz>();
			quiz.correctAnswers = data.correct;
			quiz.answers.AddRange(data.answers);
		}
		if (data.name == "1-1") {
			TutorialForNewbie newbie = level.AddComponent<TutorialForNewbie>();
			newbie.touch = touch;
			newbie.undoButton = undo;
			newbie.arrow1 = Label(Obj("Arrow 1", level.transform.Find("1").gameObject), "Arrow to star 1").gameObject;
			newbie.arrow2 = Label(Obj("Arrow 2", level.transform.Find("2").gameObject), "Arrow to star 2").gameObject;
			newbie.arrow3 = Label(Obj("Arrow 3", level.transform.Find("3").gameObject), "Arrow to star 3").gameObject;
		}
		level.SetActive(false);
	}

	static GameObject Screen(string name, string title, SceneManager manager) {
		GameObject screen = Obj(name);
		Label(screen, title);
		Press("Menu", screen, () => manager.GoToScene("Menu"));
		Press("Replay", screen, () => manager.GoToScene("MainPlay"));
		return Hidden(screen);
	}

	static SoundOnScene Sounds(params string[] names) {
		GameObject holder = Obj("Sounds");
		holder.tag = "Sounds";
		SoundOnScene sounds = holder.AddComponent<SoundOnScene>();
		foreach (string sound in names)
			sounds.sounds.Add(Obj(sound, holder).AddComponent<AudioSource>());
		return sounds;
	}

	// A button: an Image and a Button with a child Text reading its name.
	static GameObject Press(string name, GameObject parent, Action onClick) {
		GameObject button = Obj(name, parent);
		button.AddComponent<Image>();
		button.AddComponent<Button>().onClick.AddListener(onClick);
		Label(Obj("Text", button), name);
		return button;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject created = new GameObject(name);
		if (parent != null)
			created.transform.SetParent(parent.transform);
		created.transform.localPosition = new Vector3(x, y, z);
		return created;
	}

	static Text Label(GameObject holder, string text) {
		Text label = holder.AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Hidden(GameObject hidden) {
		hidden.SetActive(false);
		return hidden;
	}

	static void Swap(GameObject off, GameObject on) {
		off.SetActive(false);
		on.SetActive(true);
	}
}
