/*
 * Drives a built scene by hand. Each input helper sets the engine's Input or Screen state, then
 * steps fixed 0.05 s frames through Engine.Step so scripts react, and most add Settle_Frames more
 * frames before anything is read. Screen_Items collects what is shown into Shown records: text
 * meshes seen by the GUI and AR cameras, line renderers, globe markers projected through the
 * active background quad, and the IMGUI records drawn in the last frame. Find and Describe both
 * read that list. Run parses one text command into these helpers and returns usage or parse errors
 * as strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part of a running player: steps frames at a fixed rate, feeds the input a user
/// gives (mouse, keys, typing, screen turns, the AR camera's tracked pose) and lists what the
/// cameras show. Screen positions are pixels from the top-left corner.
/// </summary>
public class Player_Host
{
	/// <summary>
	/// Wait(1) therefore runs 20 frames; Settle_Frames adds half a second (10 × 0.05 s) after an
	/// input so coroutines and animations it started have moved on before the screen is read.
	/// </summary>
	public const float Frame_Time = 0.05f;
	public const int Settle_Frames = 10;

	public App_Scene Scene;

	public class Shown
	{
		public string Kind, Text;
		public float X, Y, Tap_X, Tap_Y, Depth;
	}

	public Player_Host() : this(App_Scene.Find_Repository()) {}

	public Player_Host(string repository)
	{
		Scene = App_Scene.Build(repository);
		// Engine.Step runs Awake and Start on its first step, so after this one frame the scene's
		// scripts have started and OnGUI has drawn once.
		Frames(1);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Step(Frame_Time);
	}

	public void Wait(float seconds)
	{
		// Rounds to whole frames, with at least one: 0.12 s gives 2.4 and so 2 frames, while 0.01
		// s, zero or a negative time still gives 1 frame.
		Frames(Math.Max(1, (int)Math.Round(seconds / Frame_Time)));
	}

	void Mouse(float x, float y)
	{
		// Unity's mouse position counts up from the bottom, so y 100 on an 800-pixel-high screen
		// becomes 700.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
	}

	/// <summary>Press, hold for the given time, release a frame later, then let the screen settle.</summary>
	public void Press_At(float x, float y, float seconds)
	{
		Mouse(x, y);
		Input.SetMouseButton(0, true);
		Frames(1);
		// With zero seconds the release comes on the very next frame, which is how Tap presses.
		if (seconds > 0) Wait(seconds);
		Input.SetMouseButton(0, false);
		Frames(1 + Settle_Frames);
	}

	public bool Tap(string text)
	{
		return Hold(text, 0);
	}

	public bool Hold(string text, float seconds)
	{
		// Find prefers an IMGUI button over a mesh text with the same wording, and returns null
		// when nothing matches.
		Shown shown = Find(text);
		if (shown == null) return false;
		Press_At(shown.Tap_X, shown.Tap_Y, seconds);
		return true;
	}

	public void Drag(float x, float y, float dx, float dy, int button = 0)
	{
		Mouse(x, y);
		Input.SetMouseButton(button, true);
		Frames(1);
		// Ten equal steps, one frame each: with dx 50 the pointer passes x+5, x+10 up to x+50
		// before the release.
		for (int i = 1; i <= 10; i++)
		{
			Mouse(x + dx * i / 10, y + dy * i / 10);
			Frames(1);
		}
		Input.SetMouseButton(button, false);
		Frames(1 + Settle_Frames);
	}

	public void Type(string text)
	{
		Input.inputString = text;
		Frames(1 + Settle_Frames);
	}

	public void Key(KeyCode key, bool down)
	{
		Input.SetKey(key, down);
		Frames(1 + Settle_Frames);
	}

	public void Orient(bool landscape)
	{
		// Landscape swaps the portrait sizes, so the screen becomes as wide as the portrait
		// height; later pixel positions follow the new sizes.
		Screen.width = landscape ? App_Scene.Portrait_Height : App_Scene.Portrait_Width;
		Screen.height = landscape ? App_Scene.Portrait_Width : App_Scene.Portrait_Height;
		Input.deviceOrientation = landscape ? DeviceOrientation.LandscapeLeft : DeviceOrientation.Portrait;
		Frames(1 + Settle_Frames);
	}

	/// <summary>The pose tracking would give: the camera at a point around the model, facing it.</summary>
	public void AR_Camera_Pose(Vector3 position)
	{
		Transform cam = Scene.AR_Camera.transform;
		cam.position = App_Scene.AR_Origin + position;
		// The camera sits at AR_Origin + position and looks back at AR_Origin. For position
		// (0,2,-2), to_model is (0,-2,2): yaw is atan2(0,2) = 0 and pitch is -atan2(-2, 2.83) =
		// +35.3 degrees, and a positive Euler X tilts the view down toward the model.
		Vector3 to_model = -position;
		float yaw = Mathf.Atan2(to_model.x, to_model.z) * Mathf.Rad2Deg;
		float pitch = -Mathf.Atan2(to_model.y, Mathf.Sqrt(to_model.x * to_model.x + to_model.z * to_model.z)) * Mathf.Rad2Deg;
		cam.rotation = Quaternion.Euler(pitch, yaw, 0);
		Frames(1 + Settle_Frames);
	}

	// ---- what the screen shows -----------------------------------------------------------------

	static string Printed(string text)
	{
		// A two-line label "Sign\nin" prints as "Sign / in", the form Describe shows and Find also
		// accepts.
		return text.Replace("\n", " / ");
	}

	static string Flat(string text)
	{
		// Collapses each run of spaces, tabs and line breaks into one space and drops them at the
		// ends, so " Log\n  in " becomes "Log in".
		return string.Join(" ", text.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries));
	}

	/// <summary>The shown item with that text, also as printed (line breaks as " / "); IMGUI buttons
	/// first, as they are drawn on top, then texts that nothing covers (such as the side menu's tint).</summary>
	public Shown Find(string text)
	{
		string wanted = Flat(text);
		// Matching ignores case and whitespace runs, so "sign in" and "sign / in" both find
		// "Sign\nin". Lines are skipped because their Text holds points. When several items tie,
		// OrderBy is stable, so list order decides after buttons-first and uncovered-first.
		return Screen_Items().Where(s => s.Kind != "line" && (string.Equals(Flat(s.Text), wanted, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(Flat(Printed(s.Text)), wanted, StringComparison.OrdinalIgnoreCase)))
			.OrderBy(s => s.Kind == "gui button" ? 0 : 1).ThenBy(s => Covered(s) ? 1 : 0).FirstOrDefault();
	}

	bool Covered(Shown s)
	{
		RaycastHit hit;
		// Only GUI-camera texts can be covered. The tap point is turned back to a bottom-origin
		// point for the ray, and a text counts as covered when some collider lies more than one
		// unit nearer than the text's viewport depth.
		return s.Kind == "text" && Physics.Raycast(Scene.GUI_Camera.ScreenPointToRay(new Vector3(s.Tap_X, Screen.height - s.Tap_Y, 0)), out hit) && hit.distance < s.Depth - 1;
	}

	public bool Shows(string text)
	{
		return Find(text) != null;
	}

	static bool Visible(Camera cam, GameObject g)
	{
		// Layer 5, for example, needs bit 1 << 5 = 32 set in the camera's culling mask.
		return g.activeInHierarchy && (cam.cullingMask & (1 << g.layer)) != 0;
	}

	Shown On_Screen(Camera cam, Vector3 world, string kind, string text)
	{
		Vector3 v = cam.WorldToViewportPoint(world);
		// Points behind the camera (z ≤ 0) or outside the 0..1 viewport square give null, so
		// off-screen items are left out.
		if (v.z <= 0 || v.x < 0 || v.x > 1 || v.y < 0 || v.y > 1) return null;
		// Viewport y counts up from the bottom, so v (0.25, 0.75) on a 480×800 screen gives x 120,
		// y 200.
		float x = v.x * Screen.width, y = (1 - v.y) * Screen.height;
		return new Shown { Kind = kind, Text = text, X = x, Y = y, Tap_X = x, Tap_Y = y, Depth = v.z };
	}

	/// <summary>Every visible text of the GUI camera (and of the AR camera while it tracks), lines on
	/// visible layers, the globe's markers where they show through their screen quad, and the GUI.</summary>
	public List<Shown> Screen_Items()
	{
		List<Shown> items = new List<Shown>();
		// The AR camera adds its texts as "ar text" only while its object is active. A text seen
		// by both cameras is listed twice.
		foreach (Camera cam in new[] { Scene.GUI_Camera, Scene.AR_Camera })
		{
			if (!cam.gameObject.activeInHierarchy) continue;
			string kind = cam == Scene.GUI_Camera ? "text" : "ar text";
			foreach (GameObject g in Engine.SceneObjects)
			{
				TextMesh mesh = g.GetComponent<TextMesh>();
				if (mesh == null || string.IsNullOrEmpty(mesh.text) || !Visible(cam, g)) continue;
				Shown shown = On_Screen(cam, g.transform.position, kind, mesh.text);
				if (shown == null) continue;
				// Left and upper anchors put the text to the right of (and below) its point.
				if (mesh.anchor == TextAnchor.MiddleLeft || mesh.anchor == TextAnchor.UpperLeft) shown.Tap_X += 6;
				if (mesh.anchor == TextAnchor.UpperLeft) shown.Tap_Y += 6;
				items.Add(shown);
			}
		}
		foreach (GameObject g in Engine.SceneObjects)
		{
			LineRenderer line = g.GetComponent<LineRenderer>();
			// Lines are filtered by the GUI camera's culling mask only.
			if (line == null || line.positionCount == 0 || !Visible(Scene.GUI_Camera, g)) continue;
			// Local points are shown in the parent's space, where a graph's unit square lies.
			Transform t = g.transform;
			// With useWorldSpace off, only this transform's own scale, rotation and position
			// apply. Scale (2,1,1), position (0.5,0,0) and point (0.25,1) give (1,1).
			string points = string.Join(" ", Enumerable.Range(0, line.positionCount).Select(i => line.GetPosition(i))
				.Select(p => Point(line.useWorldSpace ? p : t.localPosition + t.localRotation * Vector3.Scale(t.localScale, p))));
			items.Add(new Shown { Kind = "line", Text = g.name + ": " + points });
		}
		items.AddRange(Markers());
		foreach (GUIRecord record in GUI.Drawn)
		{
			// The tap point is the rect centre, while X and Y keep its top-left corner, which
			// Describe sorts and prints.
			float x = record.Rect.x + record.Rect.width / 2, y = record.Rect.y + record.Rect.height / 2;
			// A record whose Kind is "Button" becomes "gui button", the kind Find puts first.
			items.Add(new Shown { Kind = "gui " + record.Kind.ToLowerInvariant(), Text = record.Text, X = record.Rect.x, Y = record.Rect.y, Tap_X = x, Tap_Y = y });
		}
		return items;
	}

	static string Point(Vector3 p)
	{
		// Prints at most three decimals in the invariant culture, so (0.5, 1.23456) prints as
		// "(0.5,1.235)" on any locale.
		return string.Format(CultureInfo.InvariantCulture, "({0:0.###},{1:0.###})", p.x, p.y);
	}

	/// <summary>Globe markers that the globe camera sees (not hidden by the Earth), mapped through the visible screen quad.</summary>
	IEnumerable<Shown> Markers()
	{
		Camera globe = Scene.Globe_Camera;
		// With no active background quad, or with the globe camera inactive, no markers are
		// listed.
		GameObject screen = Scene.Controller.Interactive_Backgrounds.FirstOrDefault(q => q.activeInHierarchy);
		if (screen == null || !globe.gameObject.activeInHierarchy) yield break;
		foreach (GameObject g in Engine.SceneObjects)
		{
			Collider collider = g.GetComponent<Collider>();
			// Only objects tagged Clicker that have a parent and a collider count; the parent's
			// name becomes the marker's text.
			if (g.tag != "Clicker" || g.transform.parent == null || !Visible(globe, g) || collider == null) continue;
			RaycastHit hit;
			Physics.Raycast(new Ray(globe.transform.position, g.transform.position - globe.transform.position), out hit);
			// A marker is listed only when the ray from the globe camera hits its own collider
			// first. Any nearer collider, such as the Earth, hides it.
			if (hit.collider != collider) continue;
			Vector3 v = globe.WorldToViewportPoint(g.transform.position);
			if (v.z <= 0 || v.x < 0 || v.x > 1 || v.y < 0 || v.y > 1) continue;
			// The viewport point is recentred to -0.5..0.5 on the quad's local plane, so v (0.75,
			// 0.5) lands a quarter of the quad's local unit width right of its centre. The GUI
			// camera then projects that point to screen pixels.
			Vector3 on_quad = screen.transform.TransformPoint(new Vector3(v.x - 0.5f, v.y - 0.5f, 0));
			Shown shown = On_Screen(Scene.GUI_Camera, on_quad, "marker", g.transform.parent.name);
			if (shown != null) yield return shown;
		}
	}

	public List<string> Describe()
	{
		Main_Controller c = Scene.Controller;
		List<string> lines = new List<string>();
		lines.Add(string.Format("== menu {0}, {1} {2}x{3}{4}{5}", c.menu_number, c.LandscapeMode ? "landscape" : "portrait", Screen.width, Screen.height,
			c.Enable_Side_Menu ? ", side menu open" : "", c.DealerLoggedIn != string.Empty ? ", dealer " + c.DealerLoggedIn : ""));
		// Non-GUI items come first, then GUI items, then lines; each group is ordered top to
		// bottom, then left to right.
		foreach (Shown s in Screen_Items().OrderBy(s => s.Kind == "line" ? 1 : 0).ThenBy(s => s.Kind.StartsWith("gui") ? 1 : 0).ThenBy(s => s.Y).ThenBy(s => s.X))
		{
			if (s.Kind == "line") lines.Add("line        " + s.Text);
			else lines.Add(string.Format(CultureInfo.InvariantCulture, "{0,-11} {1,4:0},{2,-4:0} {3}", s.Kind, s.X, s.Y, Printed(s.Text)));
		}
		if (Scene.AR_Camera.gameObject.activeInHierarchy)
		{
			Animation animation = Scene.AR_Animation.GetComponent<Animation>();
			// Prints the model's yaw, then each clip's time against its length and its speed.
			lines.Add(string.Format(CultureInfo.InvariantCulture, "ar model    turned {0:0.#} degrees; {1}", Scene.AR_Animation.transform.localEulerAngles.y,
				string.Join(", ", Scene.AR_Animation.anim.Select(a => string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00}/{2:0.##} s at speed {3:0.#}", a.name, animation[a.name].time, a.length, animation[a.name].speed)))));
		}
		foreach (string url in Application.OpenedURLs) lines.Add("url opened  " + url);
		// Both lists are cleared once printed, so each URL or screenshot is reported only by the
		// Describe that follows the command that caused it.
		Application.OpenedURLs.Clear();
		foreach (string file in Application.CapturedScreenshots) lines.Add("screenshot  " + file);
		Application.CapturedScreenshots.Clear();
		return lines;
	}

	// ---- commands ------------------------------------------------------------------------------

	static float Number(string text)
	{
		return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	static bool Is_Number(string text)
	{
		float unused;
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out unused);
	}

	static string Unescape(string text)
	{
		return text.Replace("\\n", "\n").Replace("\\b", "\b");
	}

	/// <summary>Runs one command line; returns null when done, or what went wrong.</summary>
	public string Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		// rest keeps the inner spacing, so "tap Log  in" gives "Log  in"; Find flattens the double
		// space later.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "tap":
					// Two numeric words mean a pixel point, so "tap 10 20" presses at (10,20);
					// anything else is looked up as shown text.
					if (words.Length == 3 && Is_Number(words[1]) && Is_Number(words[2])) Press_At(Number(words[1]), Number(words[2]), 0);
					else if (!Tap(rest)) return "not shown: " + rest;
					return null;
				case "hold":
					if (words.Length < 3 || !Is_Number(words[words.Length - 1])) return "usage: hold <shown text> <seconds>";
					// The last word is the seconds and everything before the last space is the
					// label: "hold Save file 1.5" holds "Save file" for 1.5 s.
					string target = rest.Substring(0, rest.LastIndexOf(' ')).Trim();
					return Hold(target, Number(words[words.Length - 1])) ? null : "not shown: " + target;
				case "drag":
					if (words.Length != 5 && words.Length != 6) return "usage: drag <x> <y> <dx> <dy> [button]";
					Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]), words.Length == 6 ? int.Parse(words[5]) : 0);
					return null;
				case "type":
					Type(Unescape(rest));
					return null;
				case "key":
					if (words.Length != 3 || (words[2] != "down" && words[2] != "up")) return "usage: key <KeyCode> down|up";
					// Key names ignore case, so "key return down" gives KeyCode.Return. An unknown
					// name throws ArgumentException, which the catch below reports.
					Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true), words[2] == "down");
					return null;
				case "orient":
					if (rest != "landscape" && rest != "portrait") return "usage: orient landscape|portrait";
					Orient(rest == "landscape");
					return null;
				case "wait":
					// A missing number makes float.Parse throw FormatException, reported as a bad
					// command.
					Wait(Number(rest));
					return null;
				case "ar-camera":
					if (words.Length != 4) return "usage: ar-camera <x> <y> <z>";
					AR_Camera_Pose(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
					return null;
				default:
					return "unknown command: " + words[0];
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
		{
			return "bad command: " + line + " (" + e.Message + ")";
		}
	}
}
