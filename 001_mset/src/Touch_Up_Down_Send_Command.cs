using UnityEngine;


/// <summary>
/// Forwards touch begin, touch end and same-object release to every SendTo object by method name,
/// each with at most one argument.
/// </summary>
[System.Serializable] // makes function visible in the inspector

public class Touch_Up_Down_Send_Command : MonoBehaviour 
{	
	public GameObject[] SendTo;
	
	int SendtoArray;
	
	public string Touch_Start_FunctionName;
	public string Touch_Start_StringMessage; // message to be sent
	public int Touch_Start_Integer;
	public float Touch_Start_Float;
	
	public bool Enable_Touch_Begin; // button/text
	
	public bool Send_Touch_Start_String;
	public bool Send_Touch_Start_Integer;
	public bool Send_Touch_Start_Float;
	
	public bool Touch_Began_Object;

	public string Touch_End_FunctionName;
	public string Touch_End_StringMessage;
	public int Touch_End_Integer;
	public float Touch_End_Float;
	
	public bool Enable_Touch_End; // button/text
	
	public bool Send_Touch_End_String;
	public bool Send_Touch_End_Integer;
	public bool Send_Touch_End_Float;
	
	public string Touch_Same_FunctionName;
	public string Touch_Same_StringMessage;
	public int Touch_Same_Integer;
	public float Touch_Same_Float;
	public Vector2 Touch_Same_Vector2;
	public bool Touch_Same_Boolean;
	
	public bool Enable_Touch_Same; // button/text
	
	public bool Send_Touch_Same_String;
	public bool Send_Touch_Same_Integer;
	public bool Send_Touch_Same_Float;
	public bool Send_Touch_Same_Vector2;
	public bool Send_Touch_Same_Boolean;
	
	public On_Screen_Message_Display Messenger;

	void Start() 
	{
	
	}
	
	/// <summary>
	/// Private, so it is reachable only by name, as through SendMessage.
	/// </summary>
	void TouchBegan() 
	{
		// When disabled, the touch is ignored and nothing is sent.
		if(Enable_Touch_Begin)
		{
			print("TouchBegan");
		
			// Only the flag is checked, so an empty message is still sent. Payload flags are tried
			// in the order string, integer, float, and only the first one set is used.
			if (Send_Touch_Start_String) // if not empty string & message has something
			{
				print("Touch_Start_StringMessage != null");

				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					// SendMessage calls the named method on every script of the receiver; every
					// SendTo entry must be assigned.
					SendTo[SendtoArray].SendMessage(Touch_Start_FunctionName, Touch_Start_StringMessage); // of this object - only sends string
				}
				print("message = "+ Touch_Start_StringMessage);
			}
			
			else if (Send_Touch_Start_Integer) // if value stored on integer
			{
				print("Touch_Start_Integer >= 0");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Start_FunctionName, Touch_Start_Integer); // this object only sends integer
					print("int = "+Touch_Start_Integer);
				}
			}
			else if (Send_Touch_Start_Float) // if value stored on float
			{
				print("Touch_Start_Float >= 0");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Start_FunctionName, Touch_Start_Float); // this object only sends float
					print("Float = "+Touch_Start_Float);
				}
			}
			
			else if (!Send_Touch_Start_String && !Send_Touch_Start_Integer && !Send_Touch_Start_Float)
			{
				print("only function");
				
				// With no payload flag set, the receiver's method is called without an argument.
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Start_FunctionName); // this object only
				}
			}
		}
	}
	
	/// <summary>
	/// Same rules as TouchBegan, driven by the Touch_End fields.
	/// </summary>
	public void TouchEnd() 
	{
		if(Enable_Touch_End)
		{
			print("TouchEnd");
			
			// Only the flag is checked, not the message text.
			if (Send_Touch_End_String) // if not empty string & message has something
			{
				print("Touch_End_StringMessage != null");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_End_FunctionName, Touch_End_StringMessage); // this object only sends string
					print("message = "+Touch_End_StringMessage);
				}
			}
			
			else if (Send_Touch_End_Integer) // if value stored on integer
			{
				print("Touch_End_Integer >= 0");	
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_End_FunctionName, Touch_End_Integer); // this object only sends integer
					print("int = "+Touch_End_Integer);
				}
			}
			
			else if (Send_Touch_End_Float) // if value stored on float
			{
				print("Touch_End_Float >= 0");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_End_FunctionName, Touch_End_Float); // this object only sends float
					print("Float = "+Touch_End_Float);
				}
			}
			
			else if (!Send_Touch_End_String && !Send_Touch_End_Integer && !Send_Touch_End_Float)
			{
				print("only function");
				
				// With no flag set, the method is called without an argument.
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_End_FunctionName); // this object only
				}
			}
		}
	}
	
	public void TouchSameObject() // only fires if user releases on the same object. if user releases elsewhere, this doesnt take effect. good for buttons/sliders on UI objects
	{
		if(Enable_Touch_Same)
		{	
			print("TouchSameObject");
			
			// Flags are tried in the order string, integer, float, Vector2, boolean; only the
			// first one set is sent, since SendMessage carries a single value.
			if (Send_Touch_Same_String) // if not empty string & message has something
			{
				print("Touch_Same_StringMessage != null");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Same_FunctionName, Touch_Same_StringMessage); // this object only sends string
					print("message = "+ Touch_Same_StringMessage);
				}
			}
			
			else if (Send_Touch_Same_Integer) // if value stored on integer
			{
				print("Touch_Same_Integer >= 0");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Same_FunctionName, Touch_Same_Integer); // this object only sends integer
					print("int = "+Touch_Same_Integer);
				}
			}
			
			else if (Send_Touch_Same_Float) // if value stored on float
			{
				print("Touch_Same_Float >= 0");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Same_FunctionName, Touch_Same_Float); // this object only sends float
					print("Float = "+Touch_Same_Float);
				}
			}
			
			else if (Send_Touch_Same_Vector2) // if value stored on vector2
			{
				print("Send_Touch_Same_Vector2");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Same_FunctionName, Touch_Same_Vector2); // this object only sends vector2
					print("Vector2 = " + Touch_Same_Vector2);
				}
			}
			
			else if (Send_Touch_Same_Boolean) // if value stored on boolean
			{
				print("Send_Touch_Same_Boolean");
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Same_FunctionName, Touch_Same_Boolean); // this object only sends boolean
					print("Vector2 = " + Touch_Same_Boolean);
				}
			}
			
			else if (!Send_Touch_Same_String && !Send_Touch_Same_Integer && !Send_Touch_Same_Float && !Send_Touch_Same_Vector2 && !Send_Touch_Same_Boolean)
			{
				print("only function");
				
				// With no flag set, the method is called without an argument.
				for(SendtoArray = 0; SendtoArray < SendTo.Length; SendtoArray++)
				{
					SendTo[SendtoArray].SendMessage(Touch_Same_FunctionName); // this object only
				}
			}
		}
	}
}
