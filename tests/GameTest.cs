using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from nothing: no objects, no saved prefs, the game's statics at their defaults.
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Restart();
		File.Delete(PlayerPrefs.file);
	}

	// As a new run of the game: only the saved prefs remain.
	protected static void Restart()
	{
		Engine.Clear();
		foreach (FieldInfo f in typeof(StaticVariables).GetFields())
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		LoadingGame.levelname = null;
	}

	public void Dispose()
	{
		Engine.Clear();
		File.Delete(PlayerPrefs.file);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	// The given level of Theme1 (Theme2 for mission 2), started as the menu starts it.
	protected static void Play(int level, int mission = 1)
	{
		StaticVariables.ThemeName = "Theme" + mission;
		StaticVariables._levelNumber = StaticVariables._levelNumber1 = level;
		Host.Start("Theme" + mission + "Level1");
		Run("click PLAYMISSION");
	}

	// Aims with a drag (none for straight ahead, at the target's head), zooms in and shoots.
	protected static void Shoot(string aim = null)
	{
		if (aim != null) Run("drag " + aim, "wait 3");
		Run("drag 921 96 921 400", "wait 2", "click SHOOT");
	}

	protected const string AtBody = "500 400 500 389", AtWall = "500 400 560 400", AtGirl = "500 400 533 389";

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static bool Printed(string line) { return Engine.printed.Contains(line); }
	protected static int Count(string line) { return Engine.printed.Count(l => l == line); }
}
