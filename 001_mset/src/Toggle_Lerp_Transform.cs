using UnityEngine;

public class Toggle_Lerp_Transform : MonoBehaviour 
{
	public Transform Current_Point;
	public Transform[] Target_Points; // always put in a target to lerp to
	
	public int Cycle; // work with which lerp we're going towards
	
	public float Lerp_Speed;
	
	public bool Lerp_Position;
	public bool Lerp_Rotation;
	public bool Lerp_Scale;
	
	public void Start()
	{
		// This is the same Transform, not a snapshot, so each frame blends from where the object
		// is now.
		Current_Point = transform;
	}
	
	public void Update()
	{
		if (Lerp_Position) // turned on
		{
			if (Current_Point.position != Target_Points[Cycle].position) // pos's are different
			{
				// With Lerp_Speed 0.1 it covers a tenth of the remaining gap per frame, so the
				// pace depends on frame rate.
				transform.position = Vector3.Lerp(Current_Point.position, Target_Points[Cycle].position, Lerp_Speed);
			}
		}
		
		if (Lerp_Rotation) // turned on
		{
			if (Current_Point.eulerAngles != Target_Points[Cycle].eulerAngles) // rot's are different
			{
				transform.rotation = Quaternion.Lerp(Current_Point.rotation, Target_Points[Cycle].rotation, Lerp_Speed);
			}
		}
		
		if (Lerp_Scale)
		{
			if (Current_Point.localScale != Target_Points[Cycle].localScale)
			{
				transform.localScale = Vector3.Lerp(Current_Point.localScale, Target_Points[Cycle].localScale, Lerp_Speed);
			}
		}
	}
	
	public void Next_Transform()
	{
		Current_Point = transform;
		
		Cycle++;
		
		if (Cycle >= Target_Points.Length)
		{
			Cycle = 0;
		}
	}
	
	public void Goto_Transform(int number)
	{
		Cycle = number;
	}
}
