/*
 * Drives a freshly started app through taps, waits and camera poses to check the augmented-reality
 * page. It covers starting AR mode, spinning the engine, toggling the dimension labels, switching
 * label groups by viewpoint, logging the close-up volume, the animation buttons, the link buttons
 * and the word-wrapped instructions label. Every test begins with Open_AR, which starts a new host
 * and checks that the page's menu number is 8. The checks read the scene's components directly as
 * well as the visible text through host.Shows. Time is moved forward with host.Wait and
 * host.Frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AR_Tests
{
	static Player_Host Open_AR()
	{
		Player_Host host = Test_App.Start();
		Test_App.Tap(host, "Augmented Reality / Engine");
		Assert.Equal(8, host.Scene.Controller.menu_number);
		return host;
	}

	/// <summary>
	/// Looks the state up by the name of the clip at that index of the anim array, so index 0 is
	/// the clip that the buttons numbered 1 drive.
	/// </summary>
	static AnimationState Clip(Player_Host host, int index)
	{
		return host.Scene.AR_Animation.GetComponent<Animation>()[host.Scene.AR_Animation.anim[index].name];
	}

	[Fact]
	public void The_AR_page_starts_AR_mode_spins_the_engine_and_toggles_its_dimensions()
	{
		Player_Host host = Open_AR();
		Main_Controller c = host.Scene.Controller;
		Assert.Equal(c.AR_Instructions, Test_App.Text(c.TextFields[0]));
		Assert.True(host.Shows("V12-1800"));
		Test_App.Tap(host, "Start AR");
		Assert.True(c.EnableAR);
		Assert.True(c.ARMenu[0].activeSelf);
		Assert.False(c.TextFields[0].activeSelf);

		Transform engine = c.AR_Objects[0].transform;
		Test_App.Tap(host, "Spin");
		float before = engine.localEulerAngles.y;
		host.Wait(1);
		// One second of spinning must add SpinningSpeed degrees of yaw, wrapped at 360: from 350
		// at a speed of 30 the angle reads 20.
		Assert.Equal((before + c.SpinningSpeed) % 360, engine.localEulerAngles.y, 2);
		Test_App.Tap(host, "Spin");
		before = engine.localEulerAngles.y;
		host.Wait(1);
		// The second Spin tap stops the rotation and puts the spin icon back to its first texture.
		Assert.Equal(before, engine.localEulerAngles.y, 3);
		Assert.Equal(c.Spin_Icon_Texture[0], c.Spin_Icon_Holder.GetComponent<Renderer>().material.GetTexture("_MainTex"));

		Assert.False(c.AR_Dimensions[0].activeSelf);
		Test_App.Tap(host, "Dimensions");
		Assert.True(c.AR_Dimensions.All(d => d.activeSelf));
		Assert.Equal(c.Dimensions_Icon_Texture[1], c.Dimensions_Icon_Holder.GetComponent<Renderer>().material.GetTexture("_MainTex"));
		Assert.True(host.Shows("B - Length: 2,450-2,470 mm"));
		Test_App.Tap(host, "Dimensions");
		Assert.DoesNotContain(c.AR_Dimensions, d => d.activeSelf);

		Test_App.Tap(host, "Menu");
		Test_App.Tap(host, "Augmented Reality Engine");
		Assert.False(c.EnableAR);
		Assert.True(c.TextFields[0].activeSelf);
	}

	[Fact]
	public void Walking_around_the_model_switches_its_label_groups_and_logs_the_close_up_volume()
	{
		Player_Host host = Open_AR();
		Test_App.Tap(host, "Start AR");
		Toggle_Object_Groups_Per_Sequence labels = host.Scene.AR_Labels;
		Assert.True(labels.Upper_Front_Left[0].activeSelf);
		host.AR_Camera_Pose(new Vector3(3, 0, -3));
		Assert.Equal(1, labels.POVangle);
		Assert.True(labels.Upper_Front_Right[0].activeSelf);
		Assert.False(labels.Upper_Front_Left[0].activeSelf);
		host.AR_Camera_Pose(new Vector3(-3, 0, 3));
		Assert.True(labels.Upper_Rear_Left[0].activeSelf);
		Assert.True(host.Shows("Rear left: turbocharger"));
		Assert.False(host.Shows("Front right: heat exchanger"));

		host.AR_Camera_Pose(Vector3.zero);
		host.Wait(1);
		// Exactly one entry message must appear after a second inside the volume, so staying
		// inside must not log it again.
		Assert.Single(host.Scene.Message_Log.messages, m => m.EndsWith("entered engine close-up"));
		host.AR_Camera_Pose(new Vector3(0, 1.5f, -8));
		Assert.EndsWith("exited engine close-up", host.Scene.Message_Log.messages.Last());
	}

	[Fact]
	public void The_animation_buttons_play_by_each_clip_s_play_mode()
	{
		Player_Host host = Open_AR();
		Test_App.Tap(host, "Start AR");
		Test_App.Tap(host, "Play 1");
		host.Wait(3);
		// Three seconds of play leave the clip at time 2 with speed 0, so it stops there instead
		// of running on.
		Assert.Equal(2, Clip(host, 0).time, 3);
		Assert.Equal(0, Clip(host, 0).speed);
		Test_App.Tap(host, "Back 1");
		host.Wait(0.5f);
		Test_App.Tap(host, "Pause 1");
		float paused = Clip(host, 0).time;
		Assert.InRange(paused, 0.5f, 1.5f);
		host.Wait(1);
		Assert.Equal(paused, Clip(host, 0).time);
		Test_App.Tap(host, "Reset 1");
		Assert.Equal(0, Clip(host, 0).time);

		Test_App.Tap(host, "Play 2");
		host.Wait(4);
		Assert.Equal(0, Clip(host, 1).time);
		Assert.True(host.Scene.AR_Animation.ForwardPlayDirection[1]);

		Test_App.Tap(host, "Play 3");
		host.Wait(5);
		// Clip 2 ends at time 4 and its direction flag turns backward, so the next Back 3 runs it
		// down to 0 and turns the flag forward again.
		Assert.Equal(4, Clip(host, 2).time, 3);
		Assert.False(host.Scene.AR_Animation.ForwardPlayDirection[2]);
		Test_App.Tap(host, "Back 3");
		host.Wait(5);
		Assert.Equal(0, Clip(host, 2).time, 3);
		Assert.True(host.Scene.AR_Animation.ForwardPlayDirection[2]);

		Test_App.Tap(host, "Back 2");
		Assert.Equal(-1, Clip(host, 1).speed);
		Assert.InRange(Clip(host, 1).time, 2, 3);
	}

	[Fact]
	public void Link_buttons_open_the_website_and_the_two_stores()
	{
		Player_Host host = Open_AR();
		foreach (string link in new[] { "Visit Website", "Google Play", "App Store" }) Test_App.Tap(host, link);
		Assert.Equal(new[] { "https://www.example.com/engine-guide", "market://details?id=com.example.engineguide", "itms-apps://itunes.apple.com/app/id1234567890" },
			Application.OpenedURLs);
		Assert.Contains("url opened  itms-apps://itunes.apple.com/app/id1234567890", host.Describe());
	}

	[Fact]
	public void The_word_wrap_label_wraps_at_its_column_width_and_rewraps_when_it_changes()
	{
		Player_Host host = Open_AR();
		WordWrap wrap = host.Scene.Word_Wrap;
		Assert.Equal("Hold the device steady and point\nit at the engine marker to place\nthe model on the table", wrap.Final_String);
		Assert.Contains(GUI.Drawn, r => r.Kind == "Label" && r.Text == wrap.Final_String);
		wrap.Max_Column_Width = 20;
		host.Frames(1);
		// At a width of 20 no line is longer: "at the engine marker" takes exactly 20 characters
		// and "steady and point it" takes 19.
		Assert.Equal("Hold the device\nsteady and point it\nat the engine marker\nto place the model\non the table", wrap.Final_String);
	}
}
