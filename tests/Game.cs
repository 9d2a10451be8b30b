// Drives the host in process with the commands a player types, and reads what the scripts left.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game : IDisposable {

	public readonly List<string> lines = new List<string>();
	public string folder { get { return "/sdcard/" + PlayerPrefs.GetString("VoiceFolderName"); } }
	readonly Host host;

	// From the start, with a voice folder of the test's own; home: pick English and go on to Home.
	public Game(bool home = true) {
		string voice = "Tests" + Guid.NewGuid().ToString("N").Substring(0, 8);
		host = new Host(lines.Add, voice);
		if (home)
			Do("wait 2.1", "tap english", "tap logo", "wait 1");
	}

	public Game Do(params string[] commands) {
		foreach (var c in commands)
			host.Command(c);
		return this;
	}

	public GameObject this[string name] { get { return Host.Find(name); } }
	public string Scene { get { return Application.loadedLevelName; } }
	public string Sprite(string name) { return this[name].GetComponent<SpriteRenderer>().sprite.name; }
	public bool Shown(string name) { return this[name].GetComponent<Renderer>().enabled; }
	public AudioSource Audio(string name) { return this[name].GetComponent<AudioSource>(); }
	public Vector3 Position(string name) { return this[name].transform.position; }

	public void Dispose() {
		if (PlayerPrefs.GetString("VoiceFolderName") != "" && Directory.Exists(folder))
			Directory.Delete(folder, true);
	}
}
