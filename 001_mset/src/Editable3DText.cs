/*
 * Turns a TextMesh into a tappable text field. Textfield_Status turns editing on, opens the
 * on-screen keyboard and starts the Flash_Cursor coroutine, which toggles Show_Cursor every second
 * while Editable stays true. Each frame, Update reads input (the touch keyboard's text on Android
 * and iOS, Input.inputString on desktop players and editors), keeps Text_Field and its masked copy
 * Hidden_Text_Field in step, and redraws the mesh text and colour from the Editable, Show_Cursor
 * and HideCharacters flags.
 */
using UnityEngine;
using System.Collections;

public class Editable3DText : MonoBehaviour {
	
	public string Text_Field;
	/// <summary>
	/// Masked form of Text_Field used while editing with HideCharacters: every character but the
	/// last becomes '*', so "abc" is shown as "**c".
	/// </summary>
	public string Hidden_Text_Field;
	
	/// <summary>
	/// Holds the character count of Text_Field, recomputed after each edit.
	/// </summary>
	public int Text_Field_Word_Count;
	public string Text_Field_Extension;
	public string Empty_Text_Field;	
	
	public bool Editable;
	/// <summary>
	/// Needs at least two entries: index 0 is the idle colour (taken from the TextMesh in Start)
	/// and index 1 the colour while editing.
	/// </summary>
	public Color[] Text_Colours;
	public int word_limit;
	public bool Show_Cursor;
	
	int numbers;
	
	int count;
	int list;
	
	public bool OnlyNumbers;
	
	public bool HideCharacters;
	
	public GameObject SendTriggerTo;
	/// <summary>
	/// Name of a method invoked through SendMessage on SendTriggerTo when Enter or Return is typed;
	/// nothing is sent if either is unset.
	/// </summary>
	public string PressEnterToTriggerFunction;
	
	/// <summary>
	/// Stays null until Textfield_Status(true) opens it; Update checks for null before reading it.
	/// </summary>
	TouchScreenKeyboard keyboard;
	
	// Use this for initialization
	void Start ()
	{
		// Overwrites any Inspector value in slot 0, so the idle colour is always the mesh's
		// starting colour.
		Text_Colours [0] = GetComponent<TextMesh>().color;
		
		Reset();
	}
	
	/// <summary>
	/// Clears the text and leaves editing mode; Show_Cursor is cleared here too, but a running
	/// Flash_Cursor coroutine ends only on its next loop check.
	/// </summary>
	public void Reset()
	{
		Text_Field = string.Empty;
		Editable = false;
		Show_Cursor = false;
	}
	// Update is called once per frame
	void Update() 
	{
		if(Editable)
		{
			GetComponent<TextMesh>().color = Text_Colours[1];
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if(keyboard!=null)
				{
					// On touch platforms the keyboard owns the text, so Text_Field is replaced
					// wholesale each frame rather than edited per character.
					Text_Field = keyboard.text;
				}				
				
				if(keyboard != null && keyboard.done == true)
				{
					Editable = false;
					StopCoroutine("Flash_Cursor");
				}
			}
			
			else if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
			
			{
				foreach (char c in Input.inputString)
				{
	    			// Backspace removes one character; on an empty field it does nothing.
	    			if (c == "\b"[0])
	        		{
						if (Text_Field.Length != 0)
						{
							Text_Field = Text_Field.Substring( 0, Text_Field.Length -1);
						
							count = 0;
							foreach(char t in Text_Field)
	 							{ 
		        					count ++; 
		    					}
						
							Text_Field_Word_Count = count;
							print("Text_Field_Word_Count = " + count);
						
							Hidden_Text_Field = string.Empty;
						
							// Rebuilds the mask from scratch, e.g. count 4 gives three '*'
							// followed by the fourth character; a single character is shown
							// unmasked.
							if(count > 1)
	    					{
								print("number of words above 1");
								for(list = 0; list < count -1; list ++)
								{
									Hidden_Text_Field += "*";
								}
								Hidden_Text_Field += Text_Field.Substring(count - 1);
							}
					
							else if(count == 1)
							{
								print("only single character");
								Hidden_Text_Field = Text_Field.Substring(0, 1);
							}
						}
						
	        		}
	    			else if ((c == "\n"[0]) || (c == "\r"[0]))
	    			{
	        			// enter/return
						
						print("User entered his name: " + Text_Field );
						// Enter ends editing before the trigger message is sent, so the receiver
						// sees a field that is no longer editable.
						Editable = false;
						StopCoroutine("Flash_Cursor");
						
						if(SendTriggerTo != null && !string.IsNullOrEmpty(PressEnterToTriggerFunction))
						{
							SendTriggerTo.SendMessage(PressEnterToTriggerFunction);
						}
	    			}
	    			else
	    			{
	        			// The check runs before appending, so the field stops at word_limit
	        			// characters.
	        			if(Text_Field.Length < word_limit)
						{
							if(OnlyNumbers)
							{
								// Each typed character is parsed on its own, so only digits pass;
								// any other key is dropped without changing the field.
								if(int.TryParse(c.ToString(), out numbers))
								{
									Text_Field += c;
									count = 0;
									foreach(char t in Text_Field)
	 							{ 
		        					count ++; 
		    					}
									
									Text_Field_Word_Count = count;
									print("Text_Field_Word_Count = " + count);
									
									Hidden_Text_Field = string.Empty;
									
									if(count > 1)
	    							{
										print("number of words above 1");
										for(list = 0; list < count -1; list ++)
										{
											Hidden_Text_Field += "*";
										}
										Hidden_Text_Field += Text_Field.Substring(count - 1);
									}
					
									else if(count == 1)
									{
										print("only single character");
										Hidden_Text_Field = Text_Field.Substring(0, 1);
									}
								}
							}
							else
							{
								Text_Field += c;
								count = 0;
								foreach(char t in Text_Field)
	 							{ 
		        					count ++; 
		    					}
								
								Text_Field_Word_Count = count;
								print("Text_Field_Word_Count = " + count);
								
								Hidden_Text_Field = string.Empty;
								
								if(count > 1)
	    						{
									print("number of words above 1");
									for(list = 0; list < count -1; list ++)
									{
										Hidden_Text_Field += "*";
									}
									Hidden_Text_Field += Text_Field.Substring(count - 1);
								}
				
								else if(count == 1)
								{
									print("only single character");
									Hidden_Text_Field = Text_Field.Substring(0, 1);
								}
							}
						}
	    			}
				}
			}
			
			// While editing, the '|' cursor is drawn only in the visible half of the flash cycle;
			// an empty field shows just the cursor and the extension.
			if(Show_Cursor == true)
			{
				if(Text_Field == string.Empty)
				{
					GetComponent<TextMesh>().text =  "|" + Text_Field_Extension;
				}
				
				else if(Text_Field != string.Empty)
				{
					if(!HideCharacters)
					{
						GetComponent<TextMesh>().text = Text_Field + "|" + Text_Field_Extension;
					}
					
					else if(HideCharacters)
					{
						GetComponent<TextMesh>().text = Hidden_Text_Field + "|" + Text_Field_Extension;
					}
				}
			}
			
			
			
			else if(Show_Cursor == false)
			{
				if(Text_Field == string.Empty)
				{
					GetComponent<TextMesh>().text =  string.Empty;
				}
				
				else if(Text_Field != string.Empty)
				{
					if(!HideCharacters)
					{
						GetComponent<TextMesh>().text =  Text_Field + Text_Field_Extension;
					}
					
					else if(HideCharacters)
					{
						GetComponent<TextMesh>().text =  Hidden_Text_Field + Text_Field_Extension;
					}
				}
			}
		}
		
