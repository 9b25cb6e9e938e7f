/*
 * Follows one press-drag-release gesture, from the Fire1 button on desktop platforms and from a
 * single touch on iPhone and Android. On release it calls MainControl.LogLastMouseTouchPosition if
 * the drag passed DeadZone vertically. The delta is measured from the press point, not from the
 * previous frame. The drag flags stay set once set, and both the press and the release clear them.
 * DraggedSideways is tracked but triggers nothing here.
 */
using UnityEngine;

public class Drag_Cursor_Detector : MonoBehaviour {
	
	public Vector3 Last_Mouse_Position;
	public Vector3 Current_Mouse_Position;
	public Vector3 Delta_Mouse_Position;
	public Vector2 DeadZone;
	
	public bool TriggerDown;
	public bool DraggedSideways;
	public bool DraggedVertically;
	public Main_Controller MainControl;
	
	void Update ()
	{
		
		//Desktop Dragging
		if(Application.platform == RuntimePlatform.OSXEditor ||
		   Application.platform == RuntimePlatform.OSXPlayer||
		   Application.platform == RuntimePlatform.OSXWebPlayer||
		   Application.platform == RuntimePlatform.WindowsPlayer||
		   Application.platform == RuntimePlatform.WindowsWebPlayer ||
		   Application.platform == RuntimePlatform.WindowsEditor)
		{
			// if first clicked
			if (Input.GetButtonDown("Fire1")) {
				// The press point is the anchor for every delta until the next press.
				Last_Mouse_Position= Input.mousePosition;
				TriggerDown = true;
				DraggedSideways = false;
				DraggedVertically = false;
			}
			// while held
			if (Input.GetButton ("Fire1")) {
				Current_Mouse_Position = Input.mousePosition;
				Delta_Mouse_Position = Current_Mouse_Position - Last_Mouse_Position;
				// Only a move strictly beyond the dead zone counts; with DeadZone.y at 20, a delta
				// of 20 does not and 21 does.
				if(Delta_Mouse_Position.y > DeadZone.y || Delta_Mouse_Position.y < -DeadZone.y)
				{
					if(!DraggedVertically)
					{
						DraggedVertically = true;
					}
				}
				if(Delta_Mouse_Position.x < -DeadZone.x || Delta_Mouse_Position.x > DeadZone.x)
				{
					if(!DraggedSideways)
					{
						DraggedSideways = true;
					}
				}
			}
			// when released
			else if(Input.GetButtonUp("Fire1"))
			{
				// The guard skips the callback for a release whose press was never seen.
				if(TriggerDown)
				{
					if(DraggedVertically)
					{
						MainControl.LogLastMouseTouchPosition();
					}
				}
				TriggerDown = false;
				DraggedSideways = false;
				DraggedVertically = false;
			}
		}
		
		//mobile Dragging
		if(Application.platform == RuntimePlatform.IPhonePlayer ||
		   Application.platform == RuntimePlatform.Android)
		{
			// if first clicked
			if (Input.touchCount == 1) {
				// if the screen is touched at all
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					// The touch's Vector2 becomes a Vector3 with z set to 0.
					Last_Mouse_Position = Input.GetTouch(0).position;
					TriggerDown = true;
					DraggedSideways = false;
					DraggedVertically = false;
				}
				// touching the screen
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
					Current_Mouse_Position = Input.GetTouch(0).position;
					Delta_Mouse_Position = Current_Mouse_Position - Last_Mouse_Position;
					if(Delta_Mouse_Position.x < -DeadZone.x || Delta_Mouse_Position.x > DeadZone.x)
					{
						if(!DraggedSideways)
						{
							DraggedSideways = true;
						}
					}
					if(Delta_Mouse_Position.y > DeadZone.y || Delta_Mouse_Position.y < -DeadZone.y)
					{
						if(!DraggedVertically)
						{
							DraggedVertically = true;
						}
					}
				}
			}
			// when released
			else if(Input.touchCount == 0)
			{
				if(TriggerDown)
				{
					if(DraggedVertically)
					{
						MainControl.LogLastMouseTouchPosition();
					}
				}
				TriggerDown = false;
				DraggedSideways = false;
				DraggedVertically = false;
			}
		}
	}
}
