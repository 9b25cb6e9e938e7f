using UnityEngine;

public class Touch_Broadcast_Object_Name : MonoBehaviour 
{
	public string Touch_Same_FunctionName; // from the main script that is getting the signal
	public GameObject DBController;
	
	void Start()
	{
	}
	
	/// <summary>
	/// Sends the parent's name, so this object needs a parent, and a scene object tagged
	/// DBController must exist.
	/// </summary>
	void TouchSameObject()
	{
		print("Send_Touch_Same_Name");
		
		DBController = GameObject.FindGameObjectWithTag("DBController"); // new dynamic because ui mustnt be parented or setup
		
		print(DBController.name);
		DBController.SendMessage(Touch_Same_FunctionName, transform.parent.name); // send the name of this object
		print("name = "+transform.parent.name);
	}

}
