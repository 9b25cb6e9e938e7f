/*
 * Each frame stretches this object's x and y scale to the screen's pixel width and height. While
 * Match_GUI_Cam_To_Screen_Size is on, it also sets every camera in GUI_Cam to an orthographic size
 * of half the screen height, so one world unit spans one pixel vertically.
 */
using System;
using UnityEngine;

[System.Serializable]
public class adjust_object_scale_to_screen_size : MonoBehaviour
{
	public float width;
	public float height;
	public float aspect_ratio;
	public float aspect_ratio_crossover;
	public Camera[] GUI_Cam;
	public bool Match_GUI_Cam_To_Screen_Size;

	public void Start ()
	{
		// Forces the flag on at start even if the inspector left it off.
		Match_GUI_Cam_To_Screen_Size = true; // This will default it to start as true. A la, scaling alters the size of GUI_Cam
	}

	public void Update ()
	{
		width = Screen.width;
	 	height = Screen.height;
	 	aspect_ratio = width / height;

		Vector3 scale_x = transform.localScale;
		scale_x.x = width;
		transform.localScale = scale_x;
		Vector3 scale_y = transform.localScale;
		scale_y.y = height;
		transform.localScale = scale_y;

		if (Match_GUI_Cam_To_Screen_Size)
		{
			for (int GUI_Camera = 0; GUI_Camera < GUI_Cam.Length; GUI_Camera += 1)
			{
				GUI_Cam[GUI_Camera].GetComponent<Camera>().orthographicSize = height/2;
			}
		}
	}

	/// <summary>
	/// Flips the flag; while it is off, the cameras keep the last size that was set.
	/// </summary>
	public void Toggle_Match_GUI_Cam_To_Screen_Size ()
	{
		if (Match_GUI_Cam_To_Screen_Size)
		{
			Match_GUI_Cam_To_Screen_Size = false;
		}
		else
		{
			Match_GUI_Cam_To_Screen_Size = true;
		}
	}
}
