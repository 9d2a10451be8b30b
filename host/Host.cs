// The host: plays Unity's part for the scripts. It builds the scenes of the build list, runs the frames and
// turns typed commands into touches and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs one game session from text: the constructor resets the engine, registers the scenes and
/// loads the first, and each Command line becomes a few input frames or a printout.
/// </summary>
public class Host {

	/// <summary>
	/// The pointer position handed to every frame; it stays after a tap or drag, so later key and
	/// wait frames still report it.
	/// </summary>
	Vector3 pointer;

	public Host(Action<string> output, string voiceFolderName = "Stories") {
		Engine.Reset();
		Engine.Out = output;
		Engine.scenes.Clear();
		Scenes.Register(voiceFolderName);
		// Index 0 is whatever Register added first, here Load; one frame runs at once because
		// Frame ends by loading any level left pending.
		Application.LoadLevel(Engine.scenes[0].Key);
		Engine.Frame();
	}

	public static void Main() {
		// So vectors and the 0.00 fields of Describe print with a dot as decimal separator on any
		// machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		var host = new Host(Console.WriteLine);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			host.Command(line);
	}

	public void Command(string line) {
		// Text after # is dropped and the rest split on spaces with empty words removed, so "tap
		// 400 240  # centre" gives tap, 400, 240.
		var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		string arg = w.Length > 1 ? string.Join(" ", w.Skip(1)) : null;
		switch (w[0]) {
		case "load":
			Application.LoadLevel(arg);
			Step(false, false, false, null);
			break;
		case "tap":
		case "drag":
			// n counts the target words: all of them for tap, all but the last two for drag, which
			// are the move. "drag Levels/1 -200 0" gives n 1, target Levels/1 and a move of (-200,
			// 0).
			int n = w.Length - (w[0] == "drag" ? 3 : 1);
			string target = string.Join(" ", w.Skip(1).Take(n));
			// Exactly two numeric target words are screen coordinates ("drag 100 200 50 0" presses
			// at 100, 200); anything else is looked up by name.
			Vector3? at = n == 2 && IsNum(w[1]) && IsNum(w[2]) ? new Vector3(Num(w[1]), Num(w[2]), 0) : Locate(target);
			if (at == null)
				return;
			pointer = at.Value;
			// A press frame, then held frames, then a release frame. A tap holds one frame; a drag
			// moves a tenth of the way on each of ten frames, so -200 goes in steps of -20.
			Step(true, true, false, null);
			if (w[0] == "tap")
				Step(false, true, false, null);
			else {
				var move = new Vector3(Num(w[n + 1]), Num(w[n + 2]), 0) / 10;
				for (int i = 0; i < 10; i++) {
					pointer += move;
					Step(false, true, false, null);
				}
			}
			Step(false, false, true, null);
			break;
		case "key":
			Step(false, false, false, arg);
			break;
		case "tilt":
			Engine.SetTilt(new Vector3(Num(w[1]), Num(w[2]), 0));
			break;
		case "wait":
			// Seconds become whole 0.02 s frames, rounded: "wait 1" runs 50 frames.
			for (int i = (int)Math.Round(Num(arg) / Engine.frame); i > 0 && !Engine.quit; i--)
				Step(false, false, false, null);
			break;
		case "show":
			var g = Find(arg, false);
			Engine.Out(g == null ? "no object " + arg : Describe(g));
			break;
		case "tree":
			var under = arg == null ? null : Find(arg, false);
			var roots = under != null ? new[] { under } : Engine.all.Where(o => o.transform.parent == null).ToArray();
			foreach (var o in roots.SelectMany(Engine.Subtree).Where(o => o.activeInHierarchy))
				Engine.Out(Describe(o));
			break;
		case "prefs":
			foreach (var p in PlayerPrefs.values)
				Engine.Out(p.Key + " = " + p.Value);
			break;
		default:
			Engine.Out("unknown command " + w[0]);
			break;
		}
	}

	/// <summary>
	/// Flags and key last exactly one frame: the second SetInput clears them and, with the pointer
	/// unchanged, zeroes Input.moved.
	/// </summary>
	void Step(bool down, bool held, bool up, string key) {
		if (Engine.quit)
			return;
		Engine.SetInput(pointer, down, held, up, key);
		Engine.Frame();
		Engine.SetInput(pointer, false, false, false, null);
	}

	static bool IsNum(string s) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The screen point at the centre of the active object NAME (a name or the end of its path).
	Vector3? Locate(string name) {
		var g = Find(name, true);
		if (g == null || Camera.main == null) {
			Engine.Out("no object " + name);
			return null;
		}
		var p = Camera.main.WorldToScreenPoint(g.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	public static GameObject Find(string name) { return Find(name, false); }

	static GameObject Find(string name, bool tappable) {
		// NAME matches a full path or its trailing segments after a '/', so "Fade/no" finds "Main
		// Camera/Fade/no"; active matches sort first.
		var found = Engine.all.Where(o => Path(o) == name || Path(o).EndsWith("/" + name)).OrderBy(o => o.activeInHierarchy ? 0 : 1);
		// For taps, inactive matches drop out and those with an enabled BoxCollider2D come first;
		// OrderBy is stable, so creation order breaks ties. In level 1, "tap 1" matches the root
		// 1, Books/1 and ToolTips/1 and takes Books/1, the only one with a collider.
		if (tappable)
			found = found.Where(o => o.activeInHierarchy).OrderBy(o => o.GetComponent<BoxCollider2D>() != null && o.GetComponent<BoxCollider2D>().enabled ? 0 : 1);
		return found.FirstOrDefault();
	}

	static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

	static string Describe(GameObject g) {
		var t = g.transform;
		string s = string.Format("{0} active={1} tag={2} pos={3} scale={4} rot={5}", Path(g), g.activeSelf, g.tag, t.position, t.localScale, t.eulerAngles);
		var r = g.GetComponent<Renderer>();
		var sr = r as SpriteRenderer;
		if (r != null)
			s += " renderer=" + (r.enabled ? "on" : "off") + (sr != null ? string.Format(" sprite={0} alpha={1:0.00}", sr.sprite == null ? "-" : sr.sprite.name, sr.color.a) : "");
		var ex = g.GetComponent<exSprite>();
		if (ex != null)
			s += string.Format(" alpha={0:0.00}", ex.color.a);
		var test = g.GetComponent<Test>();
		if (test != null)
			s += " scroll=" + test.scrollPosition;
		var c = g.GetComponent<Collider2D>();
		if (c != null)
			s += " collider=" + (c.enabled ? "on" : "off");
		var a = g.GetComponent<AudioSource>();
		if (a != null)
			s += string.Format(" audio={0} {1:0.00}/{2:0.00} {3} volume={4:0.00}", a.clip == null ? "-" : a.clip.name, a.time, a.clip == null ? 0 : a.clip.length, a.isPlaying ? "playing" : "stopped", a.volume);
		var an = g.GetComponent<Animation>();
		if (an != null) {
			// The playing state, else the default clip's state, so a stopped animation still names
			// its clip.
			var st = an.playing ?? (an.clip == null ? null : an[an.clip.name]);
			s += string.Format(" animation={0} time={1:0.00} {2} speed={3:0.00}", st == null ? "-" : st.name, st == null ? 0 : st.time, an.isPlaying ? "playing" : "stopped", st == null ? 0 : st.speed);
		}
		var scripts = g.components.OfType<MonoBehaviour>().Select(m => m.GetType().Name).ToList();
		if (scripts.Count > 0)
			s += " scripts=" + string.Join(",", scripts);
		return s;
	}
}
