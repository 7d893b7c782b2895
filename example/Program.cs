// The console host: plays the scenes from typed commands, one a line, and prints a status line
// after each run. It starts in scene 0, the level select.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Setup();
Engine.Load(0);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames;
	try
	{
		frames = words.Length == 0 ? -1 : Command(words);
	}
	catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
	{
		Console.WriteLine("bad command: " + line);
		continue;
	}
	if (frames < 0) continue;
	for (int i = 0; i < frames; i++)
		Engine.Frame();
	Console.WriteLine(Status());
}

// Sets the input for the next frame; returns how many frames to run, or -1.
static int Command (string[] w)
{
	switch (w[0])
	{
		case "key": Input.Keys.Add(Enum.Parse<KeyCode>(w[1])); return -1;
		case "axis": Input.Axes[string.Join(" ", w[1..^1])] = Number(w[^1]); return -1;
		case "hold": Input.Buttons.Add(w[1]); return -1;
		case "release": Input.Buttons.Remove(w[1]); return -1;
		case "touch": Input.Touches.Add(new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = Enum.Parse<TouchPhase>(w[3]), fingerId = w.Length > 4 ? int.Parse(w[4]) : 0 }); return -1;
		case "click": GUI.Click = new Vector2(Number(w[1]), Number(w[2])); return -1;
		case "run": return int.Parse(w[1]);
		case "load":
			int scene = int.Parse(w[1]);
			if (scene < 0 || scene >= Scenes.Names.Length) throw new FormatException();
			Engine.Load(scene);
			return -1;
		default: Console.WriteLine("unknown command: " + string.Join(" ", w)); return -1;
	}
}

static float Number (string text)
{
	return float.Parse(text, CultureInfo.InvariantCulture);
}

// What the screen would show: the scene, what the GUI drew, and in a level the player, the HUD and the targets.
static string Status ()
{
	string s = Application.loadedLevelName + " | drawn: " + string.Join(", ", GUI.Drawn);
	if (Application.loadedLevel < 2) return s;
	Transform player = Scenes.Player.transform;
	double heading = (Math.Atan2(player.forward.x, player.forward.z) * 180 / Math.PI + 360) % 360;
	GameObject weapon = Scenes.Player.GetComponent<PlayerController>().MainWeaponGO;
	s += FormattableString.Invariant($" | player at {player.position} heading {heading:F0} with {(weapon ? weapon.name : "none")} |");
	foreach (string text in new[] { "CAmmo", "CHealth", "Score", "best" })
		s += " " + Scenes.Hud.transform.FindChild(text).guiText.text;
	s += " | gamestate " + Scenes.Menu.gamestate + " timeScale " + Time.timeScale;
	foreach (string tag in new[] { "Enemy1", "Enemy2", "DestroyableObject" })
	{
		GameObject target = GameObject.FindGameObjectWithTag(tag);
		s += " | " + tag + " " + (target ? target.GetComponent<Health>().CurrentHealth.ToString("F1", CultureInfo.InvariantCulture) : "gone");
	}
	return s;
}
