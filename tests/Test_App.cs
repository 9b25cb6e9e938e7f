using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Starts the app as the Player does and answers what the screen shows.</summary>
static class Test_App
{
	/// <summary>A fresh scene past the splash screen, on the guest main menu. Logs are dropped.</summary>
	public static Player_Host Start()
	{
		Console.SetError(TextWriter.Null);
		Player_Host host = new Player_Host(App_Scene.Find_Repository());
		host.Wait(3);
		return host;
	}

	public static string Text(GameObject g)
	{
		return g.GetComponent<TextMesh>().text;
	}

	/// <summary>The shown texts (not GUI, lines or markers), in screen order.</summary>
	public static string[] Texts(Player_Host host)
	{
		return host.Screen_Items().Where(s => s.Kind == "text").OrderBy(s => s.Y).ThenBy(s => s.X).Select(s => s.Text).ToArray();
	}

	public static void Tap(Player_Host host, string text)
	{
		Assert.Null(host.Run("tap " + text));
	}

	/// <summary>The main menu's engine range button, tapped by what it shows.</summary>
	public static void Tap_Engine_Range(Player_Host host)
	{
		Main_Controller c = host.Scene.Controller;
		Tap(host, Text(c.Buttons_Square_Icon_Text[c.DealerLoggedIn == string.Empty ? 2 : 3]));
	}

	/// <summary>The test accounts' passwords, as the README gives them.</summary>
	public static string Password(string dealer)
	{
		return dealer == "Gardeno" ? "harbour-2024" : "flybridge-2024";
	}

	public static void Login(Player_Host host, string user, string password)
	{
		if (host.Scene.Controller.menu_number != 9) Tap(host, "Dealer Login");
		Tap(host, "Tap to enter username");
		host.Type(user);
		Tap(host, "Tap to enter password");
		host.Type(password);
		Tap(host, "Login");
	}
}
