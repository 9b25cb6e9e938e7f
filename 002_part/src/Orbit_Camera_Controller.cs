using System;
using UnityEngine;

[Serializable]
public class Orbit_Camera_Controller : MonoBehaviour
{
    /// <summary>
    /// Orbit rotation is applied to OrbitCentre, not to this camera.
    /// </summary>
    public float RotateSpeedMultiplier=45;

    public Transform OrbitCentre;

    public float moveFactor=0.05f;

    public Vector3 Rotation;
    public Vector3 Resting;

    public Vector3 Spin;

    public bool EnableManualOverride=true;
    public bool ManualOverride;

    public int Vertical_Max_Angle;
    public int Vertical_Min_Angle;

    public float Panning_Factor;

    public Vector3 Last_Mouse_Position;
    public Vector3 Current_Mouse_Position;

    public Vector3 Delta_Mouse_Position;

    public virtual void Update()
    {
        if (!ManualOverride)
        {
            // Rotation acts as an angular direction, scaled by deltaTime, RotateSpeedMultiplier
            // and 2.
            OrbitCentre.Rotate(Rotation * Time.deltaTime * RotateSpeedMultiplier * 2);

            // Clamping to [0,0] always yields 0, so roll is removed after every rotation.
            float Z_Rot = Mathf.Clamp(OrbitCentre.localEulerAngles.z, 0, 0);

            SetCentreAngleZ(Z_Rot);
        }

        if (EnableManualOverride)
        {
            if (Input.touchCount == 1)
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    ManualOverride = true;
                    {
                        // Dragging right turns around y; dragging up turns around x with the sign
                        // flipped.
                        OrbitCentre.Rotate(new Vector3(-Input.GetTouch(0).deltaPosition.y, Input.GetTouch(0).deltaPosition.x, 0) * Time.deltaTime * RotateSpeedMultiplier * 3);

                        float Z_Rot = Mathf.Clamp(OrbitCentre.localEulerAngles.z, 0, 0);

                        SetCentreAngleZ(Z_Rot);
                    }
                }

            // Only touch 0's horizontal move pans, along the camera's right axis, with the sign
            // flipped so the scene follows the finger.
            if (Input.touchCount >= 2)
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    if (Input.GetTouch(1).phase == TouchPhase.Moved)
                        OrbitCentre.position = OrbitCentre.position + transform.right * -Input.GetTouch(0).deltaPosition.x * Panning_Factor;
        }


        // Auto rotation resumes only once there are no touches and the horizontal axis is near
        // rest.
        if (Input.GetAxis("Horizontal") > -0.1f && Input.GetAxis("Horizontal") < 0.1f && Input.touchCount == 0)
            ManualOverride = false;

        // Euler x lies in [0,360); values above 180 are tilts upward, so the lower limit is
        // compared only there. Vertical_Min_Angle is expected above 180, for example 330.
        if (OrbitCentre.localEulerAngles.x < Vertical_Min_Angle  && OrbitCentre.localEulerAngles.x > 180)
        {
            Release();

            int V = Vertical_Min_Angle;
            SetCentreAngleX(V);
        }
        // Values below 180 are tilts downward, held to Vertical_Max_Angle.
        if (OrbitCentre.localEulerAngles.x > Vertical_Max_Angle  && OrbitCentre.localEulerAngles.x < 180)
        {
            Release();
            int V = Vertical_Max_Angle;
            SetCentreAngleX(V);
        }
    }

    /// <summary>
    /// Resting being zero means spin is off; toggling switches between zero and Spin.
    /// </summary>
    public virtual void ToggleSpin()
    {
        print("ToggleSpin");
        if (Resting == Vector3.zero)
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

    public virtual void RotateLeft()
    {
        print("RotateLeft");
        Rotation = new Vector3(0, -1, 0);
    }

    public virtual void RotateRight()
    {
        print("RotateRight");
        Rotation = new Vector3(0, 1, 0);
    }

    public virtual void RotateUp()
    {
        print("RotateUp");
        // This condition is true for every euler angle, so the rotation is always set.
        if (OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle || OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle)
        {
            print("OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle || OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle");
            Rotation = new Vector3(1, 0, 0);
        }
    }

    public virtual void RotateDown()
    {
        print("RotateDown");
        if (OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle || OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle)
        {
            print("OrbitCentre.localEulerAngles.x >= Vertical_Min_Angle || OrbitCentre.localEulerAngles.x < 360 || OrbitCentre.localEulerAngles.x >= 0 || OrbitCentre.localEulerAngles.x <= Vertical_Max_Angle");
            Rotation = new Vector3(-1, 0, 0);
        }
    }

    /// <summary>
    /// Returns from a button rotation to the resting spin, or to stillness if spin is off.
    /// </summary>
    public virtual void Release()
    {
        print("Release");
        Rotation = Resting;
    }

    public virtual void StopSpinning()
    {
        print("StopSpinning");
        Resting = Vector3.zero;
        Rotation = Resting;
    }

    public virtual void SpinCamera()
    {
        print("SpinCamera");
        Resting = Spin;
        Rotation = Resting;
    }

    public virtual void SetAngle(Vector3 angles)
    {
        OrbitCentre.localEulerAngles = angles;
        
    }

    public virtual void AllowManualOverride()
    {
        EnableManualOverride = true;
    }

    public virtual void DisableManualOverride()
    {
        EnableManualOverride = false;
    }

    private void SetCentreAngleZ(float z)
    {
        Vector3 angles = OrbitCentre.localEulerAngles;
        angles.z = z;
        OrbitCentre.localEulerAngles = angles;
    }

    private void SetCentreAngleX(float x)
    {
        Vector3 angles = OrbitCentre.localEulerAngles;
        angles.x = x;
        OrbitCentre.localEulerAngles = angles;
    }
}
