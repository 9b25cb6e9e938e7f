/*
 * Turns and pans a pivot transform that the camera orbits, driven by an automatic rotation rate
 * plus keyboard, mouse or touch input. Each frame it first maps the zoom camera's local z to a
 * rotation speed, then applies the automatic Rotation unless manual input is active, then reads
 * input for the running platform, and last clamps the pitch to the vertical limits. Public methods
 * set Rotation and Resting, which the automatic step and Release read back. Start must run before
 * Update because it derives the two ranges the speed mapping uses.
 */
using UnityEngine;

public class Orbit_Camera_Controller : MonoBehaviour 
{
	/// <summary>
	/// x is the speed at the nearest zoom and y the speed at the farthest; Start stores y minus x
	/// as the range.
	/// </summary>
	public Vector2 RotateSpeedMultiplier_Limits;
	public float RotateSpeedMultiplier = 3f, RotateSpeedMultiplier_Range;
	
	public Camera_Zoom ZoomCam;
	/// <summary>
	/// Compared with the zoom camera's local z; the rotation speed is recalculated on frames where
	/// the two differ.
	/// </summary>
	public float Last_ZoomCam_Position;
	/// <summary>
	/// Zoom limits as positive distances, compared against the negated local z of the zoom camera.
	/// </summary>
	public Vector2 Zoom_Boundary;
	public float Zoom_Boundary_Range, Zoom_Level;
	
	public Transform OrbitCentre;
	/// <summary>
	/// Rotation is the automatic Euler rate applied each frame before scaling, Resting is the rate
	/// Release restores, and Spin is the rate ToggleSpin and SpinCamera switch to.
	/// </summary>
	public Vector3 Rotation, Resting, Spin;
	public bool ManualOverride, Freeze, EnableManualOverride = true;
	public int Vertical_Max_Angle, Vertical_Min_Angle;

	public float Panning_Factor;
	public Vector3 Last_Mouse_Position, Current_Mouse_Position, Delta_Mouse_Position;

	
	void Start() 
	{
		// Mouse dragging and one-finger rotation stay blocked until Freeze is set false.
		Freeze = true;
		// Both ranges are computed once; a Zoom_Boundary with equal x and y gives a range of 0,
		// which makes Zoom_Level infinite or NaN.
		Zoom_Boundary_Range = Zoom_Boundary.y - Zoom_Boundary.x;
		RotateSpeedMultiplier_Range = RotateSpeedMultiplier_Limits.y - RotateSpeedMultiplier_Limits.x;
	}
	
