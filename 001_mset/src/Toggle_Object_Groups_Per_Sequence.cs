/*
 * Shows one of four groups of objects at a time, chosen by an integer view angle. Start turns
 * every object in all four arrays off and then turns Upper_Front_Left on. SetPOVangle stores a new
 * angle and calls RefreshLabels only when it differs from the stored one. RefreshLabels turns the
 * other three groups off before turning the chosen one on. Angles 0, 1, 2 and 3 select front-left,
 * front-right, rear-left and rear-right; any other value changes nothing.
 */
using UnityEngine;

public class Toggle_Object_Groups_Per_Sequence : MonoBehaviour
{
	public GameObject[] Upper_Front_Left; // add in the individual arrays
	public GameObject[] Upper_Front_Right;
	public GameObject[] Upper_Rear_Left;
	public GameObject[] Upper_Rear_Right;
	
	/// <summary>
	/// Start does not read this, so if it is set to 2 in the inspector the front-left group still
	/// shows first and SetPOVangle(2) then does nothing.
	/// </summary>
	public int POVangle;
	
	int list;
	
	void Start()
	{
		// Every group is switched off first so nothing stays on from the scene's saved state, then
		// the first group is turned on, matching what RefreshLabels does for angle 0.
		for( list = 0; list < Upper_Front_Left.Length; list++) // set the first object off
		{
			Upper_Front_Left[list].SetActive(false);
		}
		
		for( list = 0; list < Upper_Front_Right.Length; list++)
		{
			Upper_Front_Right[list].SetActive(false);
		}
		
		for( list = 0; list < Upper_Rear_Left.Length; list++)
		{
			Upper_Rear_Left[list].SetActive(false);
		}
		
		for( list = 0; list < Upper_Rear_Right.Length; list++)
		{
			Upper_Rear_Right[list].SetActive(false);
		}
		
		for( list = 0; list < Upper_Front_Left.Length; list++) // set the first group on
		{
			Upper_Front_Left[list].SetActive(true);
		}
		
	}
	
	void Update () 
	{
		
	}
	
	public void SetPOVangle(int angle)
	{
		print("SetPOVangle = "+angle);
		
		// Calling with the current angle does not reapply the groups, so a group toggled elsewhere
		// stays as it is until the angle changes.
		if (angle != POVangle) // if theirs a difference in the ordering, then adjust the values to stay symetrical
		{
			print("new angle");
			POVangle = angle;
		
			RefreshLabels();
		}
	}
	
	public void RefreshLabels()
	{
		print("RefreshLabels");
		
		// Each branch switches the other groups off before the chosen one on, so an object placed
		// in two arrays ends up active whenever either of its groups is selected.
		if (POVangle == 0) // set sequential order 1
		{
			print("POVangle == 0");
			
			for( list = 0; list < Upper_Front_Right.Length; list++)
			{
				Upper_Front_Right[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Left.Length; list++)
			{
				Upper_Rear_Left[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Right.Length; list++)
			{
				Upper_Rear_Right[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Front_Left.Length; list++)
			{
				Upper_Front_Left[list].SetActive(true);
			}
		}
		
		else if (POVangle == 1) // set sequential order by 90
		{
			print("POVangle == 1");
			
			for( list = 0; list < Upper_Front_Left.Length; list++)
			{
				Upper_Front_Left[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Left.Length; list++)
			{
				Upper_Rear_Left[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Right.Length; list++)
			{
				Upper_Rear_Right[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Front_Right.Length; list++)
			{
				Upper_Front_Right[list].SetActive(true);
			}
		}
		
		else if (POVangle == 2) // set sequential order 2
		{
			print("POVangle == 2");
			
			for( list = 0; list < Upper_Front_Left.Length; list++)
			{
				Upper_Front_Left[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Front_Right.Length; list++)
			{
				Upper_Front_Right[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Right.Length; list++)
			{
				Upper_Rear_Right[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Left.Length; list++)
			{
				Upper_Rear_Left[list].SetActive(true);
			}
		}
		
		else if (POVangle == 3) // set sequential order by 270
		{
			print("POVangle == 3");
			
			for( list = 0; list < Upper_Front_Left.Length; list++)
			{
				Upper_Front_Left[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Front_Right.Length; list++)
			{
				Upper_Front_Right[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Left.Length; list++)
			{
				Upper_Rear_Left[list].SetActive(false);
			}
			
			for( list = 0; list < Upper_Rear_Right.Length; list++)
			{
				Upper_Rear_Right[list].SetActive(true);
			}
		}
	}
}
