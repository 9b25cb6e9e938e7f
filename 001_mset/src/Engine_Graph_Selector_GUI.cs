/*
 * Draws two IMGUI drop-down buttons, one choosing an engine and one choosing a graph type, and
 * reloads graph data through GraphAccessDB whenever either changes. Start converts the
 * screen-fraction Rects to pixels and loads the first engine's Graph_List[0] data. Each selection
 * opens the database connection, fetches either the full load, torque, propeller and power grid
 * data or the consumption data for the chosen engine, resets the Graph_Generator lines of the
 * other graph type, and closes the connection, so every batch of Get_ calls sits between one open
 * and one close.
 */
using UnityEngine;

public class Engine_Graph_Selector_GUI : MonoBehaviour 
{
	/// <summary>
	/// Must hold at least one entry, since Start selects Engine_List[0].
	/// </summary>
	public string[] Engine_List;
	public string Engine_List_Selection;
	
	/// <summary>
	/// Given as fractions of the screen; Start stores the pixel version in
	/// Engine_List_Transform_Scaled.
	/// </summary>
	public Rect Engine_List_Transform;
	public Rect Engine_List_Transform_Scaled;
	public Rect Engine_List_Scroll_Window;
	public Rect Engine_List_Scroll_List_Size;
	Vector2 Engine_List_ScrollViewVector = Vector2.zero;
	
	public bool Engine_List_Show_Droplist;
	
	public string[] Graph_List;
	public string Graph_List_Selection;

	public Rect Graph_List_Transform;
	public Rect Graph_List_Transform_Scaled;
	public Rect Graph_List_Scroll_Window;
	public Rect Graph_List_Scroll_List_Size;
	Vector2 Graph_List_ScrollViewVector = Vector2.zero;
	
	public bool Graph_List_Show_Droplist;
	
	
	/// <summary>
	/// Number of rows visible at once in an open drop list; longer lists scroll.
	/// </summary>
	public int DropDown_List_Size;
	
	/// <summary>
	/// Loop index shared by both drop lists.
	/// </summary>
	int list;
	
	/// <summary>
	/// Read once in Start. The Inspector Rects are fractions of the screen: x = 0.1 on a 1920-wide
	/// screen gives 192 px. Later resolution changes are not picked up.
	/// </summary>
	int width;
	int height;
	
	/// <summary>
	/// Supplies the connection calls and Get_ queries that fill the Graph_Generator lines below.
	/// </summary>
	public GraphAccessDB MainController;
	
	public Graph_Generator Full_Load_Line;
	public Graph_Generator Torque_Line;
	public Graph_Generator Prop_Curve_Line;
	public Graph_Generator Consumption_Line;
	
	public Graph_Generator Consumption_Prop_Line;
	
	
	
	// Use this for initialization
	void Start()
	{		
		width = Screen.width;
		height = Screen.height;
		Engine_List_Selection = Engine_List[0];
		// Each field is scaled by the matching screen axis, e.g. width 0.25 on a 1920-wide screen
		// gives 480 px.
		Engine_List_Transform_Scaled = new Rect(Engine_List_Transform.x * width, Engine_List_Transform.y * height, Engine_List_Transform.width * width, Engine_List_Transform.height * height);
		
		Graph_List_Selection = Graph_List[0];
		Graph_List_Transform_Scaled = new Rect(Graph_List_Transform.x * width, Graph_List_Transform.y * height, Graph_List_Transform.width * width, Graph_List_Transform.height * height);
	
		// The connection is opened before the Get_ calls and closed after them; the Get_ calls
		// here are made without opening their own connection.
		MainController.openSQLiteConnection();
		MainController.Get_FULL_LOAD(Engine_List_Selection);
		MainController.Get_TORQUE(Engine_List_Selection);
		MainController.Get_PROPELLER_CURVE(Engine_List_Selection);
		MainController.Get_POWER_GridLines(Engine_List_Selection);
		MainController.closeSQLiteConnection();
		
		// Starts on the Graph_List[0] view, so the consumption lines are cleared.
		Consumption_Line.Reset();	
		Consumption_Prop_Line.Reset();
	}
	