	void Update()
	{
		if(ZoomCam.transform.localPosition.z != Last_ZoomCam_Position)
		{
			// Example: Zoom_Boundary (2, 10) and speed limits (1, 5) with local z -6 give pos 4,
			// Zoom_Level 0.5, multiply 2 and speed 3. The mapping is linear, so positions outside
			// the boundary give speeds outside the limits.
			float pos = (-ZoomCam.transform.localPosition.z) - Zoom_Boundary.x;
			Zoom_Level = pos / Zoom_Boundary_Range;
			
			float multiply = Zoom_Level * RotateSpeedMultiplier_Range;
			RotateSpeedMultiplier = multiply + RotateSpeedMultiplier_Limits.x;
		}
		if(!ManualOverride)
		{
			OrbitCentre.Rotate(Rotation * Time.deltaTime * RotateSpeedMultiplier * 2);
			// Zeroes roll, which local rotations about combined pitch and yaw axes otherwise build
			// up.
			OrbitCentre.transform.localEulerAngles = new Vector3(OrbitCentre.transform.localEulerAngles.x, OrbitCentre.transform.localEulerAngles.y, 0);
		}

		if(Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer 
			|| Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXEditor 
			|| Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.OSXPlayer) 
		{
			if(EnableManualOverride)
			{
				// A dead zone of 0.1 on each axis; input inside it is ignored here and counts as
				// released for the check after the platform branches.
				if (Input.GetAxis("Horizontal") < -0.1 || Input.GetAxis("Horizontal") > 0.1) 
				{
					ManualOverride = true;
					OrbitCentre.Rotate(new Vector3(0, -Input.GetAxis("Horizontal"), 0) * Time.deltaTime * (RotateSpeedMultiplier * 2));
					OrbitCentre.transform.localEulerAngles = new Vector3(OrbitCentre.transform.localEulerAngles.x, OrbitCentre.transform.localEulerAngles.y, 0);
				}
				if(Input.GetAxis("Vertical") < -0.1 || Input.GetAxis("Vertical") > 0.1)
				{
					ManualOverride = true;
					OrbitCentre.Rotate(new Vector3(Input.GetAxis("Vertical"), 0, 0) * Time.deltaTime * RotateSpeedMultiplier * 2);

					float v = 0f;
					if(OrbitCentre.localEulerAngles.x < 180f)
						v += 360f;
					v += OrbitCentre.localEulerAngles.x;
				}

				// Recording the press position first makes the first drag frame's delta zero
				// instead of jumping from a stale position.
				if(Input.GetButtonDown("Fire1"))
				{
					Last_Mouse_Position = Input.mousePosition;
				}
				if(Input.GetButton("Fire1") && !Freeze)
				{
					Current_Mouse_Position = Input.mousePosition;
					Delta_Mouse_Position = Current_Mouse_Position - Last_Mouse_Position;
					Last_Mouse_Position = Input.mousePosition;
					// Drag adds directly to the Euler angles, with vertical motion scaled by 0.6.
					// Example: a 10-pixel drag to the right at speed 3 adds 0.3 degrees of yaw.
					OrbitCentre.transform.localEulerAngles += new Vector3(-Delta_Mouse_Position.y * 0.6f, Delta_Mouse_Position.x, 0) * (RotateSpeedMultiplier / 100);
				}
				
				if(Input.GetButtonDown("Fire3")) 
				{
					Last_Mouse_Position = Input.mousePosition;
				}
				if(Input.GetButton("Fire3"))
				{
					Current_Mouse_Position = Input.mousePosition;
					Delta_Mouse_Position = Current_Mouse_Position - Last_Mouse_Position;
					Last_Mouse_Position = Input.mousePosition;
					// Panning moves the pivot along this object's right axis by the horizontal
					// drag only; vertical drag has no effect.
					OrbitCentre.transform.position += transform.right * -Delta_Mouse_Position.x * Panning_Factor;
				}
				
				// Releasing the left mouse button restores Rotation to Resting, ending any
				// direction set by RotateLeft, RotateRight, RotateUp or RotateDown.
				if(Input.GetMouseButtonUp(0))
				{
					Release();
				}
			}
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			if(EnableManualOverride)
			{
				if(Input.touchCount == 1) 
				{
					if(Input.GetTouch(0).phase == TouchPhase.Moved && !Freeze) 
					{
						ManualOverride = true;
						OrbitCentre.Rotate((new Vector3(-Input.GetTouch(0).deltaPosition.y, Input.GetTouch(0).deltaPosition.x, 0)) * Time.deltaTime * RotateSpeedMultiplier);
						OrbitCentre.transform.localEulerAngles = new Vector3(OrbitCentre.transform.localEulerAngles.x, OrbitCentre.transform.localEulerAngles.y, 0);

						float v = 0f;
						if(OrbitCentre.localEulerAngles.x < 180)
							v += 360;
						v += OrbitCentre.localEulerAngles.x;
					}
				}
				// Two fingers pan only when both are moving, using the first finger's horizontal
				// delta.
				if(Input.touchCount >= 2) 
				{
					if(Input.GetTouch(0).phase == TouchPhase.Moved) 
					{
						if(Input.GetTouch(1).phase == TouchPhase.Moved) 
						{
							OrbitCentre.transform.position += transform.right * -Input.GetTouch(0).deltaPosition.x * Panning_Factor;
						}
					}
				}
			}
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			if(EnableManualOverride)
			{
				if(Input.touchCount == 1) 
				{
					if(Input.GetTouch(0).phase == TouchPhase.Moved && !Freeze) 
					{
						ManualOverride = true;
						// The iPhone rate carries an extra factor of 0.1, so the same swipe turns
						// the pivot ten times less than on Android.
						OrbitCentre.Rotate((new Vector3(-Input.GetTouch(0).deltaPosition.y, Input.GetTouch(0).deltaPosition.x, 0)) * Time.deltaTime * RotateSpeedMultiplier * 0.1f);
						OrbitCentre.transform.localEulerAngles = new Vector3(OrbitCentre.transform.localEulerAngles.x, OrbitCentre.transform.localEulerAngles.y, 0);
						
						float v = 0f;
						if(OrbitCentre.localEulerAngles.x < 180)
							v += 360;
						v += OrbitCentre.localEulerAngles.x;
					}
				}
				if(Input.touchCount >= 2) 
				{ 
					if(Input.GetTouch(0).phase == TouchPhase.Moved) 
					{
						if(Input.GetTouch(1).phase == TouchPhase.Moved) 
						{
							OrbitCentre.transform.position += transform.right * -Input.GetTouch(0).deltaPosition.x * Panning_Factor;
						}
					}
				}
			}
		}
		
		// ManualOverride ends once no arrow key is held and no finger touches the screen.
		if (Input.GetAxis("Horizontal") > -0.1 && Input.GetAxis("Horizontal") < 0.1 && Input.GetAxis("Vertical") > -0.1 && Input.GetAxis("Vertical") < 0.1 && Input.touchCount == 0) 
		{
			ManualOverride = false;
		}

		// Euler x is reported in 0 to 360, so this fires only for a minimum above 180, i.e. a
		// wrapped negative pitch. Example: with Vertical_Min_Angle 300, x 290 is set to 300, while
		// x 20 is left alone because it is not above 180.
		if(OrbitCentre.localEulerAngles.x < Vertical_Min_Angle)
		{
			if(OrbitCentre.localEulerAngles.x > 180)
			{
				Release();
				OrbitCentre.localEulerAngles = new Vector3(Vertical_Min_Angle,OrbitCentre.localEulerAngles.y, OrbitCentre.localEulerAngles.z);
			}
		}
		// Example: with Vertical_Max_Angle 80, x 85 is set back to 80, while x 350 is left alone
		// because it is not below 180. Release stops any held RotateUp or RotateDown at the limit.
		if(OrbitCentre.localEulerAngles.x > Vertical_Max_Angle)
		{
			if(OrbitCentre.localEulerAngles.x < 180)
			{
				Release();
				OrbitCentre.localEulerAngles = new Vector3(Vertical_Max_Angle,OrbitCentre.localEulerAngles.y, OrbitCentre.localEulerAngles.z);
			}
		}
	}



