// The host: does the engine's part for one level. It builds the level's scene from the scripts in
// src/, wired as the engine's inspector would wire them, runs frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Level {
	// One level's numbers, used by both gamecontroler and timer.
	const int targetscore = 10;
	const float time = 90;
	const string help = "commands: wait S, key Escape, click NAME, score N, hit NAME";
	static bool loaded;

	public static void Main()
	{
		Console.WriteLine(Load(1));
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	// Every build index gets this same level, named after its index.
	static string Build(int index)
	{
		var start = new GameObject("StartScreen").AddComponent<GameStartScreen>();
		start.despa = new GameObject("Description");
		start.despa.AddComponent<descripotion>();
		start.player = new GameObject("Player");
		// gamecontroler sits on the gameplay UI, so it starts only once enter() shows it.
		start.gmeplayui = new GameObject("GameplayUi");
		var game = start.gmeplayui.AddComponent<gamecontroler>();
		game.player = start.player;
		game.targetscore = targetscore;
		game.MainUi = new GameObject("MainUi", start.gmeplayui);
		game.HudUi = new GameObject("HudUi", start.gmeplayui);
		game.ui2freak = new GameObject("TouchControls", start.gmeplayui);
		game.gamepause = new GameObject("PausePanel", start.gmeplayui);
		game.gameover = new GameObject("GameOverPanel", start.gmeplayui);
		game.gameclear = new GameObject("ClearPanel", start.gmeplayui);
		var clock = game.HudUi.AddComponent<timer>();
		clock.timelabel = new GameObject("TimerLabel", game.HudUi);
		clock.timerLabel = clock.timelabel.AddComponent<Text>();
		clock.time = time;
		clock.targetscore = targetscore;
		game.HudUi.AddComponent<score>().txt = new GameObject("ScoreLabel", game.HudUi).AddComponent<Text>();
		new GameObject("Enemy1").AddComponent<mydamage>();
		new GameObject("Enemy2").AddComponent<mydamage>();
		return "level" + index;
	}

	public static string Load(int index)
	{
		Engine.scenes = Build;
		Application.LoadLevel(index);
		return Do("wait 0.1");
	}

	static void Frame(string click = null) => loaded = Engine.Frame(0.1f, click);

	// Runs one typed command and gives the screen line after it.
	public static string Do(string line)
	{
		var words = line.Trim().Split(' ', 2);
		var name = words.Length > 1 ? words[1] : "";
		try {
			switch (words[0]) {
			case "wait":
				for (var n = Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 10); n > 0; n--)
					Frame();
				break;
			case "key":
				Input.down.Add(Enum.Parse<KeyCode>(name));
				Frame();
				break;
			case "click":
				// As the event system does, during the next frame after its Starts.
				Frame(name);
				break;
			case "score":
				score.myscore += int.Parse(name);
				Frame();
				break;
			case "hit":
				// Only the shown player's weapon hits.
				if (Shown().Contains("Player"))
					Engine.objects.Find(o => o.name == name)?.SendMessage("ApplyDamage");
				Frame();
				break;
			default:
				return help;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException) {
			return help;
		}
		// A newly loaded scene is shown after its first frame.
		if (loaded)
			Frame();
		return Application.loadedLevelName + ": " + string.Join(" ", Shown()) + " | " + string.Join(" | ", Labels())
			+ " | time " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + " | sound " + (AudioListener.pause ? "paused" : "on")
			+ " | cleared " + PlayerPrefs.GetInt(Application.loadedLevelName);
	}

	public static IEnumerable<string> Shown() => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name);

	// The texts of the shown labels.
	public static IEnumerable<string> Labels() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.scripts.OfType<Text>()).Select(label => label.text);
}
