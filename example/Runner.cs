// The example's command loop and screen print, around the engine stand-in's frames.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public class Runner
{
	/// <summary>
	/// Set from Engine.quitRequested after each frame, or by the quit command. Once it is true,
	/// Frames runs no more frames and the read loop in Program ends.
	/// </summary>
	public bool quit;
	/// <summary>
	/// Collects the screens of scenes entered during frames. Run and Passed each print it and then
	/// clear it, so each screen appears once.
	/// </summary>
	readonly StringBuilder passed = new StringBuilder();

	/// <summary>Starts the program fresh at a scene given by number or name.</summary>
	public Runner(string scene)
	{
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Build;
		// A numeric argument is passed as a boxed int because Scenes.Build matches with Equals,
		// and the string "3" would not equal the number 3.
		Engine.LoadScene(int.TryParse(scene, out int number) ? number : (object)scene);
		Frames(2);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !quit; i++)
		{
			string scene = Engine.sceneName;
			Engine.Frame();
			quit = Engine.quitRequested;
			// Comparing scene names before and after the frame catches a load, and the new scene's
			// screen is kept before later frames change it.
			if (Engine.sceneName != scene) passed.Append(Screen()).Append('\n');
		}
	}

	/// <summary>Runs one command and returns the screen after it.</summary>
	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait":
				// Seconds become a frame count. For example, "wait 1" with a Time.deltaTime of
				// 0.02 runs 50 frames.
				Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Time.deltaTime));
				break;
			case "click":
				GameObject clicked = GameObject.Find(rest);
				if (clicked == null) return "no object " + rest;
				Engine.Click(clicked);
				Frames(2);
				break;
			case "press":
				int hash = rest.LastIndexOf(" #"), nth = 0;
				// "press OK #2" gives nth 2 and the label "OK", which picks the second matching
				// button. A number past the matches finds none, and with no suffix the last match
				// drawn is used.
				if (hash > 0 && int.TryParse(rest.Substring(hash + 2), out nth)) rest = rest.Substring(0, hash);
				var buttons = GUI.calls.FindAll(c => c.kind == "button" && c.text == rest);
				GUICall button = nth > 0 ? (nth <= buttons.Count ? buttons[nth - 1] : null) : buttons.Count > 0 ? buttons[buttons.Count - 1] : null;
				if (button == null) return "no button " + rest;
				// Clicks the centre of the button's rectangle as recorded in the last frame's GUI
				// calls.
				GUI.Click(new Vector2(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2));
				Frames(2);
				break;
			case "type":
				GUI.Type(rest);
				Frames(2);
				break;
			case "drag":
				string[] names = rest.Split(' ');
				GameObject moved = null, target = null;
				// Names may contain spaces, so every split is tried, shortest first name first. "a
				// b c" tries "a" with "b c", then "a b" with "c", and stops at the first pair
				// where both objects are found.
				for (int i = 1; i < names.Length && target == null; i++)
				{
					moved = GameObject.Find(string.Join(" ", names, 0, i));
					target = moved == null ? null : GameObject.Find(string.Join(" ", names, i, names.Length - i));
				}
				if (target == null) return "no objects " + rest;
				Engine.Drag(moved, target);
				Frames(6);
				break;
			case "move":
				string[] parts = rest.Split(' ');
				int n = parts.Length;
				// The last three words are the coordinates and everything before them is the name,
				// so fewer than four words find no object.
				GameObject mover = n < 4 ? null : GameObject.Find(string.Join(" ", parts, 0, n - 3));
				if (mover == null) return "no object " + rest;
				mover.transform.position = new Vector3(float.Parse(parts[n - 3], CultureInfo.InvariantCulture), float.Parse(parts[n - 2], CultureInfo.InvariantCulture), float.Parse(parts[n - 1], CultureInfo.InvariantCulture));
				Frames(2);
				break;
			case "tap":
				Engine.Tap();
				Frames(2);
				break;
			case "show":
			case "":
				break;
			case "quit":
				quit = true;
				return "bye";
			default:
				return "unknown command " + words[0] + "; commands: wait SECONDS, click NAME, press LABEL [#N], type TEXT, drag NAME TARGET, move NAME X Y Z, tap, show, quit";
		}
		string screen = passed + Screen() + (quit ? "\nquit" : "");
		passed.Clear();
		return screen;
	}

	/// <summary>The screens of the scenes loaded since the last command, each as it was loaded.</summary>
	public string Passed() { string screens = passed.ToString(); passed.Clear(); return screens; }

	/// <summary>The scene, the GUI drawn in the last frame, the texts shown and the active objects.</summary>
	public string Screen()
	{
		var s = new StringBuilder();
		s.Append("scene: ").Append(Engine.sceneName).Append("  time: ").Append(Time.time.ToString("0.00", CultureInfo.InvariantCulture)).Append('\n');
		s.Append("gui:\n");
		foreach (GUICall c in GUI.calls) s.Append("  ").Append(c).Append('\n');
		s.Append("texts:\n");
		var names = new StringBuilder();
		foreach (GameObject g in Engine.objects)
		{
			if (g == null || !g.activeInHierarchy) continue;
			names.Append(names.Length > 0 ? ", " : "").Append(g.name);
			if (g.guiText != null) s.Append("  ").Append(g.name).Append(": ").Append(g.guiText.text).Append('\n');
			if (g.GetComponent<TextMesh>() != null) s.Append("  ").Append(g.name).Append(": ").Append(g.GetComponent<TextMesh>().text).Append('\n');
		}
		s.Append("objects: ").Append(names);
		return s.ToString();
	}
}
