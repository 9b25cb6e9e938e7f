/*
 * Tests the helpers: the message log's timestamps, timeout and clear button, typing into an
 * Editable3DText with backspace, length limit, digit filter, password mask and blinking cursor,
 * and the Control+P screenshot that hides the log while the keys are held.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Helper_Tests
{
	[Fact]
	public void The_message_log_stamps_lines_drops_them_after_the_timeout_and_clears_on_demand()
	{
		Player_Host host = Test_App.Start();
		On_Screen_Message_Display log = host.Scene.Message_Log;
		log.AddMessage("first check");
		// The stamp is a four-digit year, one- or two-digit date and time parts, an "s", then " |
		// " and the message.
		Assert.Matches(new Regex(@"^\d{4}-\d{1,2}-\d{1,2}_\d{1,2}:\d{1,2}:\d{1,2}s \| first check$"), log.messages.Last());
		host.Frames(1);
		Assert.True(host.Shows(log.messages.Last()));
		// After this wait every message has timed out and the log is empty.
		host.Wait(9);
		Assert.Empty(log.messages);

		log.AddMessage("one");
		log.AddMessage("two");
		Assert.Matches(new Regex(@"^\d{4}-\d{1,2}-\d{1,2}_\d{1,2}:\d{1,2}:\d{1,2}s \| one$"), log.messages[0]);
		host.Frames(1);
		// The clear button empties the log and then hides itself.
		Test_App.Tap(host, "clear");
		Assert.Empty(log.messages);
		Assert.False(host.Shows("clear"));
	}

	[Fact]
	public void A_text_field_takes_typing_backspace_and_its_limits_masks_a_password_and_blinks_its_cursor()
	{
		Player_Host host = Test_App.Start();
		Main_Controller c = host.Scene.Controller;
		Test_App.Tap(host, "Dealer Login");
		Editable3DText user = c.DealerLoginUserName, password = c.DealerLoginPassword;
		Test_App.Tap(host, "Tap to enter username");
		Assert.True(user.Editable);
		// Four samples half a unit apart catch both the "|" cursor and the blank phase.
		string[] blink = Enumerable.Range(0, 4).Select(i => { host.Wait(0.5f); return Test_App.Text(user.gameObject); }).ToArray();
		Assert.Contains("|", blink);
		Assert.Contains("", blink);

		// "\b" removes the last character, so "Gardenoo" becomes "Gardeno".
		host.Type("Gardenoo\b");
		Assert.Equal("Gardeno", user.Text_Field);
		host.Type(new string('x', 30));
		Assert.Equal(user.word_limit, user.Text_Field.Length);
		user.Reset();
		user.Textfield_Status(true);
		// With OnlyNumbers set, non-digits are dropped: "a1-b2" becomes "12".
		user.OnlyNumbers = true;
		host.Type("a1-b2");
		Assert.Equal("12", user.Text_Field);

		Test_App.Tap(host, "Tap to enter password");
		Assert.False(user.Editable);
		host.Type("1234");
		// Every character but the last typed one is masked, so "1234" shows as "***4"; tapping the
		// field masks the last one too.
		Assert.Equal("***4", password.Hidden_Text_Field);
		Assert.StartsWith("***4", Test_App.Text(password.gameObject));
		Test_App.Tap(host, "***4");
		Assert.Equal("****", Test_App.Text(password.gameObject));

		Test_App.Tap(host, "****");
		// "\n" submits the form, which ends editing; these credentials are rejected.
		host.Type("\n");
		Assert.False(password.Editable);
		Assert.True(host.Shows("Incorrect username or password"));
	}

	[Fact]
	public void Holding_the_key_combination_saves_one_screenshot_and_hides_the_message_log_meanwhile()
	{
		Player_Host host = Test_App.Start();
		string folder = host.Scene.Screenshot.Save_Directory;
		// Files already in the folder are recorded first, so only the new screenshot is counted
		// and deleted.
		string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
		host.Key(KeyCode.LeftControl, true);
		Assert.Empty(Application.CapturedScreenshots);
		host.Key(KeyCode.P, true);
		host.Wait(1);
		string[] made = Directory.GetFiles(folder).Except(before).ToArray();
		try
		{
			Assert.Single(made);
			// The first bytes must match the PNG file signature.
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(made[0]).Take(4));
			Assert.False(host.Scene.Message_Log.gameObject.activeSelf);
			host.Key(KeyCode.P, false);
			// The log stays hidden until Control is released too.
			Assert.False(host.Scene.Message_Log.gameObject.activeSelf);
			host.Key(KeyCode.LeftControl, false);
			Assert.True(host.Scene.Message_Log.gameObject.activeSelf);
		}
		finally
		{
			foreach (string file in made) File.Delete(file);
		}
	}
}
