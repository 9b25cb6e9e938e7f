using System;
using UnityEngine;

/// <summary>
/// Moves its own local z as a distance from the parent; distance is -z, so a distance of 5 means
/// localPosition.z of -5.
/// </summary>
[Serializable]
public class Camera_Zoom : MonoBehaviour
{
    public float startZoom;
    /// <summary>
    /// targetZoom, minZoom and maxZoom are indexed by ZoomMode, so each must have an entry for
    /// every mode used.
    /// </summary>
    public float[] targetZoom;
    public float[] minZoom;
    public float[] maxZoom;

    public int ZoomMode;
    public int Zoom_Direction;
    public float ZoomSpeed;

    public Camera MainCamera;
    public float moveFactor=0.05f;
    public bool autoZooming;

    public virtual void Awake()
    {
        // Starts the camera startZoom units out along -z.
        SetLocalZ(-startZoom);
    }

    public virtual void Reset()
    {
        SetLocalZ(-startZoom);
    }

    public virtual void Update()
    {
        //  Automatic zooming
        if (autoZooming)
        {
            // The 0.01 band stops auto zoom once within it; each step is deltaTime * ZoomSpeed *
            // 2, so a step larger than 0.02 can jump over the band and swing back and forth.
            if(-gameObject.transform.localPosition.z < targetZoom[ZoomMode] - 0.01f)
                SetLocalZ(gameObject.transform.localPosition.z - Time.deltaTime * ZoomSpeed*2);

            if(-gameObject.transform.localPosition.z > targetZoom[ZoomMode] + 0.01f)
                SetLocalZ(gameObject.transform.localPosition.z + Time.deltaTime * ZoomSpeed * 2);
            else if(-gameObject.transform.localPosition.z > targetZoom[ZoomMode] - 0.01f && -gameObject.transform.localPosition.z < targetZoom[ZoomMode] + 0.01f)
                autoZooming = false;
        }
        else
        {
            //  manual zoom
            if (-gameObject.transform.localPosition.z < minZoom[ZoomMode])
            {
                // Moves back to minZoom when too close; the clamp right after keeps the step from
                // overshooting the range.
                SetLocalZ(gameObject.transform.localPosition.z - Time.deltaTime * ZoomSpeed * 2);

                SetLocalZ(Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
            }
            // Negative z is the distance, so adding to z brings the camera closer, back under
            // maxZoom.
            if (-gameObject.transform.localPosition.z > maxZoom[ZoomMode])
            {
                SetLocalZ(gameObject.transform.localPosition.z + Time.deltaTime * ZoomSpeed * 2);

                SetLocalZ(Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
            }

            // Zoom_Direction > 0 moves closer and < 0 moves away; the clamp holds distance in
            // [minZoom, maxZoom] of the current mode.
            if (-gameObject.transform.localPosition.z > minZoom[ZoomMode] && Zoom_Direction > 0)
            {
                print("zooming in");
                SetLocalZ(gameObject.transform.localPosition.z + Time.deltaTime * ZoomSpeed * 2);
                
                SetLocalZ(Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
            }

            if (-gameObject.transform.localPosition.z < maxZoom[ZoomMode] && Zoom_Direction < 0)
            {
                print("zooming out");
                SetLocalZ(gameObject.transform.localPosition.z - Time.deltaTime * ZoomSpeed * 2);

                SetLocalZ(Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
            }
        }

        // A pinch is read only while touch 0 moves; touch 1 may be still.
        if (Input.touchCount == 2)
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
                HandlePinchZoom();

        // Any touch 0 ending also clears button zoom direction.
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                StopZoom();
    }

    public virtual void ZoomIn()
    {
        print("ZoomIn");
        if (!autoZooming)
            Zoom_Direction = 1;
    }

    public virtual void ZoomOut()
    {
        print("ZoomOut");
        if (!autoZooming)
            Zoom_Direction = -1;
    }

    public virtual void StopZoom()
    {
        print("StopZoom");
        if (!autoZooming)
            Zoom_Direction = 0;
    }

    /// <summary>
    /// Ignored during auto zoom so a pinch cannot fight the move to a preset.
    /// </summary>
    public virtual void HandlePinchZoom()
    {
        if (!autoZooming)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position;
            Vector2 touchOnePrevPos = touchOne.position;

            // These hold the previous-frame positions, while the "PrevPos" pair holds the current
            // ones.
            Vector2 touchZeroPrevPos2 = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos2 = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;

            // Fingers spreading make the current gap larger, so deltaMagnitudeDiff goes negative
            // and the camera moves closer; e.g. a 20-pixel spread with moveFactor 0.05 gives -1,
            // times ZoomSpeed.
            float touchDeltaMag = (touchZeroPrevPos2 - touchOnePrevPos2).magnitude;


            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = moveFactor * (touchDeltaMag - prevTouchDeltaMag);

            SetLocalZ(gameObject.transform.localPosition.z - deltaMagnitudeDiff * ZoomSpeed * 1);

            SetLocalZ(Mathf.Clamp(gameObject.transform.localPosition.z, -maxZoom[ZoomMode], -minZoom[ZoomMode]));
        }
    }


    /// <summary>
    /// Starts an animated move to targetZoom[mode]; button and pinch zoom are ignored until it
    /// arrives.
    /// </summary>
    public virtual void SetZoomMode(int mode)
    {
        ZoomMode = mode;
        autoZooming=true;
    }

    private void SetLocalZ(float z)
    {
        Vector3 position = gameObject.transform.localPosition;
        position.z = z;
        gameObject.transform.localPosition = position;
    }
}