	/// <summary>
	/// Switches between Spin and no rotation based on whether Resting is zero; if Spin is zero the
	/// toggle stays at zero.
	/// </summary>
	public void ToggleSpin()
	{
		print ("ToggleSpin");
		
		if(Resting == Vector3.zero)
		{
			Resting = Spin;
			Rotation = Resting;
		}
		else
		{
			Resting = Vector3.zero;
			Rotation = Resting;
		}
	}
	
	/// <summary>
	/// The Rotate methods change Rotation but not Resting, so Release returns to the resting spin.
	/// </summary>
	public void RotateLeft()
	{
		print ("RotateLeft");
		Rotation = new Vector3(0,-1,0);
	}
	
	public void RotateRight()
	{
		print ("RotateRight");
		Rotation = new Vector3(0,1,0);
	}
	
	public void RotateUp()
	{
		print ("RotateUp");
		if(((OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle)) || ((OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle)))
		{
			print ("OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle || OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle");
			// A positive x rate raises Euler x, so this keeps turning until the maximum-angle
			// check in Update calls Release.
			Rotation = new Vector3(1,0,0);
			
			float v = 0f;
			if(OrbitCentre.localEulerAngles.x < 180)
				v += 360;
			v += OrbitCentre.localEulerAngles.x;
		}
	}
	
	public void RotateDown()
	{
		print ("RotateDown");
		if(((OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle)) || ((OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle)))
		{
			print ("OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle || OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle");
			// A negative x rate wraps Euler x below 360, so this keeps turning until the
			// minimum-angle check in Update calls Release.
			Rotation = new Vector3(-1,0,0);
			
			float v = 0f;
			if(OrbitCentre.localEulerAngles.x < 180)
				v += 360;
			v += OrbitCentre.localEulerAngles.x;
		}
	}
	
	public void Release()
	{
		print ("Release");
		Rotation = Resting;
	}
	
	public void StopSpinning()
	{
		print ("StopSpinning");
		Resting = Vector3.zero;
		Rotation = Resting;
	}
	
	public void SpinCamera()
	{
		print ("SpinCamera");
		Resting = Spin;
		Rotation = Resting;
	}

	/// <summary>
	/// Writes the angles directly; the vertical clamp applies only on the next Update.
	/// </summary>
	public void SetAngle(Vector3 angles)
	{
		OrbitCentre.localEulerAngles = angles;
	}

	public void AllowManualOverride()
	{
		EnableManualOverride = true;
	}
	
	/// <summary>
	/// Blocks all keyboard, mouse and touch input in Update; automatic rotation from Rotation still
	/// runs.
	/// </summary>
	public void DisableManualOverride()
	{
		EnableManualOverride = false;
	}

}
