/*
 * Resizes every object with a given name in proportion to how far a zoom camera sits along its
 * local z axis. Start reads the zoom bounds from the camera's first min and max entries and
 * precomputes both ranges. Update_Size scans the scene and collects matching objects into markers.
 * Update rescales them when the camera's z position changes, touching only objects already in
 * markers.
 */
using UnityEngine;

public class Scale_Object_vs_Cam_Zoom : MonoBehaviour
{	
	public string FindObjectName;
	
	public GameObject[] markers;
	
	public GameObject[] temp_log_markers;
	
	public Camera_Zoom ZoomCam;
	public float Last_ZoomCam_Position;
	
	public Vector2 Zoom_Boundary;
	
	public float Zoom_Boundary_Range;
	
	public float Zoom_Level;
	
	public Vector2 Marker_Size_Limits;
	public float Marker_Size_Range;	
	
	public float Final_Marker_Size;
	
	int count;
	int list;
	
	public void Start()
	{
		Zoom_Boundary.x = ZoomCam.minZoom[0];
		Zoom_Boundary.y = ZoomCam.maxZoom[0];
		
		Zoom_Boundary_Range = Zoom_Boundary.y - Zoom_Boundary.x;
		
		Marker_Size_Range = Marker_Size_Limits.y - Marker_Size_Limits.x;
	}
	
	public void Update_Size()
	{
		// Starts at -1 so the first match lands at index 0; each later match copies markers aside,
		// allocates an array one longer and copies back, so three matches give three entries in
		// the order FindObjectsOfType returns them.
		count = -1;
		
		markers = new GameObject[0];
		
		temp_log_markers = new GameObject[0]; // reset teh temp array on start
		
		// FindObjectsOfType returns active objects only, so inactive objects with the name are not
		// collected.
		var FoundObjects = FindObjectsOfType<GameObject>();
	
		foreach (GameObject FoundGameObject in FoundObjects)
		{
			if(FoundGameObject.name == FindObjectName)
			{
				count++;
				
				if(count > 0)
				{
					temp_log_markers = new GameObject[markers.Length];
					
					for( list = 0; list < markers.Length; list++) // move the current array into a temporary place
					{
						temp_log_markers[list] = markers[list];
					}
				}
				
					markers = new GameObject[count + 1];
				
					if (temp_log_markers.Length > 0)
					{
						for( list = 0; list < temp_log_markers.Length; list++) // move the temp array back into the main array
						{
							markers[list] = temp_log_markers[list];
						}
					}
					
					markers[count] = FoundGameObject;
			}
		}
	}
	
	public void Update()
	{
		if (ZoomCam.transform.localPosition.z != Last_ZoomCam_Position)
		{
			// Worked case: local z of -15 with bounds 10 to 30 gives 5 past the minimum and a
			// Zoom_Level of 0.25; with size limits 1 to 3 the size is 1 + 0.25 * 2 = 1.5.
			// Positions outside the bounds give levels below 0 or above 1, and the size is not
			// clamped.
			var pos_from_minZoom_bound = -ZoomCam.transform.localPosition.z - Zoom_Boundary.x;
			
			Zoom_Level = pos_from_minZoom_bound / Zoom_Boundary_Range;
			
			var proportional_marker_size =  Zoom_Level * Marker_Size_Range;
			
			Final_Marker_Size = proportional_marker_size + Marker_Size_Limits.x;
			
			for( list = 0; list < markers.Length; list++)
			{
				markers[list].transform.localScale = new Vector3(Final_Marker_Size, Final_Marker_Size, Final_Marker_Size);
			}
			
			Last_ZoomCam_Position = -ZoomCam.transform.localPosition.z;
		}
	}
}
