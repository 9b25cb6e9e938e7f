/*
 * Builds a graph's grid. It draws evenly spaced red value labels and grid lines up the left side
 * and black value labels up the right side, all in local space from height 0 to 1. Each call first
 * destroys the objects tagged GridLines. It then rebuilds the height and reading arrays for both
 * sides and fills them in the same loop that places the objects.
 */
using UnityEngine;

public class Graph_Grid_Generator : MonoBehaviour 
{

	public GameObject[] OldLines;
	public GameObject Grid_Text_Holder_Red;
	public GameObject Grid_Text_Holder_Black;

	public Vector2 Grid_X_Marker_LH_Range;
	public string[] Grid_X_Marker_LH_Readings;
	public int Grid_X_LH_Divisions;
	/// <summary>
	/// Each entry is a local y between 0 and 1, one more entry than there are divisions.
	/// </summary>
	public Vector3[] Grid_X_LH_Height;
	public GameObject Grid_X_LH_Text_Holder;

	
	public Vector2 Grid_X_Marker_RH_Range;
	public string[] Grid_X_Marker_RH_Readings;
	public int Grid_X_RH_Divisions;
	public Vector3[] Grid_X_RH_Height;
	public GameObject Grid_X_RH_Text_Holder;

	public GameObject Grid_X_Line;


	public void DrawGrid ()
	{
		OldLines = GameObject.FindGameObjectsWithTag("GridLines");
		for (int z=0; z < OldLines.Length; z++)
		{
			Destroy(OldLines[z]);
		}



		// The arrays are rebuilt on every call. With zero divisions they keep one empty entry, and
		// no objects are placed on that side.
		Grid_X_LH_Height = new Vector3[Grid_X_LH_Divisions +1];
		Grid_X_RH_Height = new Vector3[Grid_X_RH_Divisions +1];
		Grid_X_Marker_LH_Readings = new string[Grid_X_LH_Divisions +1];
		Grid_X_Marker_RH_Readings = new string[Grid_X_RH_Divisions +1];
		

		//LH (as on the right, no divisions draw nothing)
		for (int i=0; Grid_X_LH_Divisions > 0 && i < (Grid_X_LH_Divisions +1); i++)		
		{
			float DivisionSize = (1f / (Grid_X_LH_Divisions));
			print ("LH_DivisionSize = "+DivisionSize);
			Grid_X_LH_Height[i] = new Vector3(0,(DivisionSize*i),0);
			print ("Grid_X_LH_Height "+i+" = "+DivisionSize);
			// With a range of 0 to 100 and 4 divisions, the step is 25. The readings are then "0",
			// "25", "50", "75" and "100", placed at heights 0, 0.25, 0.5, 0.75 and 1.
			float MarkerReadingDivisionSize = ((Grid_X_Marker_LH_Range.y - Grid_X_Marker_LH_Range.x) / (float)(Grid_X_LH_Divisions));
			Grid_X_Marker_LH_Readings[i] = ((Grid_X_Marker_LH_Range.x + (MarkerReadingDivisionSize*i))).ToString();



			//Draws Markers text
			Vector3 temp = new Vector3(0,Grid_X_LH_Height[i].y,10);
			GameObject markerLH = Instantiate(Grid_Text_Holder_Red, Vector3.zero, Quaternion.identity) as GameObject;
			markerLH.transform.parent = this.transform;
			markerLH.transform.localPosition = temp;
			// Assigning the parent keeps the clone's world scale. Setting localScale afterwards
			// applies the prefab's own scale relative to this object.
			markerLH.transform.localScale = Grid_Text_Holder_Red.transform.localScale;
			markerLH.GetComponent<TextMesh>().text = Grid_X_Marker_LH_Readings[i] +" -";
			markerLH.GetComponent<TextMesh>().anchor = TextAnchor.MiddleRight;

			// Only the left side gets grid lines, each at the same local position as its label.
			GameObject Line = Instantiate (Grid_X_Line, Vector3.zero, Quaternion.identity) as GameObject;
			Line.transform.parent = this.transform;
			Line.transform.localPosition = temp;
			Line.transform.localScale = Grid_X_Line.transform.localScale;
		}



		//RH
		if (Grid_X_RH_Divisions > 0)
		{
			for (int i=0; i < (Grid_X_RH_Divisions +1); i++)		
			{
				float DivisionSize = (1f / (Grid_X_RH_Divisions));
				Grid_X_RH_Height[i] = new Vector3(0,(DivisionSize*i),0);
				
				float MarkerReadingDivisionSize = ((Grid_X_Marker_RH_Range.y - Grid_X_Marker_RH_Range.x) / (float)(Grid_X_RH_Divisions));
				Grid_X_Marker_RH_Readings[i] = ((Grid_X_Marker_RH_Range.x + (MarkerReadingDivisionSize*i))).ToString();
				
				Vector3 temp = new Vector3(0,Grid_X_RH_Height[i].y,10);
				
				GameObject markerRH = Instantiate(Grid_Text_Holder_Black, Vector3.zero, Quaternion.identity) as GameObject;
				markerRH.transform.parent = this.transform;
				// Right-side labels sit at local x = 1, opposite the left labels at x = 0. They
				// are anchored on their left edge so the text extends outward.
				markerRH.transform.localPosition = new Vector3(1, temp.y, temp.z);


				markerRH.transform.localScale = Grid_Text_Holder_Black.transform.localScale;
				markerRH.GetComponent<TextMesh>().text = "- "+ Grid_X_Marker_RH_Readings[i];
				markerRH.GetComponent<TextMesh>().anchor = TextAnchor.MiddleLeft;

			}
		}
	}
}
