/*
 * Tests the support network globe (menu 7): one marker object per dealer, each rotated by its
 * latitude and longitude with a pin child set out from the globe centre. Other tests drive the
 * orbit by drag, buttons and keys, the camera zoom with its limits and presets, and the dealer
 * details shown when a marker is tapped. Marker finds scene objects by name, so the marker names
 * double as dealer ids.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Globe_Tests
{
	static Player_Host Open_Globe()
	{
		Player_Host host = Test_App.Start();
		Test_App.Tap(host, "Support Network");
		Assert.Equal(7, host.Scene.Controller.menu_number);
		return host;
	}

	static GameObject Marker(string id)
	{
		// Returns null when no scene object has that name.
		return Engine.SceneObjects.FirstOrDefault(g => g.name == id);
	}

	[Fact]
	public void One_marker_stands_per_dealer_with_coordinates_placed_by_latitude_and_longitude()
	{
		Player_Host host = Open_Globe();
		// The "000" format pads 1 to 12 into D001 to D012, and D013 must not exist.
		string[] ids = Enumerable.Range(1, 12).Select(i => "D" + i.ToString("000")).ToArray();
		Assert.All(ids, id => Assert.NotNull(Marker(id)));
		Assert.Null(Marker("D013"));
		Assert.Equal(12, Engine.SceneObjects.Count(g => g.name == "Pin"));
		Assert.True(Quaternion.Euler(53.5431f, 9.9688f, 0) == Marker("D001").transform.rotation);
		// The pin sits 100 units from Globe_Centre along the marker's rotation applied to (0, 0,
		// -100).
		Assert.Equal(App_Scene.Globe_Centre + Quaternion.Euler(53.5431f, 9.9688f, 0) * new Vector3(0, 0, -100), Marker("D001").transform.GetChild(0).position);
		Assert.Equal(new Vector3(8, 8, 8), Marker("D001").transform.GetChild(0).localScale);
		Assert.True(host.Shows("D003"));
	}

	[Fact]
	public void A_drag_turns_the_globe_only_while_its_background_is_held()
	{
		Player_Host host = Open_Globe();
		Transform centre = host.Scene.Orbit.OrbitCentre;
		// A drag starting at y 800 leaves the yaw at 0, while the same drag from y 360 in the
		// third call turns the centre and sets Freeze.
		host.Drag(270, 800, 200, 0);
		Assert.Equal(0, centre.localEulerAngles.y, 3);
		float x = host.Find("D001").X;
		// This drag moves marker D001 more than 10 to the right on screen while the orbit centre's
		// yaw stays at 0.
		host.Drag(270, 360, 100, 0, 2);
		Assert.Equal(0, centre.localEulerAngles.y, 3);
		Assert.True(host.Find("D001").X > x + 10);
		host.Drag(270, 360, 200, 0);
		Assert.NotEqual(0, centre.localEulerAngles.y, 1);
		Assert.True(host.Scene.Orbit.Freeze);
	}

	[Fact]
	public void Tapping_a_marker_shows_that_dealer_wrapped_to_the_column_and_landscape_rewraps()
	{
		Player_Host host = Open_Globe();
		Main_Controller c = host.Scene.Controller;
		// A tap where no marker stands returns no error and leaves LastIDNR empty.
		Assert.Null(host.Run("tap 263 417"));
		Assert.Equal(string.Empty, c.LastIDNR);
		Test_App.Tap(host, "D003");
		Assert.Equal("D003", c.LastIDNR);
		Assert.Equal("Italy", c.Dealership_Details[0]);
		Assert.Contains("City: Genoa", Test_App.Text(c.TextFields[3]));

		Test_App.Tap(host, "D004");
		// Portrait details carry line breaks to fit the column; after turning to landscape the
		// same lines are joined with spaces.
		Assert.Equal("Taller Maritimo Es Portitxol\nMotores y Servicio", c.Dealership_Details[1]);
		Assert.Equal("Carrer del Moll de les\nGavines 9", c.Dealership_Details[2]);
		// A missing email is stored and shown as n/a.
		Assert.Equal("n/a", c.Dealership_Details[7]);
		Assert.EndsWith("Email: n/a", Test_App.Text(c.TextFields[3]));

		host.Orient(true);
		Assert.Equal("Taller Maritimo Es Portitxol Motores y Servicio", c.Dealership_Details[1]);
		Assert.Contains("Street: Carrer del Moll de les Gavines 9", Test_App.Text(c.TextFields_LANDSCAPE[1]));

		Application.platform = RuntimePlatform.OSXPlayer;
		Test_App.Tap(host, "D003");
		Assert.Equal("Italy", c.Dealership_Details[0]);
	}

	[Fact]
	public void Zoom_stays_within_its_limits_reaches_presets_and_resizes_the_markers()
	{
		Player_Host host = Open_Globe();
		Transform cam = host.Scene.Globe_Camera.transform;
		Transform pin = Marker("D001").transform.GetChild(0);
		// Holding Zoom + stops the camera at z -140 with pins scaled to 4, and Zoom - stops it at
		// -460 with a scale of 12; the later wait shows it stays there.
		host.Hold("Zoom +", 3);
		Assert.Equal(-140, cam.localPosition.z, 3);
		Assert.Equal(4, pin.localScale.x, 3);
		host.Hold("Zoom -", 5);
		Assert.Equal(-460, cam.localPosition.z, 3);
		Assert.Equal(12, pin.localScale.x, 3);
		host.Wait(1);
		Assert.Equal(-460, cam.localPosition.z, 3);

		// Near and Far bring the camera to -180 and -420, and autoZooming is false once it
		// arrives.
		Test_App.Tap(host, "Near");
		host.Wait(5);
		Assert.Equal(-180, cam.localPosition.z, 2);
		Assert.False(host.Scene.Zoom.autoZooming);
		Test_App.Tap(host, "Far");
		host.Wait(5);
		Assert.Equal(-420, cam.localPosition.z, 2);
	}

	[Fact]
	public void The_orbit_spins_turns_by_buttons_and_keys_and_clamps_its_pitch()
	{
		Player_Host host = Open_Globe();
		Transform centre = host.Scene.Orbit.OrbitCentre;
		Test_App.Tap(host, "Spin");
		float before = centre.localEulerAngles.y;
		host.Wait(1);
		Assert.NotEqual(before, centre.localEulerAngles.y, 1);
		Test_App.Tap(host, "Spin");
		before = centre.localEulerAngles.y;
		host.Wait(1);
		Assert.Equal(before, centre.localEulerAngles.y, 3);

		host.Hold("Left", 1);
		// Euler angles read back in the range 0 to 360, so a left turn from near 0 can show up as
		// a value above before + 180.
		Assert.True(centre.localEulerAngles.y < before - 1 || centre.localEulerAngles.y > before + 180);
		before = centre.localEulerAngles.y;
		host.Wait(1);
		Assert.Equal(before, centre.localEulerAngles.y, 3);

		host.Key(KeyCode.RightArrow, true);
		host.Key(KeyCode.RightArrow, false);
		Assert.NotEqual(before, centre.localEulerAngles.y, 1);

		// Long holds show the pitch clamped at Vertical_Max_Angle and Vertical_Min_Angle.
		host.Hold("Up", 20);
		Assert.Equal(host.Scene.Orbit.Vertical_Max_Angle, centre.localEulerAngles.x, 1);
		host.Hold("Down", 40);
		Assert.Equal(host.Scene.Orbit.Vertical_Min_Angle, centre.localEulerAngles.x, 1);
	}
}
