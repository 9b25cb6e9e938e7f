/*
 * Animates a LineRenderer so its data points appear one at a time over Total_Plotting_Time
 * seconds, then shows a label. DrawLine gives each point a reveal time, clears the line and turns
 * drawing on. Update then moves the timer forward each frame, places each point that is due and
 * stops once the time is up.
 */
using UnityEngine;

public class Graph_Generator : MonoBehaviour 
{
	public LineRenderer Line_Generator;
	public Vector2 X_axis_MinMax;
	public float X_axis_range;
	public Vector2 Y_axis_MinMax;
	public Vector3[] Line_Plots; //COORDS
	/// <summary>
	/// DrawLine sets each entry to index divided by point count. With 4 points this gives 0, 0.25,
	/// 0.5 and 0.75, so the last point appears at three quarters of the total time.
	/// </summary>
	public float[] X_axis_Plot_Percentage; //COORDS (between 0 and 1)
	public int Line_Plot_Counter;

	public float Total_Plotting_Time;
	public float Plot_Timer;
	public bool Enable_Drawing; //Enables line to draw

	public Material Line_Material;
	public GameObject Label;
	public Vector3 Label_Pos;



	void Start () 
	{
		X_axis_range = X_axis_MinMax.y - X_axis_MinMax.x;
		Reset();
	}
	
	public void Reset ()
	{
		// A counter of -1 gives a vertex count of 0, which empties the line.
		Line_Plot_Counter = -1;
		Line_Generator.SetVertexCount(Line_Plot_Counter +1);
		Plot_Timer = 0;
		Enable_Drawing = false;
		Label.SetActive(false);
	}



	void Update ()
	{
		if (Enable_Drawing)
		{
			if (Plot_Timer< Total_Plotting_Time)
			{
				Plot_Timer += Time.deltaTime;

				for (int i=0; i < Line_Plots.Length; i++)
				{
					print ("for plot # "+i);
					float Timer_Progress =Plot_Timer / Total_Plotting_Time;
					print ("Timer_Progress = "+Timer_Progress);

					if (X_axis_Plot_Percentage[i] <= Timer_Progress)
					{
						print ("plot "+i+" of "+X_axis_Plot_Percentage[i]+"% is within timer %"+Timer_Progress);
						// The reveal fractions rise with the index, so the points shown are always
						// a leading run. The count ends at the highest due index plus one.
						Line_Generator.SetVertexCount(i +1);
						print ("line plots = "+i+1);

						// With an X range of 10..30, x=20 gives Xb=0.5. Y is scaled the same way
						// by Y_axis_MinMax, so a Y range of 100..300 puts y=200 at 0.5.
						float Xa = Line_Plots[i].x - X_axis_MinMax.x;
						print ("line "+i+" Xa = "+Xa);
						float Xb = Xa / X_axis_range;
						print ("line "+i+" Xb = "+Xb);
						float Y = (Line_Plots[i].y - Y_axis_MinMax.x) / (Y_axis_MinMax.y - Y_axis_MinMax.x);
						print ("line "+i+" Y = "+Y);
						Line_Generator.SetPosition(i, new Vector3(Xb,Y,0));
						print ("point "+i +" at "+Xb+", "+Y);
					}
				}

				Label.SetActive(false);
			}
			
			else
			{
				// Clearing Enable_Drawing keeps the label in place and leaves the line frozen
				// until DrawLine runs again.
				Label.SetActive(true);
				Label.transform.localPosition = Label_Pos;
				Enable_Drawing = false;
			}
		}
				
	}



	public void DrawLine()
	{
		X_axis_Plot_Percentage = new float[Line_Plots.Length];
		for (int w=0; w <X_axis_Plot_Percentage.Length; w++)
		{
			X_axis_Plot_Percentage[w] = ((float)(w) / (float)(Line_Plots.Length));
		}

		Reset();
		Line_Generator.material = Line_Material;
		Enable_Drawing = true;
	}

}
