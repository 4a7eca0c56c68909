/*
 * The host's part: starts the game on a 1024 x 768 screen and turns typed commands into frames
 * of input, 1/30 s each.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// One frame of input lasts 1/30 s. Each tap, drag step, key and wait frame steps the engine by
	/// this much.
	/// </summary>
	const float frame = 1 / 30f;

	public static void Start(string scene)
	{
		// GUITexture.GetScreenRect and the camera's ray maths read these sizes, so they are set
		// before any scene is built.
		Screen.width = 1024;
		Screen.height = 768;
		// Scenes must be registered first: LoadLevel only queues the name, and the frame step
		// looks it up in Engine.scenes when it loads.
		Scenes.Register();
		Application.LoadLevel(scene);
		// A zero-length frame runs the queued load without moving time. The scene's Start methods
		// run on the next frame.
		Engine.Step(0);
	}

	public static void Run(string line)
	{
		Engine.Print("> " + line);
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Words after the command become numbers, and a word that does not parse counts as 0. Each
		// command reads as many numbers as it uses.
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, out float n) ? n : 0).ToArray();
		switch (words.FirstOrDefault())
		{
			case "wait":
				// Seconds become whole frames, rounded: wait 0.5 gives 15 frames with no input.
				for (int i = 0; i < Math.Round(numbers[0] / frame); i++) Frame(null);
				break;
			case "click":
				// Drops "click " and keeps the rest whole, so names with spaces such as "SATRT
				// MISSION 1" work.
				Click(line.Trim().Substring(6).Trim());
				break;
			case "tap":
				Tap(new Vector3(numbers[0], numbers[1], 0));
				break;
			case "drag":
				Drag(new Vector3(numbers[0], numbers[1], 0), new Vector3(numbers[2], numbers[3], 0));
				break;
			case "key":
				Frame((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "tilt":
				// No frame is stepped. The tilt stays set until the next tilt command, since
				// Input.Feed leaves acceleration alone.
				Input.acceleration = new Vector3(numbers[0], numbers[1], 0);
				break;
			case "answer":
				// Raises the dialog's handlers at once, outside any frame.
				NativeAlertListener.Answer(words[1]);
				break;
			case "screen":
				ShowScreen();
				break;
			case null:
				break;
			default:
				Engine.Print("unknown command: " + line);
				break;
		}
	}

	// A tap on the centre of the active texture so named.
	static void Click(string name)
	{
		GameObject button = GameObject.Find(name);
		GUITexture texture = button == null ? null : button.guiTexture;
		if (texture == null || !texture.enabled)
		{
			Engine.Print("no " + name + " on screen");
			return;
		}
		// The rect comes from the texture's pixel inset and its object's position: a button in the
		// first grid place, inset (14, 23, 100, 50) at position 0, is tapped at (64, 48).
		Rect r = texture.GetScreenRect();
		Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
	}

	static void Tap(Vector3 p)
	{
		// Two frames: the press, which ButtonClick sees as GetMouseButtonDown, then the release at
		// the same point.
		Touch(TouchPhase.Began, p, Vector3.zero);
		Touch(TouchPhase.Ended, p, Vector3.zero);
	}

	static void Drag(Vector3 from, Vector3 to)
	{
		Touch(TouchPhase.Began, from, Vector3.zero);
		// Seven frames in all. From (0, 0) to (100, 50) the moves go to (20, 10), (40, 20) and on
		// to (100, 50), each with a delta of (20, 10).
		for (int i = 1; i <= 5; i++)
			Touch(TouchPhase.Moved, Vector3.Lerp(from, to, i / 5f), (to - from) / 5);
		Touch(TouchPhase.Ended, to, Vector3.zero);
	}

	static void Touch(TouchPhase phase, Vector3 position, Vector3 moved)
	{
		// The single touch drives the mouse for this frame. The step ends by clearing input, so
		// nothing stays pressed.
		Input.Feed(null, new Touch { phase = phase, position = position, deltaPosition = moved });
		Engine.Step(frame);
	}

	static void Frame(KeyCode? key)
	{
		Input.Feed(key);
		Engine.Step(frame);
	}

	// The level's name, each active camera, then each text, texture and model on screen.
	static void ShowScreen()
	{
		Engine.Print("screen: " + Application.loadedLevelName);
		foreach (Camera eye in Camera.allCameras)
		{
			Color c = eye.backgroundColor;
			Engine.Print("  camera " + eye.name + " at " + eye.transform.position + " turned " + eye.transform.eulerAngles
				+ ", field of view " + eye.fieldOfView.ToString("0.0") + ", background " + new Vector3(c.r, c.g, c.b));
		}
		// Only active objects are listed. A texture named as its object shows as the bracketed
		// name alone, and a model shows its turn about y.
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			GUIText text = o.GetComponent<GUIText>();
			if (text != null && text.enabled)
				Engine.Print("  " + o.name + ": " + (text.text ?? "").Replace("\n", " / "));
			GUITexture texture = o.GetComponent<GUITexture>();
			if (texture != null && texture.enabled)
				Engine.Print("  [" + o.name + "]" + (texture.texture == null || texture.texture.name == o.name ? "" : " " + texture.texture.name));
			Renderer model = o.GetComponent<Renderer>();
			if (model != null && model.enabled)
				Engine.Print("  " + o.name + " at " + o.transform.position + " facing " + o.transform.eulerAngles.y.ToString("0"));
		}
	}
}
