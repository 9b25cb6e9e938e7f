/*
 * Tests the fuel calculator (menu 13) that dealers reach after logging in. Each pick narrows the
 * other inputs, and Available reads the four "Choices Available" counts (boat range, engine model,
 * RPM and speed) from either side of the holder arrays. Pick taps labels in order, so a whole path
 * through the pickers fits in one call. Results show as on-screen text checked with host.Shows.
 */
using System.Linq;
using Xunit;

public class Fuel_Calculator_Tests
{
	static Player_Host Open(string dealer)
	{
		Player_Host host = Test_App.Start();
		// Test_App.Login opens the login page first unless menu 9 is already showing.
		Test_App.Login(host, dealer, Test_App.Password(dealer));
		Test_App.Tap(host, "Fuel Calculator");
		Assert.Equal(13, host.Scene.Controller.menu_number);
		return host;
	}

	static string[] Available(Main_Controller c, int side = 0)
	{
		// side indexes each holder array; after turning to landscape, side 1 must show the same
		// counts as side 0.
		return new[] { c.Fuel_Calc_Boat_Range_Available_Selection_Text_Holder, c.Fuel_Calc_Engine_Model_Available_Selection_Text_Holder,
			c.Fuel_Calc_RPM_Available_Selection_Text_Holder, c.Fuel_Calc_Speed_Available_Selection_Text_Holder }.Select(h => Test_App.Text(h[side])).ToArray();
	}

	static void Pick(Player_Host host, params string[] taps)
	{
		foreach (string tap in taps) Test_App.Tap(host, tap);
	}

	[Fact]
	public void A_full_pick_narrows_the_choices_to_one_consumption_and_range()
	{
		Player_Host host = Open("Gardeno");
		Main_Controller c = host.Scene.Controller;
		// With nothing picked the counts are 6, 7, 5 and 10, and consumption reads n/a.
		Assert.Equal(new[] { "6 Choices Available", "7 Choices Available", "5 Choices Available", "10 Choices Available" }, Available(c));
		Assert.True(host.Shows("Fuel Consumption: n/a"));

		// Boat model then range narrows the counts to 1, 2, 4 and 5; range stays n/a until an RPM
		// and speed are picked.
		Pick(host, "Boat", "Predator", "68");
		Assert.Equal("Predator 68", Test_App.Text(c.Fuel_Calc_Boat_Range_Selection_Text_Holder[0]));
		Assert.Equal(new[] { "1 Choices Available", "2 Choices Available", "4 Choices Available", "5 Choices Available" }, Available(c));
		Assert.True(host.Shows("Range: n/a"));

		Pick(host, "Engine", "V8-1200");
		Assert.Equal(new[] { "1600", "1900", "2100", "2300" }, Fuel_Lists(host, "RPM"));
		Pick(host, "1900", "Speed", "24");
		Assert.Equal("24", Test_App.Text(c.Fuel_Calc_Speed_Selection_Text_Holder[0]));
		Assert.True(host.Shows("Fuel Consumption: 190 l/h"));
		Assert.True(host.Shows("Range: 500 miles"));

		Test_App.Tap(host, "Show Results");
		// Show Results scrolls to menu 13's maximum scroll distance.
		Assert.Equal(c.MaxScrollDownDistance[13], c.ScrollingObjects[0].transform.localPosition.y);
		host.Orient(true);
		Assert.Equal(Available(c, 0), Available(c, 1));
		Assert.True(host.Shows("Fuel Consumption: 190 l/h"));
		Test_App.Tap(host, "Clear Results");
		// Concatenating the five selections yields an empty string only if each of them is empty
		// or null.
		Assert.Equal(string.Empty, c.Fuel_Calc_Boat_Model_Selection + c.Fuel_Calc_Boat_Range_Selection + c.Fuel_Calc_Engine_Model_Selection + c.Fuel_Calc_RPM_Selection + c.Fuel_Calc_Speed_Selection);
		Assert.True(host.Shows("Fuel Consumption: n/a"));
	}

	/// <summary>Opens a picker from the calculator and returns its list (rows with a 0 left out).</summary>
	static string[] Fuel_Lists(Player_Host host, string row)
	{
		Test_App.Tap(host, row);
		Main_Controller c = host.Scene.Controller;
		// Any row name other than RPM, Speed or Engine falls back to the boat range list.
		return row == "RPM" ? c.Fuel_Calc_RPM_List : row == "Speed" ? c.Fuel_Calc_Speed_List : row == "Engine" ? c.Fuel_Calc_Engine_Model_List : c.Fuel_Calc_Boat_Range_List;
	}

	[Fact]
	public void The_second_dealer_picks_a_range_straight_away()
	{
		Player_Host host = Open("Princess");
		// For this dealer, tapping Boat after an engine opens menu 15 straight away, and Back
		// keeps the engine already picked.
		Pick(host, "Engine", "V8-1200", "Boat");
		Assert.Equal(15, host.Scene.Controller.menu_number);
		Pick(host, "< Back");
		Assert.Equal("V8-1200", host.Scene.Controller.Fuel_Calc_Engine_Model_Selection);
		Pick(host, "Boat", "P56", "RPM", "1900");
		Assert.True(host.Shows("Fuel Consumption: 190 l/h"));
		Assert.True(host.Shows("Range: 360 miles"));
	}

	[Fact]
	public void Clear_selection_empties_its_input_and_only_entering_from_elsewhere_clears_them_all()
	{
		Player_Host host = Open("Gardeno");
		Main_Controller c = host.Scene.Controller;
		Pick(host, "Boat", "Predator", "68", "Engine", "V8-1200", "RPM", "1900", "Speed", "24");

		// Opening each picker and backing out returns to menu 13 and keeps all five selections.
		foreach (string row in new[] { "Boat", "Engine", "RPM", "Speed" })
		{
			Pick(host, row, "< Back");
			Assert.Equal(13, c.menu_number);
			Assert.Equal("Predator 68 V8-1200 1900 24", string.Join(" ", c.Fuel_Calc_Boat_Model_Selection, c.Fuel_Calc_Boat_Range_Selection,
				c.Fuel_Calc_Engine_Model_Selection, c.Fuel_Calc_RPM_Selection, c.Fuel_Calc_Speed_Selection));
		}
		// Clear Selection empties only its own input: clearing Engine leaves the range at 68, and
		// clearing Boat empties both model and range.
		Pick(host, "Speed", "Clear Selection");
		Assert.Equal(string.Empty, c.Fuel_Calc_Speed_Selection);
		Pick(host, "RPM", "Clear Selection");
		Assert.Equal(string.Empty, c.Fuel_Calc_RPM_Selection);
		Pick(host, "Engine", "Clear Selection");
		Assert.Equal(string.Empty, c.Fuel_Calc_Engine_Model_Selection);
		Assert.Equal("68", c.Fuel_Calc_Boat_Range_Selection);
		Pick(host, "Boat", "Clear Selection");
		Assert.Equal(string.Empty, c.Fuel_Calc_Boat_Model_Selection + c.Fuel_Calc_Boat_Range_Selection);

		// Back from the calculator goes to the main menu, and entering again from there clears
		// every input and restores the count of 6.
		Pick(host, "Boat", "Predator", "68", "< Back");
		Assert.Equal(0, c.menu_number);
		Test_App.Tap(host, "Fuel Calculator");
		Assert.Equal(string.Empty, c.Fuel_Calc_Boat_Range_Selection);
		Assert.True(host.Shows("6 Choices Available"));
	}
}