		void OnGUI()
	{//	OnGUI is called multiple times per frame - once for the Layout event that happens before all others, and then once for each event, such as MouseDown. Don't expect the event variable to be populated though, this is only true in the callback function.
		
		if(!Engine_List_Show_Droplist)
		{
			// A closed list shows one button labelled with the current choice; pressing it opens
			// the list on later GUI passes.
			if(Engine_List_Selection != string.Empty && GUI.Button(Engine_List_Transform_Scaled, Engine_List_Selection))
			{
				Engine_List_Show_Droplist = true;
			}
		}
		
		else if(Engine_List_Show_Droplist)
		{
			// The visible window is DropDown_List_Size rows tall, while the content is one row per
			// entry, e.g. 40 px rows, size 5 and 8 engines give a 200 px window over 320 px of
			// content.
			Engine_List_Scroll_Window = new Rect(Engine_List_Transform_Scaled.x, Engine_List_Transform_Scaled.y, Engine_List_Transform_Scaled.width, Engine_List_Transform_Scaled.height * DropDown_List_Size);
			Engine_List_Scroll_List_Size = new Rect(Engine_List_Transform_Scaled.x, Engine_List_Transform_Scaled.y, Engine_List_Transform_Scaled.width, Engine_List_Transform_Scaled.height * Engine_List.Length);
	
			Engine_List_ScrollViewVector = GUI.BeginScrollView(Engine_List_Scroll_Window, Engine_List_ScrollViewVector, Engine_List_Scroll_List_Size);
	
			for(list = 0; list < Engine_List.Length; list ++)
			{
				// Row i is placed i row-heights below the top of the scaled Rect.
				if(GUI.Button(new Rect(Engine_List_Transform_Scaled.x, Engine_List_Transform_Scaled.y + Engine_List_Transform_Scaled.height*list, Engine_List_Transform_Scaled.width, Engine_List_Transform_Scaled.height), Engine_List[list]))
				{
					Engine_List_Selection = Engine_List[list];
					Engine_List_Show_Droplist = false;
					MainController.openSQLiteConnection();
					
					// Only the first two Graph_List entries load data; a later entry just opens
					// and closes the connection.
					if(Graph_List_Selection == Graph_List[0])
					{
						MainController.Get_FULL_LOAD(Engine_List_Selection);
						MainController.Get_TORQUE(Engine_List_Selection);
						MainController.Get_PROPELLER_CURVE(Engine_List_Selection);
						MainController.Get_POWER_GridLines(Engine_List_Selection);
						
						Consumption_Line.Reset();		
						Consumption_Prop_Line.Reset();
					}
					
					else if(Graph_List_Selection == Graph_List[1])
					{
						// The power lines are cleared before the consumption data is fetched, so
						// only one graph type is drawn at a time.
						Full_Load_Line.Reset();
						Torque_Line.Reset();
						Prop_Curve_Line.Reset();
		
						MainController.Get_CONSUMPTION(Engine_List_Selection);
						MainController.Get_CONSUMPTION_PROPELLER_CURVE(Engine_List_Selection);
						MainController.Get_CONSUMPTION_GridLines(Engine_List_Selection);
					}
					MainController.closeSQLiteConnection();
				}
			}
			GUI.EndScrollView();
		}
		
		
		//Graph List
		if(!Graph_List_Show_Droplist)
		{
			// Same pattern as the engine list, but the graph choice decides which data set is
			// fetched for the current engine.
			if(Graph_List_Selection != string.Empty && GUI.Button(Graph_List_Transform_Scaled, Graph_List_Selection))
			{
				Graph_List_Show_Droplist = true;
			}
		}
		
		else if(Graph_List_Show_Droplist)
		{
			Graph_List_Scroll_Window = new Rect(Graph_List_Transform_Scaled.x, Graph_List_Transform_Scaled.y, Graph_List_Transform_Scaled.width, Graph_List_Transform_Scaled.height * DropDown_List_Size);
			Graph_List_Scroll_List_Size = new Rect(Graph_List_Transform_Scaled.x, Graph_List_Transform_Scaled.y, Graph_List_Transform_Scaled.width, Graph_List_Transform_Scaled.height * Graph_List.Length);
	
			Graph_List_ScrollViewVector = GUI.BeginScrollView(Graph_List_Scroll_Window, Graph_List_ScrollViewVector, Graph_List_Scroll_List_Size);
	
			for(list = 0; list < Graph_List.Length; list ++)
			{
				if(GUI.Button(new Rect(Graph_List_Transform_Scaled.x, Graph_List_Transform_Scaled.y + Graph_List_Transform_Scaled.height*list, Graph_List_Transform_Scaled.width, Graph_List_Transform_Scaled.height), Graph_List[list]))
				{
					Graph_List_Selection = Graph_List[list];
					Graph_List_Show_Droplist = false;
					MainController.openSQLiteConnection();
					
					if(Graph_List_Selection == Graph_List[0])
					{
						MainController.Get_FULL_LOAD(Engine_List_Selection);
						MainController.Get_TORQUE(Engine_List_Selection);
						MainController.Get_PROPELLER_CURVE(Engine_List_Selection);
						MainController.Get_POWER_GridLines(Engine_List_Selection);
						
						Consumption_Line.Reset();		
						Consumption_Prop_Line.Reset();
					}
					
					else if(Graph_List_Selection == Graph_List[1])
					{
						Full_Load_Line.Reset();
						Torque_Line.Reset();
						Prop_Curve_Line.Reset();
		
						MainController.Get_CONSUMPTION(Engine_List_Selection);
						MainController.Get_CONSUMPTION_PROPELLER_CURVE(Engine_List_Selection);
						MainController.Get_CONSUMPTION_GridLines(Engine_List_Selection);
					}
					MainController.closeSQLiteConnection();
				}
			}
			GUI.EndScrollView();
		}
	}
}
