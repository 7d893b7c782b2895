using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the host's scenes as the program does: input for the next frame, then frames.
/// </summary>
static class Play
{
	// Loads a scene on fresh preferences and no held input; a level runs its first frame.
	public static void Load (int scene, int soundCheck = 0)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Sound_Check", soundCheck);
		Time.timeScale = 1;
		Time.time = 0;
		Input.Axes.Clear();
		Input.Buttons.Clear();
		Scenes.Setup();
		Engine.Load(scene);
		if (scene >= 2) Frames(1);
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public static void Key (KeyCode key)
	{
		Input.Keys.Add(key);
		Frames(1);
	}

	public static void Touch (float x, float y, TouchPhase phase)
	{
		Input.Touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		Frames(1);
	}

	public static void Click (float x, float y)
	{
		GUI.Click = new Vector2(x, y);
		Frames(1);
	}

	// One J shot, then frames until the shot delay has passed.
	public static void Shoot (int shots = 1)
	{
		for (int i = 0; i < shots; i++)
		{
			Key(KeyCode.J);
			Frames(6);
		}
	}

	public static PlayerController Controller { get { return Scenes.Player.GetComponent<PlayerController>(); } }
	public static Weapon Gun { get { return Controller.MainWeaponGO.GetComponent<Weapon>(); } }
	public static ImpactManager Impacts { get { return Controller.MainWeaponGO.GetComponent<ImpactManager>(); } }
	public static Health Health (string tag) { return GameObject.FindGameObjectWithTag(tag).GetComponent<Health>(); }
	public static void Face (float heading) { Scenes.Player.transform.rotation = Quaternion.Euler(0, heading, 0); }

	public static string Printed (System.Action action)
	{
		TextWriter console = System.Console.Out;
		StringWriter printed = new StringWriter();
		System.Console.SetOut(printed);
		action();
		System.Console.SetOut(console);
		return printed.ToString();
	}
}
