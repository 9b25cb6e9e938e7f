/*
 * Keeps a time-stamped list of text messages in two parallel arrays, one string and one countdown
 * per entry, and draws them in a scrollable on-screen panel. AddMessage grows both arrays by one
 * and appends the new entry with a timer of message_timeout_period. Update counts timers down each
 * frame. When auto-delete is on, it blanks an expired message and calls ReduceSize to compact out
 * blank entries. OnGUI shows the non-empty messages and a clear button that empties all four
 * arrays. The backup arrays are scratch space shared by AddMessage and ReduceSize.
 */
using UnityEngine;
using System;

public class On_Screen_Message_Display : MonoBehaviour
{
	public string[] messages;
	public string[] backup_messages;
	public float[] message_timer;
	public float[] backup_timer;
	public int active_array_counter;
	public bool auto_delete_message_after_timeout;
	public float message_timeout_period;	
	/// <summary>
	/// Given in fractions of the screen: OnGUI multiplies x and width by Screen.width and y and
	/// height by Screen.height, so (0, 0.5, 0.5, 0.5) on a 1920x1080 screen is a 960x540 area at
	/// (0, 540).
	/// </summary>
	public Rect message_window;
	public Vector2 scrollPosition;
	/// <summary>
	/// Loop index shared by every method, so each loop sets it to 0 before use.
	/// </summary>
	int list;
		
	void Update () 
	{
	  	if (messages.Length > 0 ) // there are messages to manage
	  	{
		  	for (list = 0; list < messages.Length; list++)
		  	{
			  	// A positive timer is only decremented here; the message is removed on a later
			  	// frame, the first one on which its timer is found at or below zero.
			  	if (message_timer[list] > 0 ) // this array has a time limit
			  	{
				  	message_timer[list] -= Time.deltaTime;
			  	}
				
				else if ((!messages[list].Equals(string.Empty)) && (message_timer[list] <= 0.0f) && (auto_delete_message_after_timeout))
				{
					// if timer has ended
					
					messages[list] = string.Empty;
					
					// Drops every empty entry from both arrays, so the blanked message and its
					// timer leave the list.
					ReduceSize();
				}
		  	}
	  	}
	}
	
	void OnGUI()
	{
		var screenX = 	Screen.width;
		var screenY = 	Screen.height;
		
		if (messages.Length > 0 )
		{
			GUILayout.BeginArea(new Rect(message_window.x * screenX, message_window.y * screenY, message_window.width * screenX, message_window.height * screenY));
			
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width((message_window.width * screenX)), GUILayout.Height((message_window.height * screenY)));
			
			for(list = 0 ; list < messages.Length; list++)
			{
				if (!messages[list].Equals(string.Empty))
				{
					GUILayout.Label(messages[list]);
				}
			}
			
			// Clearing swaps in zero-length arrays, so Update and OnGUI skip their work until
			// AddMessage adds an entry.
			if(GUILayout.Button("clear"))
			{
				messages = new string[0];
				message_timer = new float[0];
				
				backup_messages = new string[0];
				backup_timer = new float[0];
			}
			
			GUILayout.EndScrollView();
			
			GUILayout.EndArea();
		}		
	}
	
	public void AddMessage(string text)
	{
		// The time is read once so every field of the stamp comes from the same instant.
		DateTime now = DateTime.Now;
		if (messages.Length > 0) // if any previous messages in array
		{
			// Entries are copied out because the next step replaces both arrays with new ones one
			// slot longer, which start empty.
			backup_messages = new string[messages.Length];
			backup_timer = new float[message_timer.Length];

			for(list = 0; list < messages.Length; list++)
			{
				backup_messages[list] = messages[list];
			}

			for(list = 0; list < message_timer.Length; list++)
			{
				backup_timer[list] = message_timer[list];
			}	

			messages = new string[messages.Length + 1];
			message_timer = new float[message_timer.Length + 1];
			
			for(list = 0; list < backup_messages.Length; list++)
			{
				messages[list] = backup_messages[list];
			}
			for(list = 0; list < backup_messages.Length; list++)
			{
				message_timer[list] = backup_timer[list];
			}
			
			// Fields are not zero-padded, so a message sent at 9:05:03 carries 9:5:3s before the
			// separator and the text.
			messages[messages.Length-1] = now.Year + "-" + now.Month + "-" + now.Day + "_" + now.Hour+ ":" + now.Minute + ":" + now.Second + "s | " + text;
				// set the current array object to be the final one
		  	message_timer[messages.Length-1] = message_timeout_period;
		}

		else if (messages.Length <= 0) // first object in the array
		{
			// With an empty array, Length + 1 is 1, so both arrays become single-slot arrays
			// holding the new entry.
			messages = new string[messages.Length + 1];
			message_timer = new float[message_timer.Length + 1];

			messages[messages.Length-1] = now.Year + "-" + now.Month + "-" + now.Day + "_" + now.Hour+ ":" + now.Minute + ":" + now.Second + "s | " + text;
		  	message_timer[messages.Length-1] = message_timeout_period;	
		}
	}
	
	public void ReduceSize()
	{
		// Works in two passes over a copy: the first counts non-empty messages to size the new
		// arrays, the second copies each one with its timer in order, so {"a", "", "b"} becomes
		// {"a", "b"}.
		if (messages.Length > 0)
		{
			backup_messages = new string[messages.Length];
			backup_timer = new float[message_timer.Length];
			
			for(list = 0; list < messages.Length; list++)
			{
				backup_messages[list] = messages[list];
				backup_timer[list] = message_timer[list];
			}
			
			active_array_counter = 0;
			
			for(list = 0; list < backup_messages.Length; list++)
			{
				if (!backup_messages[list].Equals(string.Empty))
				{
					active_array_counter++;
				}
			}
			
			messages = new string[active_array_counter];
			message_timer = new float[active_array_counter];
			
			// The counter is reused as the write index for the second pass.
			active_array_counter = 0;
			
			for(list = 0; list < backup_messages.Length; list++)
			{
				if (!backup_messages[list].Equals(string.Empty))
				{
					messages[active_array_counter] = backup_messages[list];
					message_timer[active_array_counter] = backup_timer[list];
				
					active_array_counter++;
				}
			}
		}
	}
}
