/*
 * Moves MainCamera along its local z axis, where a distance d sits at z = -d, within limits set
 * per zoom mode. There are three sources of motion: a held direction from ZoomIn, ZoomOut and
 * StopZoom, a two-finger pinch, and an automatic glide toward targetZoom that SetZoomMode starts.
 * targetZoom, minZoom and maxZoom are indexed by ZoomMode. While autoZooming is true, the manual
 * calls are ignored, and the flag clears once the distance is within 0.01 of the target. Nothing
 * moves unless EnableZoomControl is set. The distance is read as the negated local z of this
 * component's own object.
 */
using UnityEngine;

public class Camera_Zoom : MonoBehaviour {
	
	public float moveFactor = 0.05f;
	public float startZoom;
	public float[] targetZoom;
	public float[] minZoom;
	public float[] maxZoom;
	public int ZoomMode;
	public int Zoom_Direction;
	public Vector3 zoomDist;
	public float mag;
	public float ZoomSpeed;
	
	public GameObject MainCamera;
	
	public bool autoZooming;
	public bool EnableZoomControl;
	
	// Use this for initialization
	public void Awake () {
		// For example, a startZoom of 10 puts the camera at z = -10.
		MainCamera.transform.localPosition = new Vector3(0,0,-startZoom);
	}
	
	public void Reset(){
		MainCamera.transform.localPosition = new Vector3(0,0,-startZoom);
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(EnableZoomControl)
		{
			if(autoZooming)
			{
				// The tolerance band is ±0.01 around the target. Outside it, each frame steps by
				// deltaTime*ZoomSpeed*2, and subtracting from z increases the distance.
				if(-gameObject.transform.localPosition.z < targetZoom[ZoomMode] - 0.01)
				{
					MainCamera.transform.localPosition = MainCamera.transform.localPosition - new Vector3(0,0,Time.deltaTime*ZoomSpeed*2);
				}
				if(-gameObject.transform.localPosition.z > targetZoom[ZoomMode] + 0.01)
				{
					MainCamera.transform.localPosition = MainCamera.transform.localPosition + new Vector3(0,0,Time.deltaTime*ZoomSpeed*2);
				}
				else if(-gameObject.transform.localPosition.z > targetZoom[ZoomMode] - 0.01)
				{
					if(-gameObject.transform.localPosition.z < targetZoom[ZoomMode] + 0.01)
					{
						autoZooming = false;
					}
				}
			}
			else
			{
				// The first two blocks push back toward the limits. After that, Zoom_Direction +1
				// adds to z to shrink the distance, and -1 subtracts to grow it. Each move is
				// followed by setting the camera z to this object's z clamped to [-maxZoom,
				// -minZoom]; for example, min 2 and max 8 give [-8, -2].
				if(-gameObject.transform.localPosition.z < minZoom[ZoomMode])
				{
					MainCamera.transform.localPosition = MainCamera.transform.localPosition - new Vector3(0,0,Time.deltaTime*ZoomSpeed*2);
					MainCamera.transform.localPosition = new Vector3(0,0,Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
				}
				if(-gameObject.transform.localPosition.z > maxZoom[ZoomMode])
				{
					MainCamera.transform.localPosition = MainCamera.transform.localPosition + new Vector3(0,0,Time.deltaTime*ZoomSpeed*2);
					MainCamera.transform.localPosition = new Vector3(0,0,Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
					
				}
				if(-gameObject.transform.localPosition.z > minZoom[ZoomMode]&& Zoom_Direction > 0)
				{
					print ("zooming in");
					MainCamera.transform.localPosition = MainCamera.transform.localPosition + new Vector3(0,0,Time.deltaTime*ZoomSpeed*2);
					MainCamera.transform.localPosition = new Vector3(0,0,Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
					
				}
				if(-gameObject.transform.localPosition.z < maxZoom[ZoomMode]&& Zoom_Direction < 0)
				{
					print ("zooming out");
					MainCamera.transform.localPosition = MainCamera.transform.localPosition - new Vector3(0,0,Time.deltaTime*ZoomSpeed*2);
					MainCamera.transform.localPosition = new Vector3(0,0,Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
				}
			}	
			
			// A pinch runs only with exactly two touches and only in frames where the first touch
			// moved.
			if(Input.touchCount == 2)
			{
				// two fingers moving on the screen
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					HandlePinchZoom();
				}
			}
			
			// Lifting the first finger clears the held direction, so a zoom button pressed by
			// touch stops when it is released.
			if(Input.touchCount > 0)
			{
				// first touch lifted
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					StopZoom();
				}
			}
		}
	}
	
	/// <summary>
	/// The direction persists every frame until StopZoom or a lift of the first touch clears it.
	/// </summary>
	public void ZoomIn(){
		print ("ZoomIn");
		if(!autoZooming)
		{
			Zoom_Direction = 1;
		}
	}
	
	public void ZoomOut(){
		print ("ZoomOut");
		if(!autoZooming)
		{
			Zoom_Direction = -1;
		}
	}
	public void StopZoom(){
		print ("StopZoom");
		if(!autoZooming)
		{
			Zoom_Direction = 0;
		}
	}
	
	public void HandlePinchZoom(){
		if(!autoZooming)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Distance vector between the touches in this frame and in the previous frame.
			Vector2 touchDelta = touchZero.position - touchOne.position;
			// The previous frame's positions are rebuilt by subtracting each touch's
			// deltaPosition.
			Vector2 prevTouchDelta = (touchZero.position - touchZero.deltaPosition) - (touchOne.position - touchOne.deltaPosition);
			
			// How far the fingers moved together (positive) or apart (negative), scaled.
			float zoomAmount = moveFactor * (prevTouchDelta.magnitude - touchDelta.magnitude);
			
			mag = this.transform.position.magnitude;
			zoomDist = Vector3.forward * zoomAmount;
			if(Application.platform == RuntimePlatform.Android)
			{
				// zoomAmount is positive when the fingers close. For example, with moveFactor 0.05
				// and a spread going from 300 to 200, it is 5, which is subtracted from z and so
				// increases the distance. Android doubles the step used on iPhone, and other
				// platforms skip to the clamp.
				MainCamera.transform.localPosition = MainCamera.transform.localPosition - new Vector3(0,0,zoomAmount*ZoomSpeed*2);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				MainCamera.transform.localPosition = MainCamera.transform.localPosition - new Vector3(0,0,zoomAmount*ZoomSpeed);
			}
			MainCamera.transform.localPosition = new Vector3(0,0,Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
		}		
	}

	/// <summary>
	/// Changing mode starts an auto zoom to that mode's target, which locks out manual input until
	/// the target is reached.
	/// </summary>
	public void SetZoomMode(int mode)
	{
		ZoomMode = mode;
		autoZooming = true;
	}

	public void EnableZoom()
	{
		EnableZoomControl = true;
	}
	public void DisableZoom()
	{
		EnableZoomControl = false;
	}
}
