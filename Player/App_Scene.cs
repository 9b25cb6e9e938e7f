/*
 * Builds the app's whole scene graph in code, then fills the unset public fields of its scripts
 * the way Unity's serializer would. Build sets the global platform, paths, screen size,
 * orientation and layer names, then Make_All calls the section builders in a fixed order. Each
 * builder makes GameObjects through Node, wires their components into the one Main_Controller, and
 * keeps the main ones in public fields for callers. The Layer field is shared state: Node stamps
 * it on each object, so the graph, globe and AR builders switch it and set it back to the GUI
 * layer. Every object made is recorded in Made, which Serialize_Defaults walks last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The app's one scene, built in code as the Unity player would load it from the scene file: every
/// object, inspector value and join that the scripts' fields ask for. The GUI is laid out in screen
/// pixels (adjust_object_scale_to_screen_size makes one unit one pixel), portrait 540 x 960.
/// </summary>
public class App_Scene
{
	/// <summary>
	/// Graph objects go on layer 9 or 10, the globe and AR worlds on layer 0, and everything else
	/// on layer 8. Build gives these numbers the names the scripts look up.
	/// </summary>
	public const int GUI_Layer = 8, Graph_Layer = 9, Landscape_Graph_Layer = 10;
	/// <summary>
	/// The GUI camera's orthographic size is derived from the height (960 / 2 = 480), so the
	/// portrait view spans y -480 to 480 and x -270 to 270.
	/// </summary>
	public const int Portrait_Width = 540, Portrait_Height = 960;
	/// <summary>
	/// Both worlds sit 5000 units from the GUI, whose camera sees at most x -720 to 480 (side menu
	/// open, landscape width). Neither world can show through the GUI camera; each has its own
	/// camera.
	/// </summary>
	public static readonly Vector3 Globe_Centre = new Vector3(5000, 0, 0);
	public static readonly Vector3 AR_Origin = new Vector3(-5000, 0, 0);

	/// <summary>
	/// Both lists are handed out as clones: the models to the controller and the numbers to the
	/// graph selector. Edits to those copies leave these static arrays as they are.
	/// </summary>
	public static readonly string[] Engine_Models = { "R6-800", "V8-1000", "V8-1200", "V12-1400", "V12-1550", "V12-1650", "V12-1800" };
	public static readonly string[] Engine_Numbers = {
		"EN 6.8-401", "EN 6.8-402", "EN 6.8-403", "EN 8.10-411", "EN 8.10-412", "EN 8.12-421", "EN 8.12-422", "EN 8.12-423",
		"EN 12.14-431", "EN 12.14-432", "EN 12.15-441", "EN 12.15-442", "EN 12.15-443", "EN 12.15-444",
		"EN 12.16-451", "EN 12.16-452", "EN 12.18-461", "EN 12.18-462", "EN 12.18-463" };

	/// <summary>
	/// Set by Build before Make_All runs, because Make_Message_Log builds the screenshot folder
	/// from it.
	/// </summary>
	public string Repository;
	public Main_Controller Controller;
	public Camera GUI_Camera, Globe_Camera, AR_Camera;
	public GraphAccessDB Graphs;
	public Engine_Graph_Selector_GUI Graph_Selector;
	public EarthAccessDB Earth;
	public Orbit_Camera_Controller Orbit;
	public Camera_Zoom Zoom;
	public Scale_Object_vs_Cam_Zoom Marker_Scaler;
	public On_Screen_Message_Display Message_Log;
	public Polly_Screen_Shot Screenshot;
	public adjust_object_scale_to_screen_size Screen_Fit;
	/// <summary>
	/// Holds only the two top-bar layouts. The header, body, footer and AR menu layouts are made by
	/// Layout too, but are not kept here.
	/// </summary>
	public GUI_Layout_Controller[] Layouts;
	public Animation_Controller AR_Animation;
	public Toggle_Object_Groups_Per_Sequence AR_Labels;
	public WordWrap Word_Wrap;
	public GoToStore Store;
	public RaycastDetectHitObject Picker;

	/// <summary>
	/// Each GameObject made by Node, plus the prefab templates added by hand. Serialize_Defaults
	/// visits only these.
	/// </summary>
	readonly List<GameObject> Made = new List<GameObject>();
	/// <summary>
	/// Button falls back to Controller_Object when given no target, and Layout gives every layout
	/// GUI_Background. Both must exist before any button or layout is made, which Make_All's order
	/// ensures.
	/// </summary>
	GameObject Controller_Object, GUI_Background;
	/// <summary>
	/// Read by Node and Grid_Template. Any builder that changes it must restore GUI_Layer, or every
	/// later GUI object lands on the wrong layer.
	/// </summary>
	int Layer = GUI_Layer;

	/// <summary>Sets the platform, screen, paths, layers and tags the scripts name, then builds the scene.</summary>
	public static App_Scene Build(string repository)
	{
		// The global state is set before the scene is made, so each component is created with this
		// platform, paths, screen size and layer names already in place.
		Engine.Reset();
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.dataPath = Path.Combine(repository, "Assets");
		// Persistent data goes under the system temp folder rather than the repository.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "engine-guide");
		Screen.width = Portrait_Width;
		Screen.height = Portrait_Height;
		Input.deviceOrientation = DeviceOrientation.Portrait;
		LayerMask.SetLayerName(GUI_Layer, "GUI");
		LayerMask.SetLayerName(Graph_Layer, "Graph");
		LayerMask.SetLayerName(Landscape_Graph_Layer, "Landscape Graph");
		// Repository is set in the initializer, before Make_All reads it.
		App_Scene scene = new App_Scene { Repository = repository };
		scene.Make_All();
		return scene;
	}

	/// <summary>The folder holding App.sln, found upwards from the program's own folder.</summary>
	public static string Find_Repository()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !File.Exists(Path.Combine(dir, "App.sln"))) dir = Path.GetDirectoryName(dir);
		return dir ?? Directory.GetCurrentDirectory();
	}

	// ---- small builders ------------------------------------------------------------------------

	GameObject Node(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.layer = Layer;
		// The false argument keeps local values, so the next line positions the object relative to
		// its parent. A null parent makes it a root object.
		g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y, z);
		// Recording every object here is what lets Serialize_Defaults reach each component later.
		Made.Add(g);
		return g;
	}

	GameObject Quad(string name, Transform parent, float x, float y, float w, float h, float z)
	{
		GameObject g = Node(name, parent, x, y, z);
		// With one unit per pixel, the scale is the quad's size in pixels. For example, 500 × 56
		// covers 500 × 56 pixels, and a collider added later scales with it.
		g.transform.localScale = new Vector3(w, h, 1);
		g.AddComponent<MeshRenderer>();
		return g;
	}

	GameObject Text(string name, Transform parent, float x, float y, string text, TextAnchor anchor = TextAnchor.MiddleCenter)
	{
		// Text is placed at z -1, one unit nearer the GUI camera (which sits at z -100) than its
		// parent's plane, so it draws over the quad it labels.
		GameObject g = Node(name, parent, x, y, -1);
		TextMesh mesh = g.AddComponent<TextMesh>();
		mesh.text = text;
		mesh.anchor = anchor;
		return g;
	}

	/// <summary>A quad that takes taps: a box collider tagged Clicker and its touch command, which
	/// calls the function, if one is given, on a release over the quad.</summary>
	Touch_Up_Down_Send_Command Button(GameObject g, GameObject send_to, string function = null)
	{
		g.AddComponent<BoxCollider>();
		g.tag = "Clicker";
		Touch_Up_Down_Send_Command touch = g.AddComponent<Touch_Up_Down_Send_Command>();
		// A null send_to targets Controller_Object. That is why Make_All creates the controller
		// before anything else.
		touch.SendTo = new[] { send_to ?? Controller_Object };
		// Without a function, only the collider, tag and target are set. The command comes from
		// elsewhere: UpdateMenu, Begin_End, or the globe control loop.
		if (function != null)
		{
			touch.Enable_Touch_Same = true;
			touch.Touch_Same_FunctionName = function;
		}
		return touch;
	}

	/// <summary>A labelled button that calls a function on release; the label sits on the quad.</summary>
	Touch_Up_Down_Send_Command Labelled_Button(string label, Transform parent, float x, float y, float w, float h, GameObject send_to, string function)
	{
		GameObject quad = Quad(label + " Button", parent, x, y, w, h, 0);
		Text(label + " Label", quad.transform, 0, 0, label);
		return Button(quad, send_to, function);
	}

	Touch_Up_Down_Send_Command Send_Integer(Touch_Up_Down_Send_Command touch, int value)
	{
		// Only the integer is attached here. The touch-same command still needs Enable_Touch_Same;
		// Labelled_Button sets it when given a function, and the fuel rows and globe controls set
		// it themselves.
		touch.Send_Touch_Same_Integer = true;
		touch.Touch_Same_Integer = value;
		return touch;
	}

	Touch_Up_Down_Send_Command Send_String(Touch_Up_Down_Send_Command touch, string value)
	{
		touch.Send_Touch_Same_String = true;
		touch.Touch_Same_StringMessage = value;
		return touch;
	}

	/// <summary>Press and release commands, as the zoom, rotate and footer buttons use them.</summary>
	void Begin_End(Touch_Up_Down_Send_Command touch, string begin, string end)
	{
		// Both the press and the release command are enabled. The release on the footer and globe
		// buttons pairs with the press, for example ZoomIn with StopZoom.
		touch.Enable_Touch_Begin = true;
		touch.Touch_Start_FunctionName = begin;
		touch.Enable_Touch_End = true;
		touch.Touch_End_FunctionName = end;
	}

	GUI_Layout_Controller Layout(GameObject g, Alignment_Side from, Anchor_Type anchor, float h_offset, float v_offset, GameObject nearby = null)
	{
		GUI_Layout_Controller layout = g.AddComponent<GUI_Layout_Controller>();
		// Every layout measures against GUI_Background, so Layout may only be called after
		// Make_Cameras.
		layout.Original_Screen_Background = GUI_Background;
		layout.Alignment_From = from;
		layout.Anchoring_Point = anchor;
		layout.Horizontal_Offset = h_offset;
		layout.Vertical_Offset = v_offset;
		layout.Vertical_Boundary = Boundary_Edge.screen;
		// When a nearby object is given, the horizontal offset is measured from that object
		// instead of the screen edge. The top-bar title is placed this way, to the right of the
		// menu button.
		layout.Horizontal_Boundary = nearby == null ? Boundary_Edge.screen : Boundary_Edge.nearby_object;
		layout.Horizontal_Nearby_Object = nearby;
		return layout;
	}

	static Texture[] Blank(string slot, int count)
	{
		Texture[] textures = new Texture[count];
		// For example, Blank("Engine_Pics", 7) gives seven 64 × 64 textures named Engine_Pics[0]
		// to Engine_Pics[6].
		for (int i = 0; i < count; i++) textures[i] = new Texture2D(64, 64) { name = slot + "[" + i + "]" };
		return textures;
	}

	/// <summary>count objects made by make(i), for the many GameObject[] slots.</summary>
	static GameObject[] Slots(int count, Func<int, GameObject> make)
	{
		GameObject[] slots = new GameObject[count];
		// make runs for indices 0 to count-1 in order, so slot i is also the i-th object created.
		for (int i = 0; i < count; i++) slots[i] = make(i);
		return slots;
	}

	// ---- the scene -----------------------------------------------------------------------------

	void Make_All()
	{
		// The controller is made first, so its Update runs before the raycaster's, and the
		// raycaster's before the drag detector's: a release that ends a drag still sees the drag.
		Controller_Object = Node("Main_Controller", null, 0, 0);
		// The controller's object carries the DBController tag.
		Controller_Object.tag = "DBController";
		Controller = Controller_Object.AddComponent<Main_Controller>();
		GameObject raycaster = Node("Raycaster", null, 0, 0);
		GameObject drag = Node("Drag_Detector", null, 0, 0);
		Drag_Cursor_Detector detector = drag.AddComponent<Drag_Cursor_Detector>();
		// The drag detector gets a dead zone of 12 units on each axis.
		detector.DeadZone = new Vector2(12, 12);
		detector.MainControl = Controller;
		// The detector and the controller hold references to each other.
		Controller.Drag_Detector = detector;

		// Order matters here. Cameras come first, so Picker and GUI_Background exist for the GUI
		// builders and for the globe's second camera. The message log comes next, because the
		// graph, globe and AR builders hand it out.
		Make_Cameras(raycaster);
		Make_Message_Log();
		Make_Top_Bar();
		Make_Header();
		Make_Body();
		Make_Footer();
		Make_Side_Menu();
		Make_Landscape_Buttons();
		Make_Graphs();
		Make_Globe();
		Make_AR();
		Make_Inspector_Values();
		// This must stay last, so every component added above is visited once its inspector values
		// are set.
		Serialize_Defaults();
	}

	void Make_Cameras(GameObject raycaster)
	{
		// The rig sits at z -100 and carries the GUI camera. Toggle_Lerp_Transform slides it
		// between the three target points.
		GameObject rig = Node("GUI_Cam", null, 0, 0, -100);
		Toggle_Lerp_Transform lerp = rig.AddComponent<Toggle_Lerp_Transform>();
		lerp.Lerp_Position = true;
		lerp.Lerp_Speed = 0.5f;
		// Worked x values: closed 0 shows -270 to 270. Portrait open -450 shows -720 to -180,
		// bringing the side panel (-720 to -480) on screen. Landscape open -240 on a 960-wide view
		// shows -720 to 240.
		lerp.Target_Points = new[] {
			Node("Side_Menu_Closed", null, 0, 0, -100).transform,
			Node("Side_Menu_Open_Portrait", null, -450, 0, -100).transform,
			Node("Side_Menu_Open_Landscape", null, -240, 0, -100).transform };
		Controller.GUI_Cam = lerp;
		GUI_Camera = Node("GUICam", rig.transform, 0, 0).AddComponent<Camera>();
		GUI_Camera.orthographic = true;
		// 960 / 2 gives 480, so the view is 960 units tall: one unit per portrait pixel.
		GUI_Camera.orthographicSize = Portrait_Height / 2;
		GUI_Camera.farClipPlane = 1000;
		Controller.GUICam = GUI_Camera;

		Picker = raycaster.AddComponent<RaycastDetectHitObject>();
		// Taps are raycast through the GUI camera. The globe camera is added as the second camera
		// in Make_Globe.
		Picker.MainCamera = GUI_Camera;

		// The background lies at z 50, behind every other GUI object, and its scale matches the
		// portrait screen.
		GUI_Background = Quad("GUI_Background", null, 0, 0, Portrait_Width, Portrait_Height, 50);
		Screen_Fit = GUI_Background.AddComponent<adjust_object_scale_to_screen_size>();
		Screen_Fit.GUI_Cam = new[] { GUI_Camera };
	}

	void Make_Message_Log()
	{
		GameObject log = Node("Message_Log", null, 0, 0);
		Message_Log = log.AddComponent<On_Screen_Message_Display>();
		// The message window rect is written as screen fractions: x 0.02 to 0.98 and y 0.70 to
		// 0.91.
		Message_Log.message_window = new Rect(0.02f, 0.70f, 0.96f, 0.21f);
		Message_Log.auto_delete_message_after_timeout = true;
		// Messages are deleted after 8 seconds.
		Message_Log.message_timeout_period = 8;
		Controller.Messenger = Message_Log;

		Screenshot = Controller_Object.AddComponent<Polly_Screen_Shot>();
		// The trailing slash is added here, and the file name comes from Save_Naming.
		Screenshot.Save_Directory = Path.Combine(Repository, "Screenshots") + "/";
		Screenshot.Save_Naming = "engine_guide";
		Screenshot.Trigger_Keys = new[] { KeyCode.LeftControl, KeyCode.P };
		// The message log is the one GUI object handed to the screenshot as toggled.
		Screenshot.Toggle_GUI_Objects = new[] { log };
	}

	void Make_Top_Bar()
	{
		// The strip is centred at y 455 with height 50, so it spans 430 to 480, the top of the
		// 960-high view.
		GameObject strip = Quad("Top_Bar_Strip", null, 0, 455, Portrait_Width, 50, 20);
		GameObject menu = Node("Side_Menu_Button", null, -225, 455);
		// The menu button is a Node, not a Quad, so this scale of 90 × 40 also sizes its collider.
		menu.transform.localScale = new Vector3(90, 40, 1);
		menu.AddComponent<TextMesh>().text = "Menu";
		Button(menu, null, "Toggle_Side_Menu");
		GameObject title = Node("Top_Bar_Title", null, -59, 455);
		title.transform.localScale = new Vector3(220, 40, 1);
		title.AddComponent<TextMesh>().text = "Marine Engine Guide";
		// The menu is pinned to the upper-left corner. The title anchors its left edge 0.02 from
		// the menu button through the nearby-object boundary.
		Layouts = new[] {
			Layout(menu, Alignment_Side.upper_left, Anchor_Type.upper_left, 0, 0.005f),
			Layout(title, Alignment_Side.upper_right, Anchor_Type.upper_left, 0.02f, 0.005f, menu) };
		Controller.Top_Bar = new[] { strip, menu, title };

		Controller.SplashScreenPageObjects = new[] {
			Text("Splash_Title", null, 0, 60, "Marine Engine Guide"),
			Text("Splash_Subtitle", null, 0, 0, "Engines, dealers and fuel at hand") };
		// The placeholders lie at z 45 and 44, just in front of the background at z 50.
		Controller.Background_placeholder = new[] {
			Quad("Background_Placeholder_0", null, 0, 0, 960, 960, 45),
			Quad("Background_Placeholder_1", null, 240, 0, 480, 540, 44) };
	}

	void Make_Header()
	{
		// The header node sits near the top-left corner. Its children are offset by about 270, so
		// the 540-wide panel is centred at world x 0.5.
		GameObject header = Node("Header", null, -269.5f, 429.6f);
		Layout(header, Alignment_Side.upper_left, Anchor_Type.upper_left, 0, 0.052f);
		Transform h = header.transform;
		// The title code below depends on these index positions: 1 is Top, 2 is Main and 6 is
		// Lower.
		GameObject[] with = {
			Quad("Header_Panel", h, 270, -40, 540, 80, 20), Node("Header_Top", h, 0, 0), Node("Header_Main", h, 0, 0),
			Quad("Header_Line", h, 270, -79, 540, 2, 10), Quad("Header_Logo", h, 500, -40, 60, 60, 10),
			Back_Button("Header_Back", h, 60, -20), Node("Header_Lower", h, 0, 0) };
		GameObject[] without = { Back_Button("Header_Plain_Back", h, 60, -20), Node("Header_Plain_Top", h, 0, 0), Node("Header_Plain_Main", h, 0, 0) };
		// The landscape copies have no parent, so the header's layout does not move them.
		GameObject[] landscape = { Back_Button("Header_Landscape_Back", null, -400, 215), Node("Header_Landscape_Top", null, 0, 0), Node("Header_Landscape_Main", null, 0, 0) };
		Controller.Header_With_Background = with;
		Controller.Header_Without_Background = without;
		Controller.Header_Without_Background_LANDSCAPE = landscape;
		// Each title array follows the same order: with background, without background, landscape.
		Controller.Header_Top_Title = new[] {
			Text("Header_Top_Title", with[1].transform, 150, -20, "", TextAnchor.MiddleLeft),
			Text("Header_Plain_Top_Title", without[1].transform, 150, -20, "", TextAnchor.MiddleLeft),
			Text("Header_Landscape_Top_Title", landscape[1].transform, -300, 215, "", TextAnchor.MiddleLeft) };
		Controller.Header_Main_Title = new[] {
			Text("Header_Main_Title", with[2].transform, 20, -55, "", TextAnchor.MiddleLeft),
			Text("Header_Plain_Main_Title", without[2].transform, 20, -55, "", TextAnchor.MiddleLeft),
			Text("Header_Landscape_Main_Title", landscape[2].transform, -460, 180, "", TextAnchor.MiddleLeft) };
		Controller.Lower_Main_Title = new[] { Text("Lower_Main_Title", with[6].transform, 20, -560, "", TextAnchor.MiddleLeft) };
	}

	/// <summary>The header's back button: UpdateMenu sets its text and its command.</summary>
	GameObject Back_Button(string name, Transform parent, float x, float y)
	{
		GameObject back = Node(name, parent, x, y);
		back.AddComponent<TextMesh>();
		Button(back, null);
		// The back button is a Node with scale 1, so its collider is sized directly to 110 × 30.
		back.GetComponent<BoxCollider>().size = new Vector3(110, 30, 1);
		return back;
	}

	void Make_Body()
	{
		GameObject body = Node("Body", null, 0, 349.9f);
		// The body is anchored by its upper centre at 0.5, the middle of the screen width.
		Layout(body, Alignment_Side.upper_left, Anchor_Type.upper_center, 0.5f, 0.135f);
		string[] names = { "Buttons", "Text_Fields", "Fuel_Calculator", "Dealer_Login", "Pictures", "AR_Page" };
		// For example, i = 2 gives Scroll_Fuel_Calculator, i = 6 gives Scroll_Slot_6 and i = 14
		// gives Scroll_Reference.
		GameObject[] scrolling = Slots(15, i => Node("Scroll_" + (i < names.Length ? names[i] : i == 14 ? "Reference" : "Slot_" + i), body.transform, 0, 0));
		Controller.ScrollingObjects = scrolling;

		Transform rows = scrolling[0].transform;
		// Rows are 62 units apart: k = 1 gives -35, k = 2 gives -97 and k = 15 gives -903, while
		// slot 0 sits above at 27.
		Func<int, float> row_y = k => -35 - 62 * (k - 1);
		// Entry k of all seven row arrays shares the same y, making one row. The backing buttons
		// get no command here.
		Controller.Buttons_Backing = Slots(16, k => { GameObject b = Quad("Button_" + k, rows, 0, row_y(k), 500, 56, 5); Button(b, null); return b; });
		Controller.Buttons_Square_Icon = Slots(16, k => Quad("Square_Icon_" + k, rows, -215, row_y(k), 46, 46, 3));
		Controller.Buttons_Square_Icon_Text = Slots(16, k => Text("Square_Icon_Text_" + k, rows, -180, row_y(k), "", TextAnchor.MiddleLeft));
		Controller.Buttons_Rect_Icon = Slots(16, k => Quad("Rect_Icon_" + k, rows, -200, row_y(k), 80, 46, 3));
		Controller.Buttons_Rect_Icon_Text = Slots(16, k => Text("Rect_Icon_Text_" + k, rows, -150, row_y(k), "", TextAnchor.MiddleLeft));
		Controller.Buttons_No_Icon_Text = Slots(16, k => Text("No_Icon_Text_" + k, rows, -230, row_y(k), "", TextAnchor.MiddleLeft));
		Controller.Buttons_Red_Arrow = Slots(16, k => Quad("Red_Arrow_" + k, rows, 225, row_y(k), 20, 20, 3));

		Transform fields = scrolling[1].transform;
		Controller.TextFields = new[] {
			Text("Text_Field_0", fields, -250, -20, "", TextAnchor.UpperLeft), Text("Text_Field_1", fields, -250, -520, "", TextAnchor.UpperLeft),
			Text("Text_Field_2", fields, -250, -490, "", TextAnchor.UpperLeft), Text("Text_Field_3", fields, -250, -520, "", TextAnchor.UpperLeft) };
		Controller.TextFields_LANDSCAPE = new[] {
			Text("Text_Field_Landscape_0", null, -30, 180, "", TextAnchor.UpperLeft), Text("Text_Field_Landscape_1", null, -30, 150, "", TextAnchor.UpperLeft) };

		Transform pictures = scrolling[4].transform;
		Controller.Background_Pic_Holder = new[] {
			Quad("Picture_0", pictures, 0, -90, 500, 150, 30), Quad("Picture_1", pictures, 0, -90, 500, 150, 30), Quad("Picture_2", pictures, 0, -60, 500, 110, 30) };

		// These indices match the names above: 2 is the fuel calculator, 3 the dealer login and 5
		// the AR page.
		Make_Fuel_Calculator(scrolling[2].transform);
		Make_Dealer_Login(scrolling[3].transform);
		Make_AR_Page(scrolling[5].transform);
	}

	/// <summary>The four input rows of the fuel calculator (portrait and landscape copies).</summary>
	void Make_Fuel_Calculator(Transform portrait_parent)
	{
		GameObject portrait = Node("Fuel_Calc_Menu", portrait_parent, 0, 0);
		GameObject landscape = Node("Fuel_Calc_Menu_Landscape", null, 0, 0);
		Controller.Fuel_Calc_Menu = new[] { portrait };
		Controller.Fuel_Calc_Menu_Landscape = new[] { landscape };
		string[] captions = { "Boat", "Engine", "RPM", "Speed" };
		// menus[0] is never used, because the loop skips the boat row. Engine, RPM and Speed open
		// menus 16, 17 and 18.
		int[] menus = { 14, 16, 17, 18 };
		GameObject[,] row = new GameObject[4, 2], text = new GameObject[4, 2], available = new GameObject[4, 2];
		for (int side = 0; side < 2; side++)
		{
			Transform parent = side == 0 ? portrait.transform : landscape.transform;
			// The portrait copy is centred at x 0 and 500 wide. The landscape copy is centred at
			// -170 and 560 wide.
			float x = side == 0 ? 0 : -170, width = side == 0 ? 500 : 560;
			for (int i = 0; i < 4; i++)
			{
				// Rows are 68 apart: portrait y values are -40, -108, -176 and -244; landscape
				// values run from 160 to -44.
				float y = side == 0 ? -40 - 68 * i : 160 - 68 * i;
				string suffix = (side == 0 ? "" : "_Landscape") + "_" + captions[i];
				row[i, side] = Quad("Fuel_Calc_Row" + suffix, parent, x, y, width, 64, 5);
				// The boat row's command is set by UpdateMenu (14 or 15 by dealer); the others are
				// left to the scene.
				Touch_Up_Down_Send_Command touch = Button(row[i, side], null);
				if (i > 0)
				{
					Send_Integer(touch, menus[i]).Enable_Touch_Same = true;
					touch.Touch_Same_FunctionName = "ChangeMenu";
				}
				// Text starts 100 units in from the row's left edge: portrait 0 - 250 + 100 =
				// -150, landscape -170 - 280 + 100 = -350. Caption, selection and availability sit
				// at y+16, y-2 and y-20.
				Text("Fuel_Calc_Caption" + suffix, parent, x - width / 2 + 100, y + 16, captions[i], TextAnchor.MiddleLeft);
				text[i, side] = Text("Fuel_Calc_Selection" + suffix, parent, x - width / 2 + 100, y - 2, "", TextAnchor.MiddleLeft);
				available[i, side] = Text("Fuel_Calc_Available" + suffix, parent, x - width / 2 + 100, y - 20, "", TextAnchor.MiddleLeft);
			}
		}
		// pair gives row i as [portrait, landscape], the order every Fuel_Calc holder below uses.
		Func<GameObject[,], int, GameObject[]> pair = (a, i) => new[] { a[i, 0], a[i, 1] };
		Controller.Fuel_Calc_Boat_Range_Selection_Image_Holder = pair(row, 0);
		Controller.Fuel_Calc_Boat_Range_Selection_Text_Holder = pair(text, 0);
		Controller.Fuel_Calc_Boat_Range_Available_Selection_Text_Holder = pair(available, 0);
		Controller.Fuel_Calc_Engine_Model_Selection_Image_Holder = pair(row, 1);
		Controller.Fuel_Calc_Engine_Model_Selection_Text_Holder = pair(text, 1);
		Controller.Fuel_Calc_Engine_Model_Available_Selection_Text_Holder = pair(available, 1);
		// The RPM and speed rows give only their texts; the row images handed over are for boat
		// and engine only.
		Controller.Fuel_Calc_RPM_Selection_Text_Holder = pair(text, 2);
		Controller.Fuel_Calc_RPM_Available_Selection_Text_Holder = pair(available, 2);
		Controller.Fuel_Calc_Speed_Selection_Text_Holder = pair(text, 3);
		Controller.Fuel_Calc_Speed_Available_Selection_Text_Holder = pair(available, 3);
	}

	void Make_Dealer_Login(Transform parent)
	{
		GameObject login = Node("Dealer_Login_Menu", parent, 0, 0);
		Controller.Dealer_Login_Menu = login;
		Text("Username_Caption", login.transform, -230, -40, "Username:", TextAnchor.MiddleLeft);
		Controller.DealerLoginUserName = Login_Field("Username_Field", login.transform, -80, "Tap to enter username", false, "ToggleDealerLoginUsername");
		Text("Password_Caption", login.transform, -230, -130, "Password:", TextAnchor.MiddleLeft);
		Controller.DealerLoginPassword = Login_Field("Password_Field", login.transform, -170, "Tap to enter password", true, "ToggleDealerLoginPassword");
		Labelled_Button("Login", login.transform, 0, -240, 200, 50, null, "Login");
		Controller.Incorrect_Login_Warning = Text("Incorrect_Login_Warning", login.transform, 0, -300, "Incorrect username or password");
	}

	Editable3DText Login_Field(string name, Transform parent, float y, string empty, bool password, string toggle)
	{
		GameObject g = Node(name, parent, 0, y);
		g.AddComponent<TextMesh>();
		Touch_Up_Down_Send_Command touch = Button(g, null, toggle);
		// The field is a Node, so its 460 × 40 tap area is set on the collider directly.
		g.GetComponent<BoxCollider>().size = new Vector3(460, 40, 1);
		Editable3DText field = g.AddComponent<Editable3DText>();
		field.Text_Colours = new[] { Color.white, Color.yellow };
		field.word_limit = 24;
		field.Empty_Text_Field = empty;
		field.HideCharacters = password;
		// In the password field, pressing Enter triggers the same Login function as the Login
		// button.
		if (password)
		{
			field.SendTriggerTo = Controller_Object;
			field.PressEnterToTriggerFunction = "Login";
		}
		return field;
	}

	void Make_AR_Page(Transform parent)
	{
		GameObject page = Node("AR_Menu_Buttons", parent, 0, 0);
		Controller.AR_Menu_Buttons = new[] { page };
		// The Start AR button calls EnableARMode on the controller.
		Labelled_Button("Start AR", page.transform, 0, -420, 300, 50, null, "EnableARMode");
		Send_String(Labelled_Button("Visit Website", page.transform, 0, -480, 300, 50, null, "LoadURL"), "https://www.example.com/engine-guide");
		Store = page.AddComponent<GoToStore>();
		// Both store buttons target the page itself, where GoToStore sits, instead of the
		// controller.
		Send_String(Labelled_Button("Google Play", page.transform, -130, -540, 240, 50, page, "GoogleLink"), "com.example.engineguide");
		Send_String(Labelled_Button("App Store", page.transform, 130, -540, 240, 50, page, "AppleLink"), "1234567890");
		Word_Wrap = Node("AR_Word_Wrap", page.transform, 0, 0).AddComponent<WordWrap>();
		Word_Wrap.source_text = "Hold the device steady and point it at the engine marker to place the model on the table";
		// The source text is wrapped at 32 characters per column.
		Word_Wrap.Max_Column_Width = 32;
	}

	void Make_Footer()
	{
		// The footer node sits at the lower-left corner, so child x values count from the screen's
		// left edge.
		GameObject footer = Node("Footer", null, -269.5f, -479.5f);
		Layout(footer, Alignment_Side.lower_left, Anchor_Type.lower_left, 0, 0);
		Transform f = footer.transform;
		Controller.Footer_Buttons = Slots(4, k => {
			// Buttons are 135 apart and 130 wide: centres at 67.5, 202.5, 337.5 and 472.5 leave
			// 5-unit gaps across the 540 width.
			GameObject b = Quad("Footer_Button_" + k, f, 67.5f + 135 * k, 37, 130, 70, -2);
			Touch_Up_Down_Send_Command touch = Button(b, null);
			Begin_End(touch, "HighlightFooter", "UnHighlightFooter");
			// Press and release both send k, so the controller knows which footer button to
			// highlight or clear.
			touch.Send_Touch_Start_Integer = touch.Send_Touch_End_Integer = true;
			touch.Touch_Start_Integer = touch.Touch_End_Integer = k;
			return b; });
		Controller.Footer_Button_Icon_Holder = Slots(4, k => Quad("Footer_Icon_" + k, f, 67.5f + 135 * k, 52, 30, 30, -3));
		Controller.Footer_Button_With_Icon_Text_Holder = Slots(4, k => Text("Footer_Icon_Text_" + k, f, 67.5f + 135 * k, 22, ""));
		Controller.Footer_Button_No_Icon_Text_Holder = Slots(4, k => Text("Footer_Text_" + k, f, 67.5f + 135 * k, 37, ""));
		string[] results = { "Show Results", "Clear Results" }, functions = { "Show_Fuel_Calc_Results", "Clear_Fuel_Calc_Results" };
		Controller.Fuel_Calc_Main_Footer = Slots(2, k => {
			// These two buttons are 265 wide, centred at 135 and 405, covering the same strip as
			// the four footer buttons.
			Touch_Up_Down_Send_Command touch = Labelled_Button(results[k], f, 135 + 270 * k, 37, 265, 70, null, functions[k]);
			// Labelled_Button puts the quad at z 0. Shifting it to -2 matches the depth of the
			// regular footer buttons.
			touch.transform.localPosition += new Vector3(0, 0, -2);
			Begin_End(touch, "HighlightFooter", "UnHighlightFooter");
			touch.Send_Touch_Start_Integer = touch.Send_Touch_End_Integer = true;
			touch.Touch_Start_Integer = touch.Touch_End_Integer = k;
			return touch.gameObject; });
		Material[] colours = { new Material { name = "Footer normal" }, new Material { name = "Footer current page" }, new Material { name = "Footer pressed" } };
		Controller.Footer_Button_Colour = colours;
	}

	void Make_Side_Menu()
	{
		// The panel spans x -720 to -480, outside the closed camera view (-270 to 270). It comes
		// into view when the rig moves left.
		Quad("Side_Menu_Panel", null, -600, 0, 240, 960, 10);
		// The side menu buttons are 70 apart, from y 230 down to -50.
		Controller.Side_Menu_Buttons = Slots(5, k => { GameObject b = Quad("Side_Menu_Button_" + k, null, -600, 230 - 70 * k, 220, 60, 5); Button(b, null); return b; });
		Controller.Side_Menu_Buttons_Text = Slots(5, k => Text("Side_Menu_Text_" + k, null, -690, 230 - 70 * k, "", TextAnchor.MiddleLeft));
		// The tint is a 960-square quad at z -10, in front of the GUI. A tap on it calls
		// Reset_Side_Menu.
		Controller.Side_Menu_Tint = Quad("Side_Menu_Tint", null, 0, 0, 960, 960, -10);
		Button(Controller.Side_Menu_Tint, null, "Reset_Side_Menu");
	}

	/// <summary>The right-hand column that landscape pages use (replay, clear results, results).</summary>
	void Make_Landscape_Buttons()
	{
		// The landscape column runs from y(0) = 220 to y(3) = 10.
		Func<int, float> y = k => 150 - 70 * (k - 1);
		// The column is centred at x 330 and 250 wide, spanning 205 to 455, with the red arrows at
		// 445.
		Controller.Buttons_Backing_LANDSCAPE = Slots(4, k => { GameObject b = Quad("Landscape_Button_" + k, null, 330, y(k), 250, 56, 5); Button(b, null); return b; });
		Controller.Buttons_Square_Icon_LANDSCAPE = Slots(4, k => Quad("Landscape_Square_Icon_" + k, null, 230, y(k), 40, 40, 3));
		Controller.Buttons_Square_Icon_Text_LANDSCAPE = Slots(4, k => Text("Landscape_Square_Icon_Text_" + k, null, 260, y(k), "", TextAnchor.MiddleLeft));
		Controller.Buttons_Rect_Icon_LANDSCAPE = Slots(4, k => Quad("Landscape_Rect_Icon_" + k, null, 240, y(k), 70, 40, 3));
		Controller.Buttons_Rect_Icon_Text_LANDSCAPE = Slots(4, k => Text("Landscape_Rect_Icon_Text_" + k, null, 280, y(k), "", TextAnchor.MiddleLeft));
		Controller.Buttons_No_Icon_Text_LANDSCAPE = Slots(4, k => Text("Landscape_No_Icon_Text_" + k, null, 215, y(k), "", TextAnchor.MiddleLeft));
		Controller.Buttons_Red_Arrow_LANDSCAPE = Slots(4, k => Quad("Landscape_Red_Arrow_" + k, null, 445, y(k), 20, 20, 3));
	}

	void Make_Graphs()
	{
		GameObject manager = Node("Graph_Manager", null, 0, 0);
		Graphs = manager.AddComponent<GraphAccessDB>();
		Graphs.DB_Name = "local.db";
		Graphs.DB_Table_Name = "Engine_Curves";
		Graphs.Messenger = Message_Log;
		string[] labels = { "Full Load Power", "Propeller Curve", "Torque", "Fuel Consumption", "Propeller Consumption" };
		Graph_Generator[,] lines = new Graph_Generator[5, 2];
		Graph_Grid_Generator[] grids = new Graph_Grid_Generator[2];
		for (int slot = 0; slot < 2; slot++)
		{
			// The layer must be set before the root and lines are made, because both Node and
			// Grid_Template read it.
			Layer = slot == 0 ? Graph_Layer : Landscape_Graph_Layer;
			GameObject root = slot == 0 ? Node("Graph_Portrait", null, -190, -370) : Node("Graph_Landscape", null, -400, -230);
			// Child positions under the root are scaled by this, so they read as fractions of the
			// graph's width and height.
			root.transform.localScale = slot == 0 ? new Vector3(380, 360, 1) : new Vector3(420, 400, 1);
			for (int i = 0; i < 5; i++)
			{
				GameObject g = Node(labels[i].Replace(' ', '_') + "_Line", root.transform, 0, 0);
				LineRenderer line = g.AddComponent<LineRenderer>();
				line.useWorldSpace = false;
				Graph_Generator graph = g.AddComponent<Graph_Generator>();
				graph.Line_Generator = line;
				// Each line plots x from 600 to 2400 and is drawn over 2 (Total_Plotting_Time).
				graph.X_axis_MinMax = new Vector2(600, 2400);
				graph.Total_Plotting_Time = 2;
				graph.Line_Material = new Material { name = labels[i] + " line" };
				graph.Label = Text(labels[i].Replace(' ', '_') + "_Label", g.transform, 0, 0, labels[i]);
				lines[i, slot] = graph;
			}
			Graph_Grid_Generator grid = Node("Graph_Grid", root.transform, 0, 0).AddComponent<Graph_Grid_Generator>();
			grid.Grid_Text_Holder_Red = Grid_Template("Grid_Reading_Red", false);
			grid.Grid_Text_Holder_Black = Grid_Template("Grid_Reading_Black", false);
			grid.Grid_X_Line = Grid_Template("Grid_Line", true);
			// Worked for portrait: the left caption lands at x -190 + (-0.05 × 380) = -209 and y
			// -370 + 1.08 × 360 = 18.8.
			grid.Grid_X_LH_Text_Holder = Text("Grid_Caption_Left", root.transform, -0.05f, 1.08f, "", TextAnchor.MiddleLeft);
			grid.Grid_X_RH_Text_Holder = Text("Grid_Caption_Right", root.transform, 1.05f, 1.08f, "", TextAnchor.MiddleRight);
			grids[slot] = grid;
		}
		// Restored here, or the graph selector and every later GUI node would land on the
		// landscape graph layer.
		Layer = GUI_Layer;
		// pair returns [portrait, landscape] for curve i, matching the grid order in grids.
		Func<int, Graph_Generator[]> pair = i => new[] { lines[i, 0], lines[i, 1] };
		Graphs.FULL_LOAD_Line = pair(0);
		Graphs.PROP_CURVE_Line = pair(1);
		Graphs.TORQUE_Line = pair(2);
		Graphs.CONSUMPTION_Line = pair(3);
		Graphs.CONSUMPTION_PROP_CURVE_Line = pair(4);
		Graphs.Grid_Generator = grids;
		Controller.GraphManager = Graphs;

		// The drop-downs sit over the header's right half, where no button lies.
		Graph_Selector = Node("Graph_Selector", null, 0, 0).AddComponent<Engine_Graph_Selector_GUI>();
		// The selector gets a copy, so changes to its list leave Engine_Numbers alone.
		Graph_Selector.Engine_List = (string[])Engine_Numbers.Clone();
		Graph_Selector.Graph_List = new[] { "Power / Torque", "Fuel Consumption" };
		// The two lists sit side by side: the engine list covers 0.26 to 0.62 and the graph list
		// 0.63 to 0.99.
		Graph_Selector.Engine_List_Transform = new Rect(0.26f, 0.005f, 0.36f, 0.025f);
		Graph_Selector.Graph_List_Transform = new Rect(0.63f, 0.005f, 0.36f, 0.025f);
		Graph_Selector.DropDown_List_Size = 4;
		Graph_Selector.MainController = Graphs;
		// Only the portrait lines are handed to the selector.
		Graph_Selector.Full_Load_Line = lines[0, 0];
		Graph_Selector.Prop_Curve_Line = lines[1, 0];
		Graph_Selector.Torque_Line = lines[2, 0];
		Graph_Selector.Consumption_Line = lines[3, 0];
		Graph_Selector.Consumption_Prop_Line = lines[4, 0];
	}

	/// <summary>A grid template (a prefab, outside the scene) tagged GridLines, on the current graph layer.</summary>
	GameObject Grid_Template(string name, bool line)
	{
		GameObject g = Engine.Prefab(name);
		g.layer = Layer;
		g.tag = "GridLines";
		// The template is added to Made by hand, because it is not made through Node.
		Made.Add(g);
		if (line)
		{
			LineRenderer renderer = g.AddComponent<LineRenderer>();
			renderer.useWorldSpace = false;
			// The line has two points, the second at (1, 0, 0), giving a unit length along x.
			renderer.SetVertexCount(2);
			renderer.SetPosition(1, new Vector3(1, 0, 0));
		}
		else g.AddComponent<TextMesh>();
		return g;
	}

	void Make_Globe()
	{
		// Layer 0 is the only layer the globe camera draws.
		Layer = 0;
		GameObject globe = Node("Globe", null, Globe_Centre.x, Globe_Centre.y, Globe_Centre.z);
		// The Earth sphere's collider lies just inside the pins and is untagged: a tap on the globe
		// stops at it, so markers on the far side can't be picked.
		GameObject earth = Quad("Earth", globe.transform, 0, 0, 200, 200, 0);
		earth.transform.localScale = new Vector3(200, 200, 200);
		// The collider's radius is 0.475 × 200 = 95 world units, while the pins stand 100 units
		// out from the marker.
		earth.AddComponent<SphereCollider>().radius = 0.475f;
		GameObject centre = Node("Orbit_Centre", globe.transform, 0, 0);
		// The camera sits 300 units from the orbit centre, the same as startZoom.
		GameObject cam = Node("Globe_Camera", centre.transform, 0, 0, -300);
		Globe_Camera = cam.AddComponent<Camera>();
		Globe_Camera.fieldOfView = 60;
		// Only layer 0 is rendered here, so the GUI and graph layers stay out of the globe image.
		Globe_Camera.cullingMask = 1 << 0;
		Globe_Camera.targetTexture = new RenderTexture(512, 512, 16);
		Zoom = cam.AddComponent<Camera_Zoom>();
		Zoom.MainCamera = cam;
		// A frame of zoom moves 4 units (ZoomSpeed 40 at the Player's 20 frames a second); the
		// limits and presets lie whole steps from the start, so the preset zoom lands on them.
		Zoom.startZoom = 300;
		// From 300 in steps of 4: preset 180 or 420 is 30 steps away, and limit 140 or 460 is 40
		// steps away.
		Zoom.targetZoom = new float[] { 300, 180, 420 };
		Zoom.minZoom = new float[] { 140, 140, 140 };
		Zoom.maxZoom = new float[] { 460, 460, 460 };
		Zoom.ZoomSpeed = 40;
		Zoom.EnableZoomControl = true;
		Orbit = centre.AddComponent<Orbit_Camera_Controller>();
		Orbit.OrbitCentre = centre.transform;
		Orbit.ZoomCam = Zoom;
		// The orbit's zoom bounds equal the camera's minZoom and maxZoom.
		Orbit.Zoom_Boundary = new Vector2(140, 460);
		Orbit.RotateSpeedMultiplier_Limits = new Vector2(1, 4);
		Orbit.Spin = new Vector3(0, 5, 0);
		// As an angle, 300 is the same as -60.
		Orbit.Vertical_Min_Angle = 300;
		Orbit.Vertical_Max_Angle = 60;
		Orbit.Panning_Factor = 0.1f;
		Controller.EarthOrbitControl = Orbit;
		// Taps that miss the GUI can be raycast through the globe camera as well.
		Picker.secondCamera = Globe_Camera;

		GameObject db = Node("Earth_DB", null, Globe_Centre.x, Globe_Centre.y, Globe_Centre.z);
		Earth = db.AddComponent<EarthAccessDB>();
		Earth.DB_Name = "local.db";
		Earth.DB_Table_Name = "Support_Network";
		Earth.Messenger = Message_Log;
		GameObject marker = Engine.Prefab("Marker");
		Made.Add(marker);
		// The pin sits 100 units out from the marker along local z, scaled 8. Marker_Scaler finds
		// it by the name Pin and keeps its size between 4 and 12.
		GameObject pin = Node("Pin", marker.transform, 0, 0, -100);
		pin.transform.localScale = new Vector3(8, 8, 8);
		pin.AddComponent<BoxCollider>();
		pin.tag = "Clicker";
		// A tap on a pin calls Identify_Marker through Touch_Broadcast_Object_Name.
		pin.AddComponent<Touch_Broadcast_Object_Name>().Touch_Same_FunctionName = "Identify_Marker";
		Earth.Marker_Object = marker.transform;
		Marker_Scaler = db.AddComponent<Scale_Object_vs_Cam_Zoom>();
		Marker_Scaler.ZoomCam = Zoom;
		Marker_Scaler.FindObjectName = "Pin";
		Marker_Scaler.Marker_Size_Limits = new Vector2(4, 12);
		Earth.Marker_Scaler = Marker_Scaler;
		Controller.EarthDBManager = Earth;
		// Set back so the globe screens and controls below are GUI objects.
		Layer = GUI_Layer;

		// The globe camera's view, shown on the GUI through a quad per orientation.
		Controller.Interactive_Backgrounds = new[] { Globe_Screen("Globe_Screen_Portrait", 0, 120, 420), Globe_Screen("Globe_Screen_Landscape", -250, -50, 400) };
		GameObject controls = Node("Globe_Controls", null, 0, 0);
		string[] labels = { "Zoom +", "Zoom -", "Near", "Far", "Left", "Right", "Up", "Down", "Spin" };
		for (int i = 0; i < labels.Length; i++)
		{
			// Buttons sit at x 240, 42 apart, from y 250 down to -86. The four zoom buttons go to
			// the camera's Camera_Zoom and the rest to the orbit centre.
			Touch_Up_Down_Send_Command touch = Labelled_Button(labels[i], controls.transform, 240, 250 - 42 * i, 56, 36, i < 4 ? cam : centre, null);
			// Near and Far send 1 and 2. The four directions become RotateLeft, RotateRight,
			// RotateUp and RotateDown, each with Release.
			if (i < 2) Begin_End(touch, i == 0 ? "ZoomIn" : "ZoomOut", "StopZoom");
			else if (i < 4) Send_Integer(touch, i - 1).Touch_Same_FunctionName = "SetZoomMode";
			else if (i < 8) Begin_End(touch, "Rotate" + labels[i], "Release");
			else touch.Touch_Same_FunctionName = "ToggleSpin";
			// Zoom +, Zoom - and the rotate buttons have no touch-same function, so only Near, Far
			// and Spin get that command enabled.
			touch.Enable_Touch_Same = touch.Touch_Same_FunctionName != null;
		}
		Controller.InteractiveEarth = new[] { globe, controls };
	}

	GameObject Globe_Screen(string name, float x, float y, float size)
	{
		GameObject screen = Quad(name, null, x, y, size, size, 5);
		// The quad shows the globe camera's render texture.
		screen.GetComponent<Renderer>().material.mainTexture = Globe_Camera.targetTexture;
		Touch_Up_Down_Send_Command touch = Button(screen, null);
		// The tag is set after Button, replacing Clicker with RenderTexture.
		screen.tag = "RenderTexture";
		touch.Enable_Touch_Begin = true;
		touch.Touch_Start_FunctionName = "TouchedScreen";
		return screen;
	}

	void Make_AR()
	{
		Layer = 0;
		GameObject world = Node("AR_World", null, AR_Origin.x, AR_Origin.y, AR_Origin.z);
		GameObject engine = Node("AR_Engine", world.transform, 0, 0);
		engine.AddComponent<MeshRenderer>();
		Animation animation = engine.AddComponent<Animation>();
		string[] clips = { "Covers_Off", "Turbo_Cutaway", "Full_Explode" };
		AnimationClip[] anim = new AnimationClip[3];
		for (int i = 0; i < 3; i++)
		{
			// The clips last 2, 3 and 4 seconds.
			anim[i] = new AnimationClip { name = clips[i], length = 2 + i };
			animation.AddClip(anim[i], clips[i]);
		}
		AR_Animation = engine.AddComponent<Animation_Controller>();
		AR_Animation.anim = anim;
		AR_Animation.animSpeed = new float[] { 1, 1, 1 };
		AR_Animation.ForwardPlayDirection = new[] { true, true, true };
		AR_Animation.Play_Mode = new[] { 0, 1, 2 };
		Controller.AR_Objects = new[] { engine };
		Controller.AR_Dimensions = new[] {
			Text("Dimension_Width", world.transform, 0, 1.4f, "A - Width: 1,450 mm"), Text("Dimension_Length", world.transform, 0, 1.2f, "B - Length: 2,450-2,470 mm"),
			Text("Dimension_Height", world.transform, 0, 1.0f, "C - Height: 1,350 mm") };

		GameObject labels = Node("AR_Labels", world.transform, 0, 0);
		AR_Labels = labels.AddComponent<Toggle_Object_Groups_Per_Sequence>();
		string[] sides = { "Front left", "Front right", "Rear left", "Rear right" };
		string[] parts = { "air intake and filters", "heat exchanger", "turbocharger", "gearbox flange" };
		GameObject[][] groups = new GameObject[4][];
		for (int i = 0; i < 4; i++)
		{
			// Cases by i: 0 is (-3, -3), 1 is (3, -3), 2 is (-3, 3) and 3 is (3, 3), as x and z.
			float x = i % 2 == 0 ? -3 : 3, z = i < 2 ? -3 : 3;
			groups[i] = new[] { Text("AR_Label_" + i, labels.transform, x / 3, 0.6f, sides[i] + ": " + parts[i]) };
			// Text sets only x and y (with z -1), so the full position is set again to add z.
			groups[i][0].transform.localPosition = new Vector3(x / 3, 0.6f, z / 3);
			GameObject volume = Node("POV_Volume_" + i, world.transform, x, 0, z);
			// Each trigger box is 3 wide, centred at ±3, so it spans 1.5 to 4.5 from the centre.
			// The four boxes do not overlap, and the AR camera's small box entering one sends
			// SetPOVangle with i to the labels.
			volume.AddComponent<BoxCollider>().size = new Vector3(3, 4, 3);
			volume.GetComponent<BoxCollider>().isTrigger = true;
			Collision_Send_Command send = volume.AddComponent<Collision_Send_Command>();
			send.SendTo = new[] { labels };
			send.Enable_OnTriggerEnter = send.Send_OnTriggerEnter_Integer = true;
			send.OnTriggerEnter_FunctionName = "SetPOVangle";
			send.OnTriggerEnter_Integer = i;
		}
		AR_Labels.Upper_Front_Left = groups[0];
		AR_Labels.Upper_Front_Right = groups[1];
		AR_Labels.Upper_Rear_Left = groups[2];
		AR_Labels.Upper_Rear_Right = groups[3];
		GameObject close_up = Node("Close_Up_Volume", world.transform, 0, 0);
		// The close-up box spans ±1.25, inside the gap the four view boxes leave around the
		// centre.
		close_up.AddComponent<BoxCollider>().size = new Vector3(2.5f, 2.5f, 2.5f);
		close_up.GetComponent<BoxCollider>().isTrigger = true;
		testcollide collide = close_up.AddComponent<testcollide>();
		collide.mainCont = Message_Log.gameObject;
		collide.FunctionName = "AddMessage";
		collide.objectname = "engine close-up";

		// The tracking stand-in: the AR camera sits under AR_World's twin in ARMenu, so it is only
		// tracked (active) in AR mode; the Player's ar-camera command gives its pose.
		GameObject tracking = Node("AR_Tracking", null, AR_Origin.x, AR_Origin.y, AR_Origin.z);
		// The camera starts at z -8 from the origin, outside every trigger box.
		AR_Camera = Node("AR_Camera", tracking.transform, 0, 1.5f, -8).AddComponent<Camera>();
		AR_Camera.fieldOfView = 60;
		AR_Camera.cullingMask = 1 << 0;
		AR_Camera.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		Layer = GUI_Layer;

		// The AR menu uses the same lower-left anchor as the footer.
		GameObject menu = Node("AR_Menu", null, -269.5f, -479.5f);
		Layout(menu, Alignment_Side.lower_left, Anchor_Type.lower_left, 0, 0);
		Touch_Up_Down_Send_Command spin = Labelled_Button("Spin", menu.transform, 135, 220, 265, 50, null, "ToggleARSpin");
		Touch_Up_Down_Send_Command dimensions = Labelled_Button("Dimensions", menu.transform, 405, 220, 265, 50, null, "ToggleDimensions");
		Controller.Spin_Icon_Holder = Quad("Spin_Icon", menu.transform, 30, 220, 40, 40, -1);
		Controller.Dimensions_Icon_Holder = Quad("Dimensions_Icon", menu.transform, 300, 220, 40, 40, -1);
		string[] actions = { "Play", "Back", "Pause", "Reset" }, functions = { "PlayForward", "PlayBackward", "Pause", "Reset" };
		for (int clip = 0; clip < 3; clip++)
			for (int a = 0; a < 4; a++)
				Send_Integer(Labelled_Button(actions[a] + " " + (clip + 1), menu.transform, 67.5f + 135 * a, 160 - 60 * clip, 125, 50, engine, functions[a]), clip);
		// AR mode's objects are the menu and the tracking rig.
		Controller.ARMenu = new[] { menu, tracking };
	}

	void Make_Inspector_Values()
	{
		Main_Controller c = Controller;
		c.Enable_SplashScreen = true;
		c.SplashScreen_Time = 2.5f;
		c.DealerLoggedIn = string.Empty;
		c.DB_Name = "local.db";
		c.DB_Table_Name = new[] { "Dealer_Catalogue", "Support_Network", "Engine_Data", "Engine_Curves", "Fuel_Calculator" };
		c.Engine_Range_Model_Names = (string[])Engine_Models.Clone();
		c.Max_Column_Width = new[] { 28, 56 };
		c.DragSpeedMultiplier = new float[] { 1, 1 };
		// The list has 19 entries.
		c.MaxScrollDownDistance = new float[] { 200, 300, 200, 600, 900, 300, 300, 700, 300, 100, 200, 200, 200, 200, 400, 400, 400, 400, 400 };
		c.SpinningSpeed = 45;
		c.AR_Instructions = "Tap Start AR and point the camera at the engine marker.\nWalk around the model to see its labels.";
		c.Online_DB_Connection = "server=localhost; port=3306; uid=DB_USER_PLACEHOLDER; pwd=DB_PASSWORD_PLACEHOLDER; database=app_database; SslMode=None;";
		// Each texture slot is filled with blank named textures of the count shown.
		c.Background_Pic_Textures = Blank("Background_Pic_Textures", 2);
		c.Background_Texture = Blank("Background_Texture", 3);
		c.Buttons_Square_Icon_Textures = Blank("Buttons_Square_Icon_Textures", 9);
		c.Engine_Pics = Blank("Engine_Pics", 7);
		c.Dimensions_Images = Blank("Dimensions_Images", 7);
		c.Gardeno_Model_Pics = Blank("Gardeno_Model_Pics", 5);
		c.Gardeno_Predator_Pics = Blank("Gardeno_Predator_Pics", 2);
		c.Gardeno_Sports_Yacht_Pics = Blank("Gardeno_Sports_Yacht_Pics", 2);
		c.Gardeno_Manhattan_Pics = Blank("Gardeno_Manhattan_Pics", 2);
		c.Gardeno_Yacht_Pics = Blank("Gardeno_Yacht_Pics", 3);
		c.Princess_Range_Pics = Blank("Princess_Range_Pics", 4);
		c.Spin_Icon_Texture = Blank("Spin_Icon_Texture", 2);
		c.Dimensions_Icon_Texture = Blank("Dimensions_Icon_Texture", 2);
		c.NoSelectionImage = Blank("NoSelectionImage", 1)[0];
	}

	/// <summary>
	/// What Unity's serializer gives every public field of a scene component: a string is never
	/// null but empty, an array never null but empty.
	/// </summary>
	void Serialize_Defaults()
	{
		// Only objects in Made are visited, and on them only MonoBehaviour components.
		foreach (GameObject g in Made)
			foreach (MonoBehaviour behaviour in g.GetComponents<MonoBehaviour>())
				foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// Values set by the builders are kept. Only null public instance fields are
					// filled.
					if (field.GetValue(behaviour) != null) continue;
					// For example, a null string[] becomes an empty string[]. Fields that are
					// neither strings nor arrays stay null.
					if (field.FieldType == typeof(string)) field.SetValue(behaviour, string.Empty);
					else if (field.FieldType.IsArray) field.SetValue(behaviour, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
	}
}
