/*
 * Forwards trigger events on this object to a list of target GameObjects by calling a named method
 * on each one through SendMessage. Enter, exit and stay each have their own enable flag, method
 * name and payload values, all set from the Inspector. Within one event a single payload is chosen
 * in the order string, integer, float, and when no payload flag is set the method is called with
 * no argument. Every send loop walks the targets with one shared index field, which it resets to 0
 * first.
 */
using UnityEngine;

public class Collision_Send_Command : MonoBehaviour 
{
	public GameObject[] SendTo;
	/// <summary>
	/// Loop index shared by all twelve send loops; each loop sets it to 0 before use, so its value
	/// between events carries no meaning.
	/// </summary>
	private int SendtoArray;
	
	/// <summary>
	/// Per-event settings: the method name looked up on each target and the value passed with it.
	/// </summary>
	public string OnTriggerEnter_FunctionName,OnTriggerEnter_String;
	public int OnTriggerEnter_Integer;
	public float OnTriggerEnter_Float;
	/// <summary>
	/// The Send_ flags are tested as string, then integer, then float, so only the first one set
	/// takes effect. Example: with both string and float true, targets receive only the string.
	/// </summary>
	public bool Enable_OnTriggerEnter,Send_OnTriggerEnter_String,Send_OnTriggerEnter_Integer,Send_OnTriggerEnter_Float;

	public string OnTriggerExit_FunctionName,OnTriggerExit_String;
	public int OnTriggerExit_Integer;
	public float OnTriggerExit_Float;
	public bool Enable_OnTriggerExit,Send_OnTriggerExit_String,Send_OnTriggerExit_Integer,Send_OnTriggerExit_Float;

	public string OnTriggerStay_FunctionName,OnTriggerStay_String;
	public int OnTriggerStay_Integer;
	public float OnTriggerStay_Float;
	public bool Enable_OnTriggerStay,Send_OnTriggerStay_String,Send_OnTriggerStay_Integer,Send_OnTriggerStay_Float;
	
	void Start () 
	{

	}
	
	void Update () 
	{

	}
	
	void OnTriggerEnter () 
	{
		// A disabled event sends nothing, whatever its payload flags say.
		if(Enable_OnTriggerEnter)
		{
			if(Send_OnTriggerEnter_String)
			{
				print ("message allowed to be sent");
				SendtoArray = 0;
				// Targets are called in array order; with an empty SendTo array nothing is sent,
				// but both log lines still print.
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerEnter_FunctionName,OnTriggerEnter_String);
					SendtoArray++;
				}
				print ("message = " + OnTriggerEnter_String);
			}
			else if(Send_OnTriggerEnter_Integer)
			{
				print ("integer allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerEnter_FunctionName,OnTriggerEnter_Integer);
					print ("int = " + OnTriggerEnter_Integer);
					SendtoArray++;
				}
			}
			else if(Send_OnTriggerEnter_Float)
			{
				print ("float allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerEnter_FunctionName,OnTriggerEnter_Float);
					print ("Float = " + OnTriggerEnter_Float);
					SendtoArray++;
				}
			}
			else if(!Send_OnTriggerEnter_String && !Send_OnTriggerEnter_Integer && !Send_OnTriggerEnter_Float)
			{
				print ("only function");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerEnter_FunctionName);
					SendtoArray++;
				}
			}
		}
	}
	
	/// <summary>
	/// Same dispatch as OnTriggerEnter, driven by the exit settings.
	/// </summary>
	void OnTriggerExit() 
	{
		if(Enable_OnTriggerExit)
		{
			if(Send_OnTriggerExit_String)
			{
				print ("message allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerExit_FunctionName,OnTriggerExit_String);
					SendtoArray++;
				}
				print ("message = " + OnTriggerExit_String);
			}
			else if(Send_OnTriggerExit_Integer)
			{
				print ("integer allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerExit_FunctionName,OnTriggerExit_Integer);
					print ("int = " + OnTriggerExit_Integer);
					SendtoArray++;
				}
			}
			else if(Send_OnTriggerExit_Float)
			{
				print ("float allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerExit_FunctionName,OnTriggerExit_Float);
					print ("Float = " + OnTriggerExit_Float);
					SendtoArray++;
				}
			}
			else if(!Send_OnTriggerExit_String && !Send_OnTriggerExit_Integer && !Send_OnTriggerExit_Float)
			{
				print ("only function");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerExit_FunctionName);
					SendtoArray++;
				}
			}
		}
	}

	/// <summary>
	/// Same dispatch again with the stay settings; Unity calls this on each physics step while the
	/// overlap lasts, so the targets get the message repeatedly.
	/// </summary>
	void OnTriggerStay () 
	{
		if(Enable_OnTriggerStay)
		{
			if(Send_OnTriggerStay_String)
			{
				print ("message allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerStay_FunctionName,OnTriggerStay_String);
					SendtoArray++;
				}
				print ("message = " + OnTriggerStay_String);
			}
			else if(Send_OnTriggerStay_Integer)
			{
				print ("integer allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerStay_FunctionName,OnTriggerStay_Integer);
					print ("int = " + OnTriggerStay_Integer);
					SendtoArray++;
				}
			}
			else if(Send_OnTriggerStay_Float)
			{
				print ("float allowed to be sent");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerStay_FunctionName,OnTriggerStay_Float);
					print ("Float = " + OnTriggerStay_Float);
					SendtoArray++;
				}
			}
			else if(!Send_OnTriggerStay_String && !Send_OnTriggerStay_Integer && !Send_OnTriggerStay_Float)
			{
				print ("only function");
				SendtoArray = 0;
				while(SendtoArray < SendTo.Length)
				{
					SendTo[SendtoArray].SendMessage(OnTriggerStay_FunctionName);
					SendtoArray++;
				}
			}
		}
	}
}
