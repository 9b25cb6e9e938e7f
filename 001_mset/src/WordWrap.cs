/*
 * Breaks source_text at spaces into lines no wider than Max_Column_Width characters and draws the
 * result across the whole screen. WordWrapText rebuilds Final_String from scratch. Start runs it
 * once, and Update runs it again whenever Max_Column_Width differs from the width last wrapped to.
 */
using UnityEngine;

public class WordWrap : MonoBehaviour 
{
	public string source_text;
	public string[] split_text;
	public int Line_Word_Count;
	public int Max_Column_Width;
	public int Last_Max_Column_Width;
	public int Predicted_Counted_Column_Width;
	public string Final_String;
	
	int list;
	int counter;
	
	public void Start()
	{
		WordWrapText();
	}
	
	void Update()
	{
		if (Max_Column_Width != Last_Max_Column_Width) // if theres a value difference
		{
			WordWrapText();
			
			Last_Max_Column_Width = Max_Column_Width; // update the matching value
		}
	}
	
	public void WordWrapText()
	{
		print("reset all counters");
		Line_Word_Count = 0;
		Predicted_Counted_Column_Width = 0;
		Final_String = string.Empty;
		
		// Splitting on single spaces keeps an empty string for each extra space in a run; it
		// counts as a zero-length word but still adds one for its separator.
		split_text = source_text.Split(' ');
		
		for(list = 0; list < split_text.Length; list++)
		{
			print("look at split text "+ list + " = " + split_text[list]);
			
			if (Line_Word_Count > 0)
			{
				print("NOT the first word on the line");
				
				Predicted_Counted_Column_Width++;
			}
				
			Predicted_Counted_Column_Width += split_text[list].Length;
			print("Predicted_Counted_Column_Width = " + Predicted_Counted_Column_Width);
							
			// With width 10 and "the quick brown": "the" counts 3, "quick" 3 + 1 + 5 = 9 fits, and
			// "brown" reaches 15, so a new line starts holding "brown" with a count of 5.
			if (Predicted_Counted_Column_Width > Max_Column_Width)
			{
				print("predicted column width exceeds the Max Width");
			
				// A word longer than the limit still goes whole onto its own line; if it is the
				// first word, the string starts with a newline.
				Final_String += "\n";
				print("add newline");
				
				Final_String += split_text[list];
				print("add word");
				
				Line_Word_Count = 1;
				print("reset the line word count onto the 2nd word");
				
				Predicted_Counted_Column_Width = split_text[list].Length;
					
			}
			
			else if (Predicted_Counted_Column_Width <= Max_Column_Width)
			{
				print("within the width limit");
				
				if (Line_Word_Count > 0)
				{
					Final_String += " ";
					print("add space");
				}
				
				Final_String += split_text[list];
				print("add word");
				
				Line_Word_Count++;
				print("advance to next line word count");
			}
		}
	}
	
	public void OnGUI()
	{
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), Final_String);
	}
}
