/*
 * Tests the main menu shell: the splash page and its timing, the side menu, vertical scrolling,
 * the switch between portrait and landscape layouts, and how the background and top bar scale and
 * place themselves for each orientation.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Menu_Tests
{
	[Fact]
	public void The_splash_page_gives_way_to_the_guest_main_menu()
	{
		// The host is built here rather than through Test_App.Start, which would wait past the
		// splash page.
		System.Console.SetError(TextWriter.Null);
		Player_Host host = new Player_Host(App_Scene.Find_Repository());
		Main_Controller c = host.Scene.Controller;
		Assert.Equal(-1, c.menu_number);
		Assert.True(host.Shows("Engines, dealers and fuel at hand"));
		// The splash page is still up after 2 and gives way to menu 0 after a third.
		host.Wait(2);
		Assert.Equal(-1, c.menu_number);
		host.Wait(1);
		Assert.Equal(0, c.menu_number);
		Assert.False(host.Shows("Engines, dealers and fuel at hand"));
		string[] texts = Test_App.Texts(host);
		// [^3..] takes the last three texts in screen order (top to bottom, then left to right).
		Assert.Equal(new[] { "Support Network", "Augmented Reality\nEngine", "Dealer Login" }, texts[^3..]);
		Assert.Equal(Test_App.Text(c.Buttons_Square_Icon_Text[2]), texts[^4]);
		// Button 3 sends 7, the menu number of the support network globe.
		Assert.Equal(7, c.Buttons_Backing[3].GetComponent<Touch_Up_Down_Send_Command>().Touch_Same_Integer);
	}

	[Fact]
	public void The_side_menu_slides_open_leads_to_a_menu_and_a_sideways_drag_closes_it()
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Menu");
		Assert.True(c.Enable_Side_Menu);
		Assert.True(c.Side_Menu_Tint.activeSelf);
		// Opening the side menu moves the GUI camera to x -450 in portrait; in landscape it moves
		// to -240.
		Assert.Equal(-450, c.GUI_Cam.transform.position.x, 0);
		// A tap at this point beside the menu closes it without changing the menu.
		Assert.Null(host.Run("tap 500 289"));
		Assert.False(c.Side_Menu_Tint.activeSelf);
		Assert.Equal(0, c.menu_number);
		Test_App.Tap(host, "Menu");
		Test_App.Tap(host, "Support Network");
		Assert.Equal(7, c.menu_number);

		// A sideways drag closes the side menu and brings the camera back to x 0.
		host.Drag(100, 500, 150, 0);
		Assert.False(c.Enable_Side_Menu);
		Assert.False(c.Side_Menu_Tint.activeSelf);
		Assert.Equal(0, c.GUI_Cam.transform.position.x, 0);

		host.Orient(true);
		Test_App.Tap(host, "Menu");
		Assert.Equal(-240, c.GUI_Cam.transform.position.x, 0);
		Test_App.Tap(host, "Menu");
		Assert.False(c.Enable_Side_Menu);
	}

	[Fact]
	public void A_vertical_drag_scrolls_the_menu_within_its_limits_and_taps_nothing()
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap_Engine_Range(host);
		Assert.Equal(1, c.menu_number);

		// A small drag on a button must not count as a tap, so the menu stays 1.
		host.Drag(120, 289, 0, 20);
		Assert.Equal(1, c.menu_number);
		// Dragging up by 120 moves both scrolling objects 0 and 14 to y 120; a longer drag stops
		// at menu 1's limit, and a long drag back stops at 0.
		host.Drag(270, 600, 0, -120);
		Assert.Equal(120, c.ScrollingObjects[0].transform.localPosition.y, 0);
		Assert.Equal(120, c.ScrollingObjects[14].transform.localPosition.y, 0);
		host.Drag(270, 600, 0, -400);
		Assert.Equal(c.MaxScrollDownDistance[1], c.ScrollingObjects[0].transform.localPosition.y, 0);
		host.Drag(270, 300, 0, 900);
		Assert.Equal(0, c.ScrollingObjects[0].transform.localPosition.y, 0);
	}

	[Fact]
	public void Turning_the_device_switches_to_the_landscape_layout_and_back()
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Support Network");
		Assert.True(c.Interactive_Backgrounds[0].activeSelf);

		host.Orient(true);
		Assert.True(c.LandscapeMode);
		Assert.True(c.Interactive_Backgrounds[1].activeSelf);
		Assert.False(c.Interactive_Backgrounds[0].activeSelf);
		Assert.True(host.Shows("Please select a location using the interative map above"));
		Assert.Contains(c.Messenger.messages, m => m.EndsWith("landscape detected"));

		host.Orient(false);
		Assert.False(c.LandscapeMode);
		Assert.True(c.Interactive_Backgrounds[0].activeSelf);
		Assert.Contains(c.Messenger.messages, m => m.EndsWith("portrait detected"));
	}

	[Fact]
	public void The_background_fits_the_screen_and_top_bar_elements_keep_to_their_edge_and_neighbour()
	{
		Player_Host host = Test_App.Start();
		App_Scene s = host.Scene;
		Transform background = s.Screen_Fit.transform, menu = s.Layouts[0].transform, title = s.Layouts[1].transform;
		// The background matches the 540 by 960 portrait screen, and the orthographic size is half
		// the height, 480.
		Assert.Equal(new Vector3(540, 960, 1), background.localScale);
		Assert.Equal(480, s.GUI_Camera.orthographicSize);
		Assert.Equal(-270 + 45, menu.position.x, 1);
		// Title x = menu x + 45 + 2% of the 540 width (10.8) + 110.
		Assert.Equal(menu.position.x + 45 + 540 * 0.02f + 110, title.position.x, 1);

		host.Orient(true);
		Assert.Equal(new Vector3(960, 540, 1), background.localScale);
		Assert.Equal(270, s.GUI_Camera.orthographicSize);
		// Landscape scale is 540 / 960 = 0.5625, so the menu button's height becomes 40 × 0.5625 =
		// 22.5.
		float scale = 540f / 960;
		Assert.Equal(40 * scale, menu.localScale.y, 2);
		Assert.Equal(-480 + 45 * scale, menu.position.x, 1);
		// 270 - 0.5% of 540 (2.7) - 20 × 0.5625 (11.25) gives y = 256.05.
		Assert.Equal(270 - 540 * 0.005f - 20 * scale, menu.position.y, 1);
		Assert.Equal(menu.position.x + 45 * scale + 960 * 0.02f + 110 * scale, title.position.x, 1);

		// After the toggle, turning back to portrait keeps the landscape size of 270 while the
		// background returns to 540 by 960.
		s.Screen_Fit.Toggle_Match_GUI_Cam_To_Screen_Size();
		host.Orient(false);
		Assert.Equal(270, s.GUI_Camera.orthographicSize);
		Assert.Equal(new Vector3(540, 960, 1), background.localScale);
	}
}
