// The scenes of the build list, built in code as Unity's scene files would hold them: the objects that the
// scripts look up, tap or move, with their inspector settings, and blank placeholders for art and sound.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every scene of the build list in code: Register queues one builder per scene name in
/// Engine.scenes, and each builder combines the helpers below into objects, buttons, scripts and
/// silent clips. Most builders start with Rig, which sets the cam that the camera-parented helpers
/// need.
/// </summary>
static class Scenes {

	/// <summary>
	/// Order of the language buttons in Splash and LanguagePopup: index 0 sits at x -3, 1 at 0 and
	/// 2 at 3.
	/// </summary>
	static readonly string[] languages = { "persian", "english", "arabic" };
	static string voiceFolder;
	/// <summary>
	/// Set by Rig for the scene being built; UI, Popup, LanguagePopup and VoicePopup parent to cam,
	/// and SoundManage to animUp, so they must run after Rig in the same builder.
	/// </summary>
	static Transform cam, animUp;

	public static void Register(string voiceFolderName) {
		voiceFolder = voiceFolderName;
		// Registration order fixes each scene's index: Load is 0, the one Host loads first, and
		// levels "1" to "3" get indexes 1 to 3.
		Add("Load", Load);
		for (int k = 1; k <= 3; k++) {
			// A copy per pass: the lambdas would otherwise share the one loop variable and all
			// build level 4, its value after the loop.
			int level = k;
			Add(k.ToString(), () => Level(level));
		}
		Add("InTheNameOfAllah", Splash);
		Add("Home", Home);
		Add("About", About);
		Add("LevelMenu", LevelMenu);
		Add("Setting", Setting);
		Add("SoundManage", SoundManage);
		Add("Test", Test);
	}

	static void Add(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

	/// <summary>
	/// Position is local to parent, or world for a root; the tag is set only when one is given.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x, float y, float z = 0, string tag = null) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		if (tag != null)
			g.tag = tag;
		return g;
	}

	static GameObject Sprite(string name, Transform parent, float x, float y, float z = 0) {
		var g = Obj(name, parent, x, y, z);
		// Each sprite gets a blank placeholder art named after its object.
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		return g;
	}

	/// <summary>
	/// The tag is always set, "button" by default; the collider is a square of side size in local
	/// units.
	/// </summary>
	static GameObject Button(string name, Transform parent, float x, float y, float z = 0, string tag = "button", float size = 1) {
		var g = Sprite(name, parent, x, y, z);
		g.tag = tag;
		g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return g;
	}

	// A button of the camera rig, in front of the scene and behind the fade.
	static GameObject UI(string name, float x, float y) { return Button(name, cam, x, y, 8.5f); }

	/// <summary>
	/// A fresh blank sprite on each call, with only its name set.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	/// <summary>
	/// Names start at name0: Arts("sound", 4) gives sound0 to sound3.
	/// </summary>
	static Sprite[] Arts(string name, int count) {
		var list = new Sprite[count];
		for (int i = 0; i < count; i++)
			list[i] = Art(name + i);
		return list;
	}

