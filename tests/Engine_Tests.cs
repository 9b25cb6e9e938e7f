/*
 * Exercises the engine browsing screens by tapping through the running scene and checking the
 * controller's menu number, button texts and data arrays. Graph tests compare the points each
 * LineRenderer holds with curves read straight from the shipped SQLite file and scaled the same
 * way. Open_Engine is the shared setup, ending on the dimensions page (menu 3). One test edits
 * that database file and puts the value back in a finally block, so every test reads the same file
 * on disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.SqliteClient;
using UnityEngine;
using Xunit;

public class Engine_Tests
{
	/// <summary>Opens the V8-1200's EN 8.12-422 from the guest main menu.</summary>
	static Player_Host Open_Engine()
	{
		Player_Host host = Test_App.Start();
		// Test_App picks the button by the text it shows, at index 2 as a guest and 3 when logged
		// in, so this setup does not depend on login state.
		Test_App.Tap_Engine_Range(host);
		Test_App.Tap(host, "V8-1200");
		Test_App.Tap(host, "EN 8.12-422");
		return host;
	}

	/// <summary>One curve column of an engine from the shipped data, as the graph should plot it.</summary>
	static List<Vector2> Expected_Curve(string engine, string column, float max, float min = 0)
	{
		SqliteConnection db = Local_DB();
		SqliteCommand command = db.CreateCommand();
		// Returns RPM and the named column for every row of that engine, in the order the reader
		// yields them; the plotted line must hold its points in the same order to compare equal.
		command.CommandText = "SELECT RPM, " + column + " FROM Engine_Curves WHERE ENGINE_NUMBER = '" + engine + "'";
		SqliteDataReader reader = command.ExecuteReader();
		// x = (RPM - 600) / 1800 puts 600 RPM at 0 and 2400 RPM at 1, and y = (value - min) / (max
		// - min); a full load of 500 with max 1000 gives 0.5, and a torque of 3000 with min 1200
		// and max 4800 also gives 0.5.
		List<Vector2> points = new List<Vector2>();
		while (reader.Read()) points.Add(new Vector2((reader.GetFloat(0) - 600) / 1800, (reader.GetFloat(1) - min) / (max - min)));
		db.Close();
		return points;
	}

	/// <summary>The shipped local database, opened.</summary>
	static SqliteConnection Local_DB()
	{
		// The path is built from the repository root, so the tests read and write the same file
		// the app loads from StreamingAssets.
		SqliteConnection db = new SqliteConnection("URI=file:" + Path.Combine(App_Scene.Find_Repository(), "Assets/StreamingAssets/local.db"));
		db.Open();
		return db;
	}

	/// <summary>
	/// Runs one statement for its side effect on the shipped file, opening and closing its own
	/// connection; the reader is closed at once and no rows are read.
	/// </summary>
	static void Local_SQL(string sql)
	{
		SqliteConnection db = Local_DB();
		SqliteCommand command = db.CreateCommand();
		command.CommandText = sql;
		command.ExecuteReader().Close();
		db.Close();
	}

	static List<Vector2> Plotted(Graph_Generator graph)
	{
		LineRenderer line = graph.Line_Generator;
		// The cast to Vector2 drops each position's z, so only x and y are compared with
		// Expected_Curve.
		return Enumerable.Range(0, line.positionCount).Select(i => (Vector2)line.GetPosition(i)).ToList();
	}

	[Fact]
	public void The_engine_range_lists_models_then_numbers_then_dimensions_and_back_walks_back()
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap_Engine_Range(host);
		Assert.Equal(1, c.menu_number);
		// Range(3, 7) gives button indices 3 to 9, one per engine model, and index 10 just after
		// them must stay hidden.
		Assert.Equal(App_Scene.Engine_Models, Enumerable.Range(3, 7).Select(i => Test_App.Text(c.Buttons_Rect_Icon_Text[i])));
		Assert.Equal(c.Engine_Pics[2], c.Buttons_Rect_Icon[5].GetComponent<Renderer>().material.GetTexture("_MainTex"));
		Assert.False(c.Buttons_Backing[10].activeSelf);

		Test_App.Tap(host, "V8-1200");
		Assert.Equal(2, c.menu_number);
		// Range(3, 3) reads indices 3 to 5 for the three engine numbers, and backing 6 just after
		// them stays hidden.
		Assert.Equal(new[] { "EN 8.12-421", "EN 8.12-422", "EN 8.12-423" }, Enumerable.Range(3, 3).Select(i => Test_App.Text(c.Buttons_No_Icon_Text[i])));
		Assert.False(c.Buttons_Backing[6].activeSelf);

		Test_App.Tap(host, "EN 8.12-422");
		Assert.Equal(3, c.menu_number);
		// Dimensions holds six strings; the page shows the third with its mm unit.
		Assert.Equal(new[] { "1360", "1790", "1270", "620", "1560", "2435" }, c.Dimensions);
		Assert.Contains("1270 mm", Test_App.Text(c.TextFields[0]));
		Assert.True(host.Shows("V8-1200 (EN 8.12-422)"));

		// Each Back goes up one level, from 3 to 2, 1 and then 0.
		foreach (int menu in new[] { 2, 1, 0 })
		{
			Test_App.Tap(host, "< Back");
			Assert.Equal(menu, c.menu_number);
		}
	}

	[Fact]
	public void A_dash_in_the_data_shows_as_n_a()
	{
		Player_Host host = Test_App.Start();
		Test_App.Tap_Engine_Range(host);
		Test_App.Tap(host, "R6-800");
		Test_App.Tap(host, "EN 6.8-403");
		Assert.Equal("n/a", host.Scene.Controller.Dimensions[2]);
	}

	[Fact]
	public void Technical_data_shows_the_twelve_performance_and_four_consumption_values()
	{
		Player_Host host = Open_Engine();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Technical Data");
		Assert.Equal(4, c.menu_number);
		Assert.Equal(12, c.Performance_Data.Length);
		// [..3] takes the first three of the twelve performance values.
		Assert.Equal(new[] { "850", "1156", "2300" }, c.Performance_Data[..3]);
		Assert.Equal("n/a", c.Performance_Data[9]);
		Assert.Equal(new[] { "211", "214", "260", "EU Stage IIIA" }, c.Consumption_Data);
		// The label is padded with dots up to the value, and a missing value shows as n/a.
		Assert.Contains("Compression Ratio..............................................n/a", Test_App.Text(c.TextFields[0]));
		Assert.Contains("Absolute Fuel Consumption.................................214 [l/h]", Test_App.Text(c.TextFields[1]));
		Assert.True(host.Shows("Consumption Data"));
	}

	[Fact]
	public void Power_and_consumption_graphs_draw_the_engine_curves_over_the_plotting_time()
	{
		Player_Host host = Open_Engine();
		Main_Controller c = host.Scene.Controller;
		GraphAccessDB g = host.Scene.Graphs;
		Test_App.Tap(host, "Power/Torque");
		Assert.Equal(5, c.menu_number);
		// A non-zero AND with the layer bit means the GUI camera renders the portrait graph layer.
		Assert.NotEqual(0, c.GUICam.cullingMask & (1 << App_Scene.Graph_Layer));
		// Right after the tap the curve is only partly drawn (1 to 9 points) and its label is
		// hidden; after the wait it holds the whole curve and the label shows.
		Assert.InRange(g.FULL_LOAD_Line[0].Line_Generator.positionCount, 1, 9);
		Assert.False(g.FULL_LOAD_Line[0].Label.activeSelf);

		host.Wait(2);
		Assert.Equal(Expected_Curve("EN 8.12-422", "FULL_LOAD", 1000), Plotted(g.FULL_LOAD_Line[0]));
		Assert.Equal(Expected_Curve("EN 8.12-422", "TORQUE", 4800), Plotted(g.TORQUE_Line[0]));
		Assert.True(g.FULL_LOAD_Line[0].Label.activeSelf);
		Assert.Equal(new Vector3(0.89f, 0.88f, 0), g.FULL_LOAD_Line[0].Label.transform.localPosition);
		// Five steps of 200 reach the max of 1000 used for FULL_LOAD, and four steps of 1200 on
		// the right reach the 4800 used for TORQUE.
		Assert.Equal(new[] { "0", "200", "400", "600", "800", "1000" }, g.Grid_Generator[0].Grid_X_Marker_LH_Readings);
		Assert.Equal(new[] { "0", "1200", "2400", "3600", "4800" }, g.Grid_Generator[0].Grid_X_Marker_RH_Readings);
		Assert.True(host.Shows("Torque (Nm)"));
		Assert.Equal(0, g.CONSUMPTION_Line[0].Line_Generator.positionCount);

		Test_App.Tap(host, "Replay Animation");
		Assert.InRange(g.FULL_LOAD_Line[0].Line_Generator.positionCount, 1, 9);
		Assert.False(g.FULL_LOAD_Line[0].Label.activeSelf);

		Test_App.Tap(host, "Fuel Consumption");
		host.Wait(2);
		Assert.Equal(6, c.menu_number);
		Assert.Equal(Expected_Curve("EN 8.12-422", "CONSUMPTION", 240), Plotted(g.CONSUMPTION_Line[0]));
		Assert.Equal(0, g.FULL_LOAD_Line[0].Line_Generator.positionCount);
		// new string[1] is one null entry, so the consumption graph leaves a single empty
		// right-hand reading.
		Assert.Equal(new string[1], g.Grid_Generator[0].Grid_X_Marker_RH_Readings);
		Assert.True(host.Shows("Fuel Consumption (l/h)"));
	}

	[Fact]
	public void A_scale_starting_above_zero_puts_the_curve_on_its_grid_readings()
	{
		// Only the 600 RPM row's minimum is changed, and the finally block resets it to 0 so later
		// tests see the shipped data.
		Local_SQL("UPDATE Engine_Curves SET TORQUE_MIN_SCALE = '1200' WHERE ENGINE_NUMBER = 'EN 8.12-422' AND RPM = '600'");
		try
		{
			Player_Host host = Open_Engine();
			GraphAccessDB g = host.Scene.Graphs;
			Test_App.Tap(host, "Power/Torque");
			host.Wait(2);
			// With min 1200 and max 4800 the step is (4800 - 1200) / 4 = 900, giving 1200, 2100,
			// 3000, 3900 and 4800.
			Assert.Equal(new[] { "1200", "2100", "3000", "3900", "4800" }, g.Grid_Generator[0].Grid_X_Marker_RH_Readings);
			Assert.Equal(Expected_Curve("EN 8.12-422", "TORQUE", 4800, 1200), Plotted(g.TORQUE_Line[0]));
		}
		finally
		{
			Local_SQL("UPDATE Engine_Curves SET TORQUE_MIN_SCALE = '0' WHERE ENGINE_NUMBER = 'EN 8.12-422' AND RPM = '600'");
		}
	}

	[Fact]
	public void In_landscape_the_graph_draws_on_the_landscape_graph()
	{
		Player_Host host = Open_Engine();
		GraphAccessDB g = host.Scene.Graphs;
		Test_App.Tap(host, "Power/Torque");
		// In landscape the graph index switches to 1: the landscape layer is rendered, the
		// portrait layer is not, and the curve is drawn on the second line object.
		host.Orient(true);
		host.Wait(2);
		Assert.Equal(1, g.GraphToDraw);
		Assert.NotEqual(0, host.Scene.GUI_Camera.cullingMask & (1 << App_Scene.Landscape_Graph_Layer));
		Assert.Equal(0, host.Scene.GUI_Camera.cullingMask & (1 << App_Scene.Graph_Layer));
		Assert.Equal(Expected_Curve("EN 8.12-422", "FULL_LOAD", 1000), Plotted(g.FULL_LOAD_Line[1]));
		Assert.True(host.Shows("< Back"));
	}

	[Fact]
	public void The_graph_selector_reloads_the_picked_engine_and_graph_type()
	{
		Player_Host host = Open_Engine();
		GraphAccessDB g = host.Scene.Graphs;
		// Tapping one engine number and then another leaves the second as the selection, and its
		// curve uses a full-load max of 800.
		Test_App.Tap(host, "EN 6.8-401");
		Test_App.Tap(host, "EN 8.10-411");
		host.Wait(2);
		Assert.Equal("EN 8.10-411", host.Scene.Graph_Selector.Engine_List_Selection);
		Assert.Equal(Expected_Curve("EN 8.10-411", "FULL_LOAD", 800), Plotted(g.FULL_LOAD_Line[0]));

		// The selector's type button switches from power and torque to consumption, which empties
		// the full-load line.
		Test_App.Tap(host, "Power / Torque");
		Test_App.Tap(host, "Fuel Consumption");
		host.Wait(2);
		Assert.Equal(Expected_Curve("EN 8.10-411", "CONSUMPTION", 200), Plotted(g.CONSUMPTION_Line[0]));
		Assert.Equal(0, g.FULL_LOAD_Line[0].Line_Generator.positionCount);
	}
}