		else if(Editable == false)
		{
			GetComponent<TextMesh>().color = Text_Colours[0];
			
			if(Text_Field == string.Empty)
			{
				// When idle and empty, the placeholder Empty_Text_Field is shown instead of the
				// extension.
				GetComponent<TextMesh>().text = Empty_Text_Field;
			}
			
			else if(Text_Field != string.Empty)
			{
				if(!HideCharacters)
				{
					GetComponent<TextMesh>().text = Text_Field + Text_Field_Extension;
				}
				
				else if(HideCharacters)
				{
					
					// Outside editing the mask covers every character, e.g. "abc" becomes "***".
					count = 0;
					foreach(char t in Text_Field)
	 							{ 
		        					count ++; 
		    					}
					
					Text_Field_Word_Count = count;
					print("Text_Field_Word_Count = " + count);
					
					Hidden_Text_Field = string.Empty;
					for(list = 0; list < count; list ++)
					{
						Hidden_Text_Field += "*";
					}
					GetComponent<TextMesh>().text = Hidden_Text_Field + Text_Field_Extension;
				}
			}
			
			// Keeps the cursor hidden when editing resumes until the coroutine sets it again.
			Show_Cursor = false;
		}
		
	}
	
	/// <summary>
	/// The loop ends on its own once Editable is false, checked every second.
	/// </summary>
	IEnumerator Flash_Cursor()
	{
		while(Editable)
		{
			Show_Cursor = true;
			yield return new WaitForSeconds(1);
			Show_Cursor = false;
			yield return new WaitForSeconds(1);
		}
	}
	
	public void Textfield_Status(bool status)
	{
		Editable = status;
		
		if(status)
		{
			if(OnlyNumbers)
			{
				// Uses the number pad layout when OnlyNumbers is set, starting from the current
				// text.
				keyboard = TouchScreenKeyboard.Open(Text_Field, TouchScreenKeyboardType.NumberPad);
			}
			
			else
			{
				keyboard = TouchScreenKeyboard.Open(Text_Field);
			}
			
			// Started by name so the StopCoroutine("Flash_Cursor") calls elsewhere can stop it.
			StartCoroutine("Flash_Cursor");
		}
		
		else if(!status)
		{
			StopCoroutine("Flash_Cursor");
		}
	}
}
