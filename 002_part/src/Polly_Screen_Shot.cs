/*
 * Takes one screenshot when every key in Trigger_Keys is held at once, then hides the listed GUI
 * objects. Capture_Screen latches after a capture so that holding the keys does not repeat it;
 * once all keys are up, it clears and the objects are shown again.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Polly_Screen_Shot : MonoBehaviour
{
	public String Save_Directory = "c:/"; // directory for saving the image
	public String Save_Naming; // name prefix of the image; date and time are appended
	public String Save_File_Type = "png"; // file type of the image
	public int Screenshot_Scale_Multiplier = 1; // multiply the size of the image
	public KeyCode[] Trigger_Keys;
	public bool[] Triggered;
	public bool Capture_Screen;
	public GameObject[] Toggle_GUI_Objects;
	private int list;
	public int counter;

	public void Start ()
	{
		// Triggered runs parallel to Trigger_Keys, with one held flag per key, so Trigger_Keys
		// must be set before Start.
		Triggered = new bool [Trigger_Keys.Length];
		Capture_Screen = false;
	}

	public void Update ()
	{
		for (list = 0; list < Trigger_Keys.Length; list++)
		{
			if (Input.GetKeyDown(Trigger_Keys[list]))
				Triggered[list] = true;
			if (Input.GetKeyUp(Trigger_Keys[list]))
				Triggered[list] = false;
		}

		counter = 0;
		for (list = 0; list < Triggered.Length; list++) if (Triggered[list]) counter += 1;

		// With an empty Trigger_Keys, a counter of 0 equals the length, and the release branch
		// below then clears the latch in the same frame.
		if (counter == Trigger_Keys.Length && !Capture_Screen)
		{
			print("triggered to capture once until keys released");
			Capture_Screen = true;
			// The name is the directory, the prefix, then year-month-day and hour_minute_second
			// without zero padding, then the extension; the multiplier scales the resolution.
			Application.CaptureScreenshot(Save_Directory+Save_Naming+
				"_"+DateTime.Now.Year+"-"+DateTime.Now.Month+"-"+DateTime.Now.Day+
			   "_"+DateTime.Now.Hour+"_"+DateTime.Now.Minute+"_"+DateTime.Now.Second+"."+Save_File_Type, Screenshot_Scale_Multiplier);

			for (list = 0; list < Toggle_GUI_Objects.Length; list++)
				Toggle_GUI_Objects[list].SetActive(false);
		}

		if (counter == 0 && Capture_Screen)
		{
			print("all keys released, re-enable capture");
			Capture_Screen = false;

			for (list = 0; list < Toggle_GUI_Objects.Length; list++)
				Toggle_GUI_Objects[list].SetActive(true);
		}
	}
}