	/// <summary>
	/// Silent mono clip at 100 samples per second, so 0.2 s is 20 samples and its length is 0.2 s;
	/// anything finer than a hundredth is cut off.
	/// </summary>
	static AudioClip Silence(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 100), 1, 100, false, false); }

	/// <summary>
	/// All clips share one length; the first one added becomes the default clip.
	/// </summary>
	static Animation Anim(GameObject g, float length, params string[] clips) {
		var a = g.AddComponent<Animation>();
		foreach (var c in clips)
			a.AddClip(new AnimationClip { name = c, length = length }, c);
		return a;
	}

	/// <summary>
	/// The event sits at the clip's end, so it fires on the frame the clip finishes; the clip must
	/// already have been added by Anim.
	/// </summary>
	static void Event(Animation a, string clip, string function) {
		a[clip].clip.AddEvent(new AnimationEvent { time = a[clip].length, functionName = function });
	}

	// A script as the inspector holds it: "" for an unset string and an empty array for an unset array.
	static T Script<T>(GameObject g) where T : MonoBehaviour, new() {
		var c = g.AddComponent<T>();
		// Only public instance fields are filled, and only those still null, so values the script
		// sets itself stay.
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(string) && f.GetValue(c) == null)
				f.SetValue(c, "");
			else if (f.FieldType.IsArray && f.GetValue(c) == null)
				f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
		return c;
	}

	/// <summary>
	/// Buttons are 2.5 apart and centred on x 0: two give -1.25 and 1.25, four give -3.75 to 3.75.
	/// The popup starts inactive and hangs under cam, so Rig must come first.
	/// </summary>
	static GameObject Popup(string name, params string[] buttons) {
		var p = Obj(name, cam, 0, 0, 5.5f);
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], p.transform, 2.5f * i - 1.25f * (buttons.Length - 1), -1);
		p.SetActive(false);
		return p;
	}

	// The camera rig of every scene but Load and Test: Click, the fade, the button blocker, the curtain.
	static Click Rig(string backButton) {
		// Camera children take its z -10 plus their own: popups at 5.5 end at -4.5, the blocker
		// -3.5, the fade -3, UI buttons -1.5 and the curtain -1. Physics2D.Raycast picks the
		// lowest z, so an enabled blocker or fade catches taps meant for the buttons behind it.
		var g = Obj("Main Camera", null, 0, 0, -10, "MainCamera");
		cam = g.transform;
		g.AddComponent<Camera>();
		var click = Script<Click>(g);
		Script<MouseScroll>(g);
		g.AddComponent<AudioSource>().clip = Silence("click", 0.2f);
		click.backButton = backButton;
		var clouds = Sprite("Clouds", null, 0, 3.5f, 1);
		Script<Clouds>(clouds);
		// Clouds is built in the scene and then made a prefab, out of the scene and held only as
		// click.CloudsMenu.
		click.CloudsMenu = Engine.Prefab(clouds);
		var fade = Obj("Fade", cam, 0, 0, 7);
		var black = fade.AddComponent<SpriteRenderer>();
		black.sprite = Art("black");
		black.color = new Color(0, 0, 0, 0);
		var cover = fade.AddComponent<BoxCollider2D>();
		// 17 × 10 covers the whole view: height 2 × 5 = 10, width 10 × 800 / 480 ≈ 16.7. Fade and
		// blocker colliders start disabled, and the fade fully transparent.
		cover.size = new Vector2(17, 10);
		cover.enabled = false;
		Script<Fade>(fade);
		Button("no", fade.transform, 7.5f, 4.3f, -0.6f);
		var blocker = Obj("DisableButtons", cam, 0, 0, 6.5f).AddComponent<BoxCollider2D>();
		blocker.size = new Vector2(17, 10);
		blocker.enabled = false;
		var curtain = Obj("Curtain", cam, 0, 0, 9);
		// At the end of CurtainClose, Exit is sent to the curtain's scripts, here Quit.
		Event(Anim(curtain, 1, "CurtainClose"), "CurtainClose", "Exit");
		Script<Quit>(curtain);
		Anim(Obj("AnimationDown", null, 0, 0), 0.5f, "Down");
		// Kept for SoundManage, which builds its story board under it.
		animUp = Obj("AnimationUp", null, 0, 0).transform;
		Anim(animUp.gameObject, 0.5f, "Up");
		return click;
	}

	/// <summary>
	/// Load has no camera rig: a loader, a music object whose player starts the menu clip at once,
	/// and the Frame sprite with DontDestroy.
	/// </summary>
	static void Load() {
		Script<LoadInTheNameOfAllah>(Obj("Loader", null, 0, 0));
		var music = Obj("Music", null, 0, 0);
		var m = Script<Music>(music);
		m.MenuMusic = Silence("MenuMusic", 600);
		m.SceneMusic = Silence("SceneMusic", 600);
		m.maxSoundMenuMusic = 0.8f;
		m.maxSoundSceneMusic = 0.6f;
		var player = music.AddComponent<AudioSource>();
		player.clip = m.MenuMusic;
		player.Play();
		Script<DontDestroy>(Sprite("Frame", null, 0, 0, -9));
	}

	static void Splash() {
		// An empty backButton, and nextLogo names the scene that follows the splash.
		Rig("").nextLogo = "Home";
		var logo = Button("logo", null, 0, 1, 0, "logo", 3);
		Script<Logo>(logo).levelName = "Home";
		// Next is sent when the three-second logo clip ends.
		Event(Anim(logo, 3, "LogoClip"), "LogoClip", "Next");
		var panel = Obj("SelectLanguage", cam, 0, -3, 5.5f);
		Script<SelectLanguage>(panel).logo = logo.transform;
		var title = Sprite("title", null, 0, 4);
		var l = Script<Languages>(title);
		l.persian = Art("title_persian");
		l.english = Art("title_english");
		l.arabic = Art("title_arabic");
		var texts = Obj("texts", null, 0, -1.2f);
		Script<Languages_GetChild>(texts);
		for (int i = 0; i < 3; i++) {
			// Language buttons at x -3, 0 and 3 under the panel; the matching text sprites all sit
			// at the texts object.
			Button(languages[i], panel.transform, 3 * i - 3, 0);
			Sprite(languages[i], texts.transform, 0, 0);
		}
	}

	static void Home() {
		var click = Rig("");
		click.voiceFolderName = voiceFolder;
		click.web = "https://example.org/web";
		click.facebook = "https://example.org/facebook";
		click.twitter = "https://example.org/twitter";
		click.ratePage = "https://example.org/rate";
		var exit = Obj("Exit", null, 0, 0, -4.5f);
		Button("exit", exit.transform, -1.5f, 0);
		Button("no", exit.transform, 1.5f, 0);
		// The exit dialog with its exit and no buttons becomes a prefab held by click.quit, not a
		// scene object.
		click.quit = Engine.Prefab(exit);
		var social = Popup("Social", "web", "facebook", "twitter", "rate");
		// stars hangs under the Social popup's rate button, found by name on the popup.
		Sprite("stars", social.transform.Find("rate"), 0, 0.5f);
		click.popUp = new[] { social };
		string[] buttons = { "levelMenu", "about", "sounds", "setting", "social", "biography" };
		// Six buttons 2.4 apart from x -6: -6, -3.6, -1.2, 1.2, 3.6 and 6; the lines below find
		// them under cam by name.
		for (int i = 0; i < buttons.Length; i++)
			UI(buttons[i], 2.4f * i - 6, 1);
		var levelMenu = cam.Find("levelMenu").gameObject;
		Anim(levelMenu, 0.5f, "levelMenuIn");
		Script<ButtonAnimation>(levelMenu);
		Script<ButtonOnEndLevel>(cam.Find("setting").gameObject);
		var biography = cam.Find("biography").gameObject;
		Anim(biography, 0.5f, "BiographyOn", "BiographyOff");
		Script<Biography>(biography);
		Script<Rot>(Sprite("Sun", null, -6, 3.5f)).speed = 10;
	}

	static void About() {
		Rig("home");
		var about = Obj("About", null, 0, 2.5f);
		Script<About>(about);
		Sprite("button", about.transform, 0, 0, -0.1f);
		for (int i = 1; i <= 3; i++) {
			// Tabs at x -4, 0 and 4, tagged aboutButton; each text child is offset by 8 - 4i, so
			// every text lands at x 0, 4 below: tab 1 at -4 plus text 4 gives 0.
			var tab = Button(i.ToString(), about.transform, 4 * i - 8, 0, 0, "aboutButton");
			var text = Obj("text", tab.transform, 8 - 4 * i, -4);
			Sprite("lines" + i, text.transform, 0, 0);
		}
		Script<HomeButton>(UI("home", -7, 4));
	}

	static void LevelMenu() {
		Rig("home");
		var halo = Sprite("halo", null, 0, 0);
		var levels = Obj("Levels", null, 0, 0);
		Script<LevelMenu>(levels).halo = halo.transform;
		for (int i = 1; i <= 3; i++) {
			// Level buttons at x -4, 0 and 4, side 2, tagged level, each with four state sprites.
			var level = Button(i.ToString(), levels.transform, 4 * i - 8, 0, 0, "level", 2);
			foreach (var part in new[] { "NumberOff", "NumberOn", "off", "on" })
				Sprite(part, level.transform, 0, 0);
		}
		var scroll = Button("Scroll", null, 0, -3, 0, "scroll", 1);
		// The square box Button made is replaced by a flat 5 × 0.6 bar.
		scroll.GetComponent<BoxCollider2D>().size = new Vector2(5, 0.6f);
		// The thumb starts at the bar's left end, -2, which is also the clamp's xMin.
		var thumb = Sprite("thumb", scroll.transform, -2, 0);
		var clamp = Script<ClampPosition>(scroll);
		clamp.target = thumb.transform;
		clamp.xMin = -2;
		clamp.xMax = 2;
		// ObjectScroll on Levels gets the same thumb with its own range of -1 to 1.
		var os = Script<ObjectScroll>(levels);
		os.thumb = thumb.transform;
		os.shotToView = 1;
		os.xMin = -1;
		os.xMax = 1;
		// Clear is handed the scroll bar itself, not the thumb, as its thumb.
		Script<Clear>(UI("clear", 6, -4)).thumb = scroll.transform;
		UI("continue", 6, -2.5f);
		Script<HomeButton>(UI("home", -7, 4));
	}

	// The language button and its popup (child 0), as in the levels and Setting.
	static void LanguagePopup(float x, float y) {
		var button = UI("changeLanguage", x, y);
		// The popup's local (-x, -y) cancels its button's offset, putting it at the camera's
		// centre; z -3 on the button's 8.5 gives 5.5, the depth of the other popups.
		var popup = Obj("languages", button.transform, -x, -y, -3);
		Script<ChangeLanguage>(popup);
		// Three language buttons at x -3, 0 and 3, each with a check sprite 0.5 above.
		for (int i = 0; i < 3; i++)
			Sprite("check", Button(languages[i], popup.transform, 3 * i - 3, 0).transform, 0, 0.5f);
		Button("disablePopUp", popup.transform, 0, -2);
		popup.SetActive(false);
	}

	static void Level(int k) {
		// backButton is levelMenu; the only popup is AllBooks with an ok button.
		var click = Rig("levelMenu");
		click.popUp = new[] { Popup("AllBooks", "ok") };
		// The background hangs under the camera at z 9.5, world -0.5, and carries the story art, a
		// 20-second narration clip and Story.
		var bg = Obj("StoryBackGround", cam, 0, 0, 9.5f);
		bg.AddComponent<SpriteRenderer>().sprite = Art("Story" + k);
		bg.AddComponent<AudioSource>().clip = Silence("Narration" + k, 20);
		var story = Script<Story>(bg);
		story.enableButton = Art("storyButtonOn");
		story.speed = 0.1f;
		story.delay = 1;
		var boarder = Button("Boarder", bg.transform, 5, 1.5f, -1, "storyText", 4.5f);
		var clamp = Script<ClampPosition>(boarder);
		clamp.returnPos = true;
		clamp.yMax = 3;
		var text = Obj("text", Obj("story", boarder.transform, 0, 0).transform, 0, 0);
		// ClampPosition sits on Boarder but targets the story object inside it, the text's parent,
		// with yMax 3 and returnPos set.
		clamp.target = text.transform.parent;
		// Three exSprite rows per language at y 0, -1 and -2, named Persian0 to Arabic2.
		foreach (var language in new[] { "Persian", "English", "Arabic" }) {
			var lines = Obj(language, text.transform, 0, 0);
			for (int i = 0; i < 3; i++)
				Script<exSprite>(Obj(language + i, lines.transform, 0, -i));
		}
		var down = Obj("Down", Obj("Buttons", bg.transform, 0, 0).transform, 0, 0);
		Button("storyButton", down.transform, 6, -3.5f, -1);
		Script<ChangeSound>(Button("changeSound", down.transform, 7.5f, -3.5f, -1)).soundMode = Arts("sound", 4);
		Obj("AnimationDown", bg.transform, 0, 0);
		var dots = Obj("Dots", bg.transform, 0, -4.3f, -1);
		var d = Script<Dots>(dots);
		// The four dot templates are built as roots and made prefabs at once, so only Dots holds
		// them.
		d.dotOff = Engine.Prefab(Sprite("dotOff", null, 0, 0));
		d.dotOn = Engine.Prefab(Sprite("dotOn", null, 0, 0));
		d.dotHalf = Engine.Prefab(Sprite("dotHalf", null, 0, 0));
		d.dotHighLight = Engine.Prefab(Sprite("dotHighLight", null, 0, 0));
		var next = Button("nextLevel", dots.transform, 0, 0);
		Anim(next, 1, "NextGlow");
		// The glow starts hidden.
		Sprite("glow", next.transform, 0, 0).GetComponent<Renderer>().enabled = false;
		Button("prevLevel", dots.transform, 0, 0);
		var pause = UI("pause", 0, 0);
		var p = Script<Pause>(pause);
		p.play = Art("play");
		// The pause face is the button's own art; play is the other face.
		p.pause = pause.GetComponent<SpriteRenderer>().sprite;
		Sprite("symbol", pause.transform, 0, 0).GetComponent<Renderer>().enabled = false;
		var limit = Script<ScreenLimitation>(pause);
		limit.left = true;
		limit.posZ = -3.2f;
		var hide = UI("hideMenu", -5.5f, 4.3f);
		Anim(hide, 0.5f, "HideMenuEnable", "HideMenuDisable");
		Script<HideMenu>(hide);
		var guide = UI("guide", -3.5f, 4.3f);
		Event(Anim(guide, 2, "GuideClip"), "GuideClip", "OnStop");
		Script<GuideAnimation>(guide);
		LanguagePopup(-1.5f, 4.3f);
		// Danestani sits in DanestaniAnimation at (-6, -4.2) under the camera; its book buttons,
		// tagged book, are at x -1.2, 0 and 1.2 with a tooltip 2 above each.
		var danestani = Obj("Danestani", Obj("DanestaniAnimation", cam, -6, -4.2f, 8.5f).transform, 0, 0);
		Script<Danestani>(danestani);
		var books = Obj("Books", danestani.transform, 0, 0);
		var tips = Obj("ToolTips", danestani.transform, 0, 2);
		for (int i = 1; i <= 3; i++) {
			Button(i.ToString(), books.transform, 1.2f * i - 2.4f, 0, 0, "book");
			Sprite(i.ToString(), tips.transform, 1.2f * i - 2.4f, 0);
		}
		// The book holder is a root named after the level number, so in level 1 the name "1" also
		// matches it.
		var holder = Obj(k.ToString(), null, -3, -2);
		Script<SetBook>(holder);
		var book = Button("Book" + k, holder.transform, 0, 0, 0, "hidden");
		Script<BookAnimation>(book).hider = Sprite("hider", holder.transform, 0, 0, -0.1f).transform;
		var ball = Button("ball", null, 0, 0, 0, "moving");
		var move = Script<LetToMove>(ball);
		// The ball's range is -1.5 to 1.5 on both axes.
		move.minX = move.minY = -1.5f;
		move.maxX = move.maxY = 1.5f;
		var walker = Sprite("character", null, -4, 2.5f);
		Obj("choob", Obj("sprite", Obj("Object", walker.transform, 0, 0).transform, 0, 0).transform, 0, 0);
		var sc = Script<SpriteComponent>(walker);
		sc.enable = true;
		// The walker's arrays are parallel, one entry per target: two targets at y 2.5, each with
		// a 1 s delay, a 4 s move and a rot flag (false, then true); the loop bounds are the
		// strings "0" and "1".
		sc.target = new[] { new Vector2(-2, 2.5f), new Vector2(-6, 2.5f) };
		sc.moveDelay = new[] { 1f, 1f };
		sc.moveSec = new[] { 4f, 4f };
		sc.rot = new[] { false, true };
		sc.minIndexLoop = "0";
		sc.maxIndexLoop = "1";
		var bird = Obj("bird", null, 3, -3);
		var song = bird.AddComponent<AudioSource>();
		// A 600-second silent clip started at once; BirdSound gets maxSound 0.5.
		song.clip = Silence("birdSong", 600);
		song.Play();
		Script<BirdSound>(bird).maxSound = 0.5f;
		Script<FixWithCamera>(Sprite("frameBorder", null, 0, 0, 1));
		Script<EnableScrollObjects>(Sprite("scrollObject", null, -4, -1, 0.5f));
		var flower = Sprite("flower", null, 4, -3.5f, 0.5f);
		Anim(flower, 2, "FlowerClip");
		Script<AnimationDelay>(flower).delay = 1;
	}

	// The voice popup: SelectSound with Index/0..3 (tag indexTag) and CheckMark/0..3.
	static SelectSound VoicePopup(string indexTag) {
		var popup = Obj("Voices", cam, 0, 0, 5.5f);
		var index = Obj("Index", popup.transform, 0, 0);
		var marks = Obj("CheckMark", popup.transform, 0, 0);
		for (int i = 0; i < 4; i++) {
			Button(i.ToString(), index.transform, 2 * i - 3, 0, 0, indexTag);
			// Index buttons at x -3, -1, 1 and 3, each with a check-mark sprite one unit above
			// carrying a Check clip.
			Anim(Sprite(i.ToString(), marks.transform, 2 * i - 3, 1), 0.5f, "Check");
		}
		return Script<SelectSound>(popup);
	}

	static void Setting() {
		var click = Rig("home");
		// Here the voice popup starts hidden and is one of Click's two popups; SoundManage leaves
		// its own active and sets popUp on it instead.
		var voices = VoicePopup("selectSound1").gameObject;
		voices.SetActive(false);
		click.popUp = new[] { voices, Popup("DeleteAll", "deleteAll", "no") };
		string[] sliders = { "StoryVolume", "MusicVolume", "SfxVolume" };
		for (int i = 0; i < 3; i++) {
			// Bars at x -3, y 3.5, 2 and 0.5; each knob is a 0.6 button tagged scroll inside its
			// bar, clamped to -2.5..2.5. targetVolume gets the slider name, e.g. StoryVolume, and
			// targetVolume1 that name plus "1".
			var knob = Button(sliders[i], Sprite(sliders[i] + "Bar", null, -3, 3.5f - 1.5f * i).transform, 0, 0, -0.1f, "scroll", 0.6f);
			Sprite("knob", knob.transform, 0, 0);
			var clamp = Script<ClampPosition>(knob);
			clamp.xMin = -2.5f;
			clamp.xMax = 2.5f;
			var volume = Script<SoundVolume>(knob);
			volume.targetVolume = sliders[i];
			volume.targetVolume1 = sliders[i] + "1";
		}
		UI("selectSound", 5, 3.5f);
		UI("delete", 5, 2);
		UI("confirmSetting", 5, 0.5f);
		LanguagePopup(5, -1);
		var rate = Obj("Rate", null, -3, -2.5f);
		var r = Script<Rate>(rate);
		r.text = Sprite("RateText", null, -3, -4).transform;
		r.textSprites = Arts("rateText", 3);
		// Five stars tagged rate at x -2.4, -1.2, 0, 1.2 and 2.4, each with a Star clip.
		for (int i = 1; i <= 5; i++)
			Anim(Button(i.ToString(), rate.transform, 1.2f * i - 3.6f, 0, 0, "rate"), 0.5f, "Star");
	}

	static void SoundManage() {
		var click = Rig("home");
		// The story board hangs under animUp, the rig's AnimationUp root, so Rig must run first.
		var boarder = Obj("Boarder", Obj("StoryBackGround", animUp, 0, 0).transform, 0, 0);
		var select = Script<SelectLevel>(boarder);
		select.halo = Sprite("halo", null, 0, 0).transform;
		var levels = Obj("Levels", boarder.transform, 0, 0);
		var stories = Obj("Stories", boarder.transform, 0, 0);
		for (int i = 1; i <= 3; i++) {
			// Level buttons at x -5.5, -3 and -0.5 on y 3, tagged chooseLevel, each with off, on
			// and RecIcon sprites; their story sprites go under Stories at x 4.
			var level = Button(i.ToString(), levels.transform, 2.5f * i - 8, 3, 0, "chooseLevel", 2);
			foreach (var part in new[] { "off", "on", "RecIcon" })
				Sprite(part, level.transform, 0, 0);
			Sprite(i.ToString(), stories.transform, 4, 0);
		}
		var create = Obj("createSound", cam, 0, -2.5f, 8.5f);
		select.createSound = create.transform;
		Script<audioRec>(create);
		var timer = Script<Timer>(create);
		timer.numbers = Arts("number", 10);
		timer.storySpeed = 0.2f;
		create.AddComponent<AudioSource>();
		// Four digit sprites at x -1.5, -0.5, 0.5 and 1.5.
		string[] digits = { "dahganMin", "yekanMin", "dahganSec", "yekanSec" };
		for (int i = 0; i < 4; i++)
			Sprite(digits[i], create.transform, i - 1.5f, 1.2f);
		string[] buttons = { "startRec", "pauseRec", "resumeRec", "stopRec", "playRec", "pausePlay", "resumePlay", "stopPlay" };
		// Eight recording and playback buttons 1.5 apart, from x -5.25 to 5.25.
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], create.transform, 1.5f * i - 5.25f, -1);
		var voices = VoicePopup("selectSound");
		voices.popUp = true;
		voices.noDefault = true;
		voices.printSprite = UI("selectSound", 6, 3).transform;
		voices.RecIcon = boarder.transform;
		UI("delete", 6, 1.5f);
		// Three popups: the voices, a delete confirmation and an overwrite confirmation.
		click.popUp = new[] { voices.gameObject, Popup("DeleteOne", "confirmDelete", "no"), Popup("OverWrite", "confirmStartRec1", "no") };
	}

	/// <summary>
	/// No rig or Click: just a camera with Cam and Test, and a World object with CameraRotation.
	/// </summary>
	static void Test() {
		var camera = Obj("Main Camera", null, 0, 0, -10, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var look = Script<Cam>(camera);
		look.speed = 10;
		look.limit = new Vector2(30, 60);
		var test = Script<Test>(camera);
		test.x = 250;
		test.y = 20;
		var world = Script<CameraRotation>(Obj("World", null, 0, 0));
		world.speed = 1;
		world.limit = new Vector2(30, 45);
	}
}
