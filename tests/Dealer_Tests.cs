/*
 * Exercises dealer login, logout and the dealer catalogue through taps and typing on a freshly
 * started app, checking the controller's logged-in dealer, its menu number and the visible text.
 * Logged_In starts the app, logs in with the password Test_App supplies for that dealer and
 * asserts that the login took. The duplicate-user test writes straight into the users table
 * through the mariadb command-line client, using Online_SQL, and removes its row again in a
 * finally block. The catalogue checks follow menu numbers 10 for models, 11 for ranges and 12 for
 * fitted engines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class Dealer_Tests
{
	static Player_Host Logged_In(string dealer)
	{
		Player_Host host = Test_App.Start();
		Test_App.Login(host, dealer, Test_App.Password(dealer));
		Assert.Equal(dealer, host.Scene.Controller.DealerLoggedIn);
		return host;
	}

	/// <summary>
	/// The SQL is wrapped in double quotes as the -e argument, so statements here use single-quoted
	/// values. The method waits for the client to finish and fails the test on any nonzero exit
	/// code.
	/// </summary>
	static void Online_SQL(string sql)
	{
		Process mariadb = Process.Start(new ProcessStartInfo("mariadb", "app_database -e \"" + sql + "\"") { RedirectStandardError = true });
		mariadb.WaitForExit();
		Assert.Equal(0, mariadb.ExitCode);
	}

	[Theory]
	[InlineData("Gardeno", "Welcome. Logged in as: Gardeno")]
	[InlineData("Princess", "Welcome. Logged in as: Harbourline")]
	public void A_dealer_with_the_right_password_gets_its_own_main_menu(string dealer, string welcome)
	{
		Player_Host host = Logged_In(dealer);
		Assert.Equal(0, host.Scene.Controller.menu_number);
		Assert.True(host.Shows(welcome));
		Assert.True(host.Shows("Fuel Calculator"));
		Assert.True(host.Shows("< Log Out"));
	}

	/// <summary>
	/// The four rows cover a wrong password, an unknown user, an empty password and an empty user
	/// name.
	/// </summary>
	[Theory]
	[InlineData("Gardeno", "flybridge-2024")]
	[InlineData("Nobody", "harbour-2024")]
	[InlineData("Gardeno", "")]
	[InlineData("", "harbour-2024")]
	public void A_wrong_login_clears_the_fields_and_shows_the_warning_for_five_seconds(string user, string password)
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Dealer Login");
		// An empty value is not typed at all, so that field is submitted blank.
		if (user != "") { Test_App.Tap(host, "Tap to enter username"); host.Type(user); }
		if (password != "") { Test_App.Tap(host, "Tap to enter password"); host.Type(password); }
		Test_App.Tap(host, "Login");
		Assert.Equal(string.Empty, c.DealerLoggedIn);
		Assert.Equal(9, c.menu_number);
		Assert.True(host.Shows("Incorrect username or password"));
		Assert.Equal(string.Empty, c.DealerLoginUserName.Text_Field);
		Assert.Equal(string.Empty, c.DealerLoginPassword.Text_Field);
		// The warning must still show after four seconds and be gone after five.
		host.Wait(4);
		Assert.True(host.Shows("Incorrect username or password"));
		host.Wait(1);
		Assert.False(host.Shows("Incorrect username or password"));

		Test_App.Login(host, "Gardeno", "harbour-2024");
		Assert.Equal("Gardeno", c.DealerLoggedIn);
	}

	[Fact]
	public void A_login_with_the_database_out_of_reach_shows_the_warning_and_clears_the_fields()
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		// Port 1 makes the database unreachable, and the failed connection must end the same way
		// as a wrong login.
		c.Online_DB_Connection = "server=localhost; port=1; uid=nobody; database=app_database; SslMode=None;";
		Test_App.Login(host, "Gardeno", Test_App.Password("Gardeno"));
		Assert.Equal(string.Empty, c.DealerLoggedIn);
		Assert.True(host.Shows("Incorrect username or password"));
		Assert.Equal(string.Empty, c.DealerLoginUserName.Text_Field);
	}

	[Fact]
	public void A_user_name_stored_twice_is_refused()
	{
		Online_SQL("INSERT INTO man_table_users VALUES ('Gardeno', 'duplicate')");
		try
		{
			StringWriter log = new StringWriter();
			Player_Host host = Test_App.Start();
			// Standard error is captured after Start, and the refusal message is read from it.
			Console.SetError(log);
			Test_App.Login(host, "Gardeno", "harbour-2024");
			Assert.Equal(string.Empty, host.Scene.Controller.DealerLoggedIn);
			Assert.Contains("Duplicate username found. Access denied.", log.ToString());
		}
		finally
		{
			// Deleting by the 'duplicate' password removes only the added row and leaves the
			// original Gardeno row in place.
			Online_SQL("DELETE FROM man_table_users WHERE Password = 'duplicate'");
		}
	}

	[Fact]
	public void Log_out_returns_to_the_guest_menu()
	{
		Player_Host host = Logged_In("Princess");
		Test_App.Tap(host, "< Log Out");
		Assert.Equal(string.Empty, host.Scene.Controller.DealerLoggedIn);
		Assert.True(host.Shows("Dealer Login"));
		Assert.False(host.Shows("Fuel Calculator"));

		Test_App.Tap(host, "Dealer Login");
		Test_App.Tap(host, "Tap to enter username");
		Test_App.Tap(host, "Menu");
		Test_App.Tap(host, "Support Network");
		Test_App.Tap(host, "Menu");
		// The detour through the login fields, another page and back must not stop the next login
		// from working.
		Test_App.Tap(host, "< Back");
		Test_App.Login(host, "Princess", Test_App.Password("Princess"));
		Assert.Equal("Princess", host.Scene.Controller.DealerLoggedIn);
	}

	[Fact]
	public void The_catalogue_leads_through_a_dealer_s_models_and_ranges_to_the_fitted_engines()
	{
		Player_Host host = Logged_In("Gardeno");
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Dealer Catalogue");
		Assert.Equal(10, c.menu_number);
		Assert.Equal(new[] { "Predator", "Sports Yacht", "Manhattan", "Yacht" }, c.Gardeno_Model_Names);
		Test_App.Tap(host, "Yacht");
		Assert.Equal(11, c.menu_number);
		Assert.Equal(new[] { "75", "80", "88" }, c.Gardeno_Range_Names);
		Assert.Equal(c.Gardeno_Yacht_Pics[2], c.Buttons_Rect_Icon[5].GetComponent<UnityEngine.Renderer>().material.mainTexture);
		Test_App.Tap(host, "88");
		Assert.Equal(12, c.menu_number);
		Assert.True(host.Shows("88"));
		Assert.NotEmpty(c.Available_Engines);
		Assert.All(c.Available_Engines, e => Assert.Contains(e, App_Scene.Engine_Models));
		Test_App.Tap(host, "< Back");
		Test_App.Tap(host, "< Back");
		Assert.Equal(10, c.menu_number);
		Test_App.Tap(host, "Yacht");
		Test_App.Tap(host, "88");
		Test_App.Tap(host, c.Available_Engines[0]);
		// Tapping an engine opens menu 2 with Selected_Engine_Model set to that engine's index in
		// App_Scene.Engine_Models.
		Assert.Equal(2, c.menu_number);
		Assert.Equal(c.Available_Engines[0], App_Scene.Engine_Models[c.Selected_Engine_Model]);
	}

	[Fact]
	public void The_second_dealer_s_catalogue_starts_at_its_ranges_and_goes_back_to_the_main_menu()
	{
		Player_Host host = Logged_In("Princess");
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Fuel Calculator");
		Test_App.Tap(host, "Engine");
		Test_App.Tap(host, "Menu");
		Test_App.Tap(host, "Dealer Catalogue");
		Test_App.Tap(host, "Menu");
		Assert.Equal(11, c.menu_number);
		Assert.Equal(new[] { "P52", "P56", "P68" }, c.Princess_Range_Names);
		Test_App.Tap(host, "P56");
		Assert.Equal(12, c.menu_number);
		Assert.NotEmpty(c.Available_Engines);
		Test_App.Tap(host, "< Back");
		Test_App.Tap(host, "< Back");
		// For this dealer two Backs from the engine page reach the main menu, whereas for Gardeno
		// they reach the model page.
		Assert.Equal(0, c.menu_number);
	}
}
