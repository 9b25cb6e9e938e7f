/*
 * Loads engine performance curves from a SQLite table and hands them to graph components for
 * drawing. openSQLiteConnection picks the database path by platform and copies it out of the
 * Android package on first run. It must run before any Get_ method, because each of them queries
 * localDB. Every curve loader runs three queries for one engine number: axis scale and label
 * position from its RPM '600' row, then the row count to size Line_Plots, then the RPM and value
 * pairs, after which DrawLine is called. The grid loaders read axis ranges and divisions the same
 * way and set axis titles, while GraphToDraw picks which element of every component array is
 * written and selectQuery and counter are shared by all queries.
 */
using UnityEngine;
using System.Data;
using Mono.Data.SqliteClient;
using System.IO;
using System;

public class GraphAccessDB : MonoBehaviour
{
	
	/// <summary>
	/// File name of the database; each platform branch of openSQLiteConnection joins it to a
	/// different folder.
	/// </summary>
	public string DB_Name;
	/// <summary>
	/// Joined straight into every query text, so it must be a bare table name; only the engine
	/// number is passed as a bound parameter.
	/// </summary>
	public string DB_Table_Name;
	
	public float[] X_Axis;
	public float[] Y_Axis;
	
	/// <summary>
	/// Starts as an unopened connection; openSQLiteConnection replaces it with an open one and
	/// closeSQLiteConnection sets it to null.
	/// </summary>
	public SqliteConnection localDB = new SqliteConnection();
	/// <summary>
	/// Holds the text of the latest query only; each query step overwrites it before building its
	/// command.
	/// </summary>
	private string selectQuery = string.Empty;
	/// <summary>
	/// Each of these arrays holds one curve component per graph, and every loader writes only the
	/// element at GraphToDraw.
	/// </summary>
	public Graph_Generator[] FULL_LOAD_Line;
	public Graph_Generator[] PROP_CURVE_Line;
	public Graph_Generator[] TORQUE_Line;
	public Graph_Generator[] CONSUMPTION_Line;
	public Graph_Generator[] CONSUMPTION_PROP_CURVE_Line;
	
	/// <summary>
	/// One axis grid per graph, also indexed by GraphToDraw and filled by the two GridLines
	/// loaders.
	/// </summary>
	public Graph_Grid_Generator[] Grid_Generator;
	
	/// <summary>
	/// Index into every component array above. It must be valid in each array a called method
	/// touches, or that call throws IndexOutOfRangeException. Inside the Get_ try blocks this is
	/// caught, but not in the Reset_ methods or at the DrawLine calls.
	/// </summary>
	public int GraphToDraw;
	int list;
	/// <summary>
	/// Row index for the current read loop. It is reset to -1 before each loop so the first Read
	/// moves it to 0. After a curve loader's point query completes it holds the point count minus
	/// one, for example 11 for twelve rows.
	/// </summary>
	public int counter;
	
	public On_Screen_Message_Display Messenger;
	// Use this for initialization
	void Start ()
	{
		// Start only logs and does not open the connection, so openSQLiteConnection must be called
		// explicitly before any loading.
		print("start");
	}
	
	// Update is called once per frame
	void Update ()
	{
				
	}
	
	void AddEngineNumberParameter(SqliteCommand dbCommand, string EngineNumber)
	{
		IDbDataParameter engineParameter = dbCommand.CreateParameter();
		engineParameter.ParameterName = "@ENGINE_NUMBER";
		engineParameter.Value = EngineNumber;
		dbCommand.Parameters.Add(engineParameter);
	}
	
	/// <summary>
	/// Chooses the database location by Application.platform and opens localDB there. A platform
	/// with no branch leaves localDB unchanged. Any exception outside the iOS and macOS player
	/// branch is swallowed by the outer catch, which only prints a message, so callers get no
	/// signal that opening failed.
	/// </summary>
	public void openSQLiteConnection ()
	{ 	try
		{
	
		// Files under StreamingAssets on Android sit inside the compressed package and cannot be
		// opened by SQLite as a plain path. The database is therefore copied once to
		// persistentDataPath and opened from there.
		if (Application.platform == RuntimePlatform.Android)
		{
		
			
			print("on android platform");
			// check if file exists in Application.persistentDataPath
			string filepath = Application.persistentDataPath + "/" + DB_Name;
			
			print("check if filepath " + filepath + " exists");
			
			// The copy is made only when no file is present; an existing copy in
			// persistentDataPath is reused as it is on later runs.
			if ( !File.Exists(filepath) ) 
			{
				print("file doesn't exist");
				// The jar:file URL with "!/assets/" lets WWW read the file from inside the
				// package.
				WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DB_Name);  // this is the path to your StreamingAssets in android
				print("open StreamingAssets directory and load the db | jar:file://" + Application.dataPath + "!/assets/" + DB_Name);
				
				// The loop holds the calling frame until the read finishes, so the write below
				// always sees a completed request.
				while (!loadDB.isDone)
				{print ("while(!loadDB.isDone)");} // CAREFUL here, for safety reasons you shouldn't let this while loop unattended, place a timer and error check
				// If the read reported an error, nothing is written, and the code below still
				// opens a connection on filepath.
				print("save to Application.persistentDataPath");
				// then save to Application.persistentDataPath
				if (string.IsNullOrEmpty(loadDB.error))
					File.WriteAllBytes(filepath, loadDB.bytes);
				print("File.WriteAllBytes(filepath, loadDB.bytes)");
			}
			
			//open db connection
			var connection = "URI=file:" + filepath;
			// The "URI=file:" prefix is the connection string form used by every branch.
			print ("connection = " + connection);
			localDB = new SqliteConnection(connection);
			print(" localDB = new SqliteConnection(connection)");
			localDB.Open();
			print ("open database");
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			
			print("on editor");
			// In the Windows editor the database is opened in place under Assets/StreamingAssets,
			// with no copy step.
			localDB = new SqliteConnection("URI=file:"+Application.dataPath + "/StreamingAssets/" + DB_Name);
			print("URI=file:"+Application.dataPath + "/StreamingAssets/" + DB_Name);
			localDB.Open();
			Debug.Log ("Connected to database");
			print ("open database");
			
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			print("on standalone");
			// In a Windows build, dataPath is the player's data folder, so this opens the
			// StreamingAssets copy shipped inside it.
			localDB = new SqliteConnection ("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name); 
			print ("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name);
			localDB.Open ();
			Debug.Log ("Connected to database");
			print ("open database");
		}
		else if (Application.platform == RuntimePlatform.OSXEditor)
		{
			print("on standalone");
			// The macOS editor uses the same in-place path as the Windows editor.
			localDB = new SqliteConnection ("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name); 
			print ("UData Source=" + Application.dataPath + "/StreamingAssets/" + DB_Name);
			localDB.Open ();
			Debug.Log ("Connected to database");
			print ("open database");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			
			// On iOS and the macOS player the database is opened in place from streamingAssetsPath,
			// with no copy. A missing file is only logged and Open is still attempted. Errors in
			// this branch are caught here and never reach the outer catch.
			try
			{
			Debug.Log("iPhone platform");
			
			string filepath = Application.streamingAssetsPath + "/" + DB_Name;
			
			Debug.Log ("check if filepath " + filepath + " exists");
			
			if ( !File.Exists(filepath) ) 
			{
				Debug.Log("file doesn't exist");
			}
			
			//open db connection
			var connection = "URI=file:" + filepath;
			Debug.Log ("connection = " + connection);
			localDB = new SqliteConnection(connection);
			Debug.Log("earth localDB = new sqliteConnection(" + connection + ")");
			localDB.Open();
			Debug.Log ("open database");
			}
			catch(Exception e)
			{
				Debug.Log(e.Message);
			}
		}

		// Logs the connection object. This is reached after any branch, including when no branch
		// matched.
		Debug.Log("localDB addr = " + localDB );
		} catch { print ("error openSQLiteConnection"); }
	}
	
	/// <summary>
	/// Closes and drops the connection, with no guard. After one call localDB is null, so a second
	/// call fails. Any Get_ method run before openSQLiteConnection is called again also fails on
	/// the null connection; the Get_ methods catch that, but this method does not.
	/// </summary>
	public void closeSQLiteConnection ()
	{ 
		localDB.Close();
    	localDB = null;
    	Debug.Log("Disconnected from database");
		print("close database");
	}
	
	/// <summary>
	/// Loads the full load curve for EngineNumber into FULL_LOAD_Line[GraphToDraw] using three
	/// queries. Each reader is closed and each command disposed before the next is created.
	/// </summary>
	public void Get_FULL_LOAD(string EngineNumber) 
	{ 
		print("Get_FULL_LOAD " + EngineNumber);
		// Set when the typed getters throw on the first query. The count and point queries then
		// read every value through GetValue and Convert instead.
		bool older = false;
		try { 
		// RPM is compared with the text '600', so only rows whose RPM matches that value supply
		// the scale and label. If several match, the last one wins. If none match, the old scale
		// and label remain and older stays false.
		selectQuery = string.Format("SELECT FULL_LOAD_MIN_SCALE, FULL_LOAD_MAX_SCALE, FULL_LOAD_LABEL_X_COORD, FULL_LOAD_LABEL_Y_COORD FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		// Each step gets a fresh command from localDB. A null localDB makes this throw, sending
		// control to the outer catch and then on to DrawLine.
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			print ("reader is active");
			counter++;
			// Unlike the other curve loaders, these scale reads sit outside the inner try. A
			// failed typed read of either scale column therefore ends the whole load in the outer
			// catch and skips to DrawLine.
			FULL_LOAD_Line[GraphToDraw].Y_axis_MinMax.x = reader.GetInt16(0);
			FULL_LOAD_Line[GraphToDraw].Y_axis_MinMax.y = reader.GetInt16(1);
			print("min Y axis = " + reader.GetInt16(0));
			print("max Y axis = " + reader.GetInt16(1));
			
			// If a typed read of a label column throws, the catch reads the same columns as
			// objects, converts their text form to float and sets older. For example, a stored 120
			// becomes the text "120" and then 120f.
			try {
			print("Trying x");
			if(reader.GetString(2) != null) {
				print("Getting label x");
				FULL_LOAD_Line[GraphToDraw].Label_Pos.x = reader.GetFloat(2);} else {FULL_LOAD_Line[GraphToDraw].Label_Pos.x = 0;}
			if(reader.GetString(3) != null) {FULL_LOAD_Line[GraphToDraw].Label_Pos.y = reader.GetFloat(3);} else {FULL_LOAD_Line[GraphToDraw].Label_Pos.y = 0;}
			} catch 
			{
				// data misalignment
				print ("iOS?");
				older = true;
				if(reader.GetValue(2) != null) {FULL_LOAD_Line[GraphToDraw].Label_Pos.x = Convert.ToSingle(reader.GetValue(2).ToString());} else {FULL_LOAD_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetValue(3) != null) {FULL_LOAD_Line[GraphToDraw].Label_Pos.y = Convert.ToSingle(reader.GetValue(3).ToString());} else {FULL_LOAD_Line[GraphToDraw].Label_Pos.y = 0;}
				
			}
			print("label x coord = " + FULL_LOAD_Line[GraphToDraw].Label_Pos.x.ToString());
			print("label y coord = " + FULL_LOAD_Line[GraphToDraw].Label_Pos.y.ToString());
			
		}
		// Closing the reader and disposing the command here releases them before the next step
		// creates its own on the same connection.
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		// The count uses the same engine filter as the point query below, so the array gets one
		// slot per row that query returns. Twelve rows give Vector3[12] with indices 0 to 11, and
		// zero rows give an empty array.
		selectQuery = string.Format("SELECT COUNT(ENGINE_NUMBER) FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);		
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			print("Start read");
			// The branch follows the reading style chosen in the first query; older changes only
			// how the count is read, not which count is used.
			if (!older)
			{FULL_LOAD_Line[GraphToDraw].Line_Plots = new Vector3[(int)reader.GetInt16(0)];}
			else
			{FULL_LOAD_Line[GraphToDraw].Line_Plots = new Vector3[Convert.ToInt16(reader.GetValue(0))];}
			print("End read");
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		// With no ORDER BY, Line_Plots keeps the points in the order the rows come back.
		selectQuery = string.Format("SELECT RPM, FULL_LOAD FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);
		
		// Reset so the first returned row lands in index 0.
		counter = -1;
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			// Each row writes RPM as x and the curve value as y; z stays 0 from the freshly
			// allocated array.
			counter ++;
			print("counter = " + counter);
			print("reader counter = " + counter);
			if (!older)
			{FULL_LOAD_Line[GraphToDraw].Line_Plots[counter].x = reader.GetFloat(0);
			FULL_LOAD_Line[GraphToDraw].Line_Plots[counter].y = reader.GetFloat(1);}
			else
			{FULL_LOAD_Line[GraphToDraw].Line_Plots[counter].x = Convert.ToSingle(reader.GetValue(0));
			FULL_LOAD_Line[GraphToDraw].Line_Plots[counter].y = Convert.ToSingle(reader.GetValue(1));}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		} catch { print("error Get_FULL_LOAD"); } 
		
		// DrawLine is outside the try, so it also runs after a caught error, using Line_Plots as
		// the failed step left it.
		FULL_LOAD_Line[GraphToDraw].DrawLine();
	
}
	
	/// <summary>
	/// This and the other Reset_ methods only forward to the component at the current GraphToDraw,
	/// so GraphToDraw must still point at the graph to clear.
	/// </summary>
	public void Reset_FULL_LOAD()
	{
		FULL_LOAD_Line[GraphToDraw].Reset();
	}
	
	/// <summary>
	/// Runs the same three queries as Get_FULL_LOAD over the POWER_PROPELLER_CURVE columns and
	/// draws into PROP_CURVE_Line[GraphToDraw]. Here the scale reads are inside the inner try too.
	/// A failed typed read of any of the four columns switches that row to the GetValue fallback
	/// instead of ending the load.
	/// </summary>
	public void Get_PROPELLER_CURVE(string EngineNumber)
	{
		bool older = false;
		
		try { 
		selectQuery = string.Format("SELECT POWER_PROPELLER_CURVE_MIN_SCALE, POWER_PROPELLER_CURVE_MAX_SCALE, POWER_PROPELLER_CURVE_LABEL_X_COORD, POWER_PROPELLER_CURVE_LABEL_Y_COORD FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			counter++;
			try {
			PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.x = reader.GetInt16(0);
			PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.y = reader.GetInt16(1);
			
			// If GetString or GetFloat throws on either label column, the catch below rereads all
			// four columns and sets older for the next two queries.
			if(reader.GetString(2) != null) {PROP_CURVE_Line[GraphToDraw].Label_Pos.x = reader.GetFloat(2);} else {PROP_CURVE_Line[GraphToDraw].Label_Pos.x = 0;}
			if(reader.GetString(3) != null) {PROP_CURVE_Line[GraphToDraw].Label_Pos.y = reader.GetFloat(3);} else {PROP_CURVE_Line[GraphToDraw].Label_Pos.y = 0;}
			} catch 
			{
				// data misalignment
				older = true;
				PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.x = Convert.ToInt16(reader.GetValue(0).ToString()); // getInt16 sometimes doesn't retrieve the values
				PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.y = Convert.ToInt16(reader.GetValue(1).ToString());
				if(reader.GetValue(2) != null) {PROP_CURVE_Line[GraphToDraw].Label_Pos.x = Convert.ToSingle(reader.GetValue(2).ToString());} else {PROP_CURVE_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetValue(3) != null) {PROP_CURVE_Line[GraphToDraw].Label_Pos.y = Convert.ToSingle(reader.GetValue(3).ToString());} else {PROP_CURVE_Line[GraphToDraw].Label_Pos.y = 0;}
			}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		selectQuery = string.Format("SELECT COUNT(ENGINE_NUMBER) FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);		
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			if (!older)
			{PROP_CURVE_Line[GraphToDraw].Line_Plots = new Vector3[(int)reader.GetInt16(0)];}
			else
			{PROP_CURVE_Line[GraphToDraw].Line_Plots = new Vector3[Convert.ToUInt16(reader.GetValue(0).ToString())];}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		selectQuery = string.Format("SELECT RPM, POWER_PROPELLER_CURVE FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);
		
		counter = -1;
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			counter ++;
			print("counter = " + counter);
			print("reader counter = " + counter);
			if (!older)
			{PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].x = reader.GetFloat(0);
			PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].y = reader.GetFloat(1);}
			else
			{PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].x = Convert.ToSingle(reader.GetValue(0).ToString());
			PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].y = Convert.ToSingle(reader.GetValue(1).ToString());}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		} catch { print("error Get_PROPELLER_CURVE"); } 
		
		// As in Get_FULL_LOAD, drawing happens after the try whether or not the queries succeeded.
		PROP_CURVE_Line[GraphToDraw].DrawLine();
	}
	
	public void Reset_PROPELLER_CURVE()
	{
		PROP_CURVE_Line[GraphToDraw].Reset();
	}
	
	/// <summary>
	/// Same three-step load using the TORQUE columns.
	/// </summary>
	public void Get_TORQUE(string EngineNumber)
	{
		bool older = false;
		
		try { 
		// The scale and label row is again the one whose RPM text is '600'; the TORQUE_ columns
		// feed TORQUE_Line[GraphToDraw].
		selectQuery = string.Format("SELECT TORQUE_MIN_SCALE, TORQUE_MAX_SCALE, TORQUE_LABEL_X_COORD, TORQUE_LABEL_Y_COORD FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			counter++;
			try{
				TORQUE_Line[GraphToDraw].Y_axis_MinMax.x = reader.GetInt16(0);
				TORQUE_Line[GraphToDraw].Y_axis_MinMax.y = reader.GetInt16(1);
				
				if(reader.GetString(2) != null) {TORQUE_Line[GraphToDraw].Label_Pos.x = reader.GetFloat(2);} else {TORQUE_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetString(3) != null) {TORQUE_Line[GraphToDraw].Label_Pos.y = reader.GetFloat(3);} else {TORQUE_Line[GraphToDraw].Label_Pos.y = 0;}
			}
			catch 
			{
				// data misalignment
				older = true;
				// The fallback reads all four columns through their text form. For example, a
				// stored 2000 becomes "2000" and then 2000 as an Int16 stored in the float x.
				TORQUE_Line[GraphToDraw].Y_axis_MinMax.x = System.Convert.ToInt16(reader.GetValue(0).ToString());
				TORQUE_Line[GraphToDraw].Y_axis_MinMax.y = System.Convert.ToInt16(reader.GetValue(1).ToString());
				
				if(reader.GetValue(2) != null) {TORQUE_Line[GraphToDraw].Label_Pos.x = Convert.ToSingle(reader.GetValue(2).ToString());} else {TORQUE_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetValue(3) != null) {TORQUE_Line[GraphToDraw].Label_Pos.y = Convert.ToSingle(reader.GetValue(3).ToString());} else {TORQUE_Line[GraphToDraw].Label_Pos.y = 0;}
			}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		selectQuery = string.Format("SELECT COUNT(ENGINE_NUMBER) FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);		
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			if (!older)
			{TORQUE_Line[GraphToDraw].Line_Plots = new Vector3[(int)reader.GetInt16(0)];}
			else
			{TORQUE_Line[GraphToDraw].Line_Plots = new Vector3[Convert.ToInt16(reader.GetValue(0).ToString())];}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		// Points pair RPM with TORQUE, one per row, kept in the order the rows are returned.
		selectQuery = string.Format("SELECT RPM, TORQUE FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);
		
		counter = -1;
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			counter ++;
			print("counter = " + counter);
			print("reader counter = " + counter);
			if (!older)
			{TORQUE_Line[GraphToDraw].Line_Plots[counter].x = reader.GetFloat(0);
			TORQUE_Line[GraphToDraw].Line_Plots[counter].y = reader.GetFloat(1);}
			else
			{TORQUE_Line[GraphToDraw].Line_Plots[counter].x = System.Convert.ToSingle(reader.GetValue(0).ToString());
			TORQUE_Line[GraphToDraw].Line_Plots[counter].y = Convert.ToSingle(reader.GetValue(1).ToString());}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		} catch { print("error Get_TORQUE"); } 
		
		// Reached even when a query above failed, so the torque line is drawn from whatever
		// Line_Plots then holds.
		TORQUE_Line[GraphToDraw].DrawLine();
		
	}
	
	public void Reset_TORQUE()
	{
		TORQUE_Line[GraphToDraw].Reset();
	}
	
	/// <summary>
	/// Loads the consumption curve into CONSUMPTION_Line[GraphToDraw] with the same three queries
	/// on the CONSUMPTION columns. Get_CONSUMPTION_GridLines reads these scale columns separately
	/// for its left axis.
	/// </summary>
	public void Get_CONSUMPTION(string EngineNumber)
	{
		bool older = false;
		
		try { 
		// Only the row whose RPM text is '600' supplies the scale and label position for this
		// curve.
		selectQuery = string.Format("SELECT CONSUMPTION_MIN_SCALE, CONSUMPTION_MAX_SCALE, CONSUMPTION_LABEL_X_COORD, CONSUMPTION_LABEL_Y_COORD FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			counter++;
			try
			{
				CONSUMPTION_Line[GraphToDraw].Y_axis_MinMax.x = reader.GetInt16(0);
				CONSUMPTION_Line[GraphToDraw].Y_axis_MinMax.y = reader.GetInt16(1);
				
				if(reader.GetString(2) != null) {CONSUMPTION_Line[GraphToDraw].Label_Pos.x = reader.GetFloat(2);} else {CONSUMPTION_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetString(3) != null) {CONSUMPTION_Line[GraphToDraw].Label_Pos.y = reader.GetFloat(3);} else {CONSUMPTION_Line[GraphToDraw].Label_Pos.y = 0;}
			}
			catch 
			{
				// data misalignment
				older = true;
				CONSUMPTION_Line[GraphToDraw].Y_axis_MinMax.x = System.Convert.ToInt16(reader.GetValue(0).ToString());
				CONSUMPTION_Line[GraphToDraw].Y_axis_MinMax.y = System.Convert.ToInt16(reader.GetValue(1).ToString());
				
				if(reader.GetValue(2) != null) {CONSUMPTION_Line[GraphToDraw].Label_Pos.x = Convert.ToSingle(reader.GetValue(2).ToString());} else {CONSUMPTION_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetValue(3) != null) {CONSUMPTION_Line[GraphToDraw].Label_Pos.y = Convert.ToSingle(reader.GetValue(3).ToString());} else {CONSUMPTION_Line[GraphToDraw].Label_Pos.y = 0;}
			}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		selectQuery = string.Format("SELECT COUNT(ENGINE_NUMBER) FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);		
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			if (!older)
			{CONSUMPTION_Line[GraphToDraw].Line_Plots = new Vector3[(int)reader.GetInt16(0)];}
			else
			{CONSUMPTION_Line[GraphToDraw].Line_Plots = new Vector3[Convert.ToInt16(reader.GetValue(0).ToString())];}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		// The earlier count must match the rows returned here. Each row writes at index counter,
		// and an extra row would throw IndexOutOfRangeException into the outer catch.
		selectQuery = string.Format("SELECT RPM, CONSUMPTION FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);
		
		counter = -1;
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			counter ++;
			print("counter = " + counter);
			print("reader counter = " + counter);
			if (!older)
			{CONSUMPTION_Line[GraphToDraw].Line_Plots[counter].x = reader.GetFloat(0);
			CONSUMPTION_Line[GraphToDraw].Line_Plots[counter].y = reader.GetFloat(1);}
			else
			{CONSUMPTION_Line[GraphToDraw].Line_Plots[counter].x = Convert.ToSingle(reader.GetValue(0).ToString());
			CONSUMPTION_Line[GraphToDraw].Line_Plots[counter].y = Convert.ToSingle(reader.GetValue(1).ToString());}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		} catch { print("error Get_CONSUMPTION"); } 
		
		CONSUMPTION_Line[GraphToDraw].DrawLine();
	}
	
	public void Reset_CONSUMPTION()
	{
		CONSUMPTION_Line[GraphToDraw].Reset();
	}
	
	/// <summary>
	/// Loads consumption along the propeller curve into CONSUMPTION_PROP_CURVE_Line[GraphToDraw] in
	/// the same three steps, using the CONSUMPTION_PROPELLER_CURVE columns.
	/// </summary>
	public void Get_CONSUMPTION_PROPELLER_CURVE(string EngineNumber)
	{
		bool older = false;
		
		try { 
		// As in the other loaders, the scale and label come from the engine's RPM '600' row, and
		// older is set only if the typed reads fail there.
		selectQuery = string.Format("SELECT CONSUMPTION_PROPELLER_CURVE_MIN_SCALE, CONSUMPTION_PROPELLER_CURVE_MAX_SCALE, CONSUMPTION_PROPELLER_CURVE_LABEL_X_COORD, CONSUMPTION_PROPELLER_CURVE_LABEL_Y_COORD FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			counter++;
			try 
			{
			CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.x = reader.GetInt16(0);
			CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.y = reader.GetInt16(1);
			
			if(reader.GetString(2) != null) {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.x = reader.GetFloat(2);} else {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.x = 0;}
			if(reader.GetString(3) != null) {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.y = reader.GetFloat(3);} else {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.y = 0;}
			}
			catch
			{
				// data misalignment
				older = true;
				CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.x = System.Convert.ToInt16(reader.GetValue(0).ToString());
				CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Y_axis_MinMax.y = System.Convert.ToInt16(reader.GetValue(1).ToString());
				
				if(reader.GetValue(2) != null) {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.x = Convert.ToSingle(reader.GetValue(2).ToString());} else {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.x = 0;}
				if(reader.GetValue(3) != null) {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.y = Convert.ToSingle(reader.GetValue(3).ToString());} else {CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Label_Pos.y = 0;}
			}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		selectQuery = string.Format("SELECT COUNT(ENGINE_NUMBER) FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);		
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			if (!older)
			{CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Line_Plots = new Vector3[(int)reader.GetInt16(0)];}
			else
			{CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Line_Plots = new Vector3[Convert.ToInt16(reader.GetValue(0).ToString())];}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		// Points pair RPM with the propeller curve consumption value, in the order the rows come
		// back.
		selectQuery = string.Format("SELECT RPM, CONSUMPTION_PROPELLER_CURVE FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER");		
		print("selectQuery " + selectQuery);
		
		counter = -1;
		dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		while(reader.Read()) 
		{
			counter ++;
			print("counter = " + counter);
			print("reader counter = " + counter);
			if (!older)
			{CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].x = reader.GetFloat(0);
			CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].y = reader.GetFloat(1);}
			else
			{CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].x = System.Convert.ToSingle(reader.GetValue(0).ToString());
			CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Line_Plots[counter].y = System.Convert.ToSingle(reader.GetValue(1).ToString());}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		} catch { print("error Get_CONSUMPTION_PROPELLER_CURVE"); } 
		
		CONSUMPTION_PROP_CURVE_Line[GraphToDraw].DrawLine();
	}
	
	public void Reset_CONSUMPTION_PROPELLER_CURVE()
	{
		CONSUMPTION_PROP_CURVE_Line[GraphToDraw].Reset();
	}
	
	/// <summary>
	/// Reads axis ranges and division counts for the power graph from the engine's RPM '600' row:
	/// the FULL_LOAD columns set the left axis and the TORQUE columns the right one. DrawGrid and
	/// the axis titles sit inside the try, so unlike the curve loaders nothing is drawn when the
	/// query fails.
	/// </summary>
	public void Get_POWER_GridLines(string EngineNumber)
	{
		bool older = false;
		try { 
		selectQuery = string.Format("SELECT FULL_LOAD_MIN_SCALE, FULL_LOAD_MAX_SCALE, FULL_LOAD_DIVISIONS, TORQUE_MIN_SCALE, TORQUE_MAX_SCALE, TORQUE_DIVISIONS FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			counter++;
			try{
			// The six values are read in column order 0 to 5. If any typed read throws, the catch
			// rereads all six from their text form, overwriting any already set.
			Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.x = reader.GetInt16(0);
			Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.y = reader.GetInt16(1);
			Grid_Generator[GraphToDraw].Grid_X_LH_Divisions = reader.GetInt16(2);
			
			Grid_Generator[GraphToDraw].Grid_X_Marker_RH_Range.x = reader.GetInt16(3);
			Grid_Generator[GraphToDraw].Grid_X_Marker_RH_Range.y = reader.GetInt16(4);
			Grid_Generator[GraphToDraw].Grid_X_RH_Divisions = reader.GetInt16(5);
			} catch 
			{
				// data misalignment
				older = true;
				Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.x = Convert.ToInt16(reader.GetValue(0).ToString());
				Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.y = Convert.ToInt16(reader.GetValue(1).ToString());
				Grid_Generator[GraphToDraw].Grid_X_LH_Divisions = Convert.ToInt16(reader.GetValue(2).ToString());
				
				Grid_Generator[GraphToDraw].Grid_X_Marker_RH_Range.x = Convert.ToInt16(reader.GetValue(3).ToString());
				Grid_Generator[GraphToDraw].Grid_X_Marker_RH_Range.y = Convert.ToInt16(reader.GetValue(4).ToString());
				Grid_Generator[GraphToDraw].Grid_X_RH_Divisions = Convert.ToInt16(reader.GetValue(5).ToString());
			}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
		// DrawGrid is called once, after the reader is closed and all six values are assigned. If
		// no row matched, the grid is drawn with whatever ranges it already held.
		Grid_Generator[GraphToDraw].DrawGrid();
			
			// The axis titles are written to the TextMesh components on the left and right text
			// holders after the grid is drawn.
			Grid_Generator[GraphToDraw].Grid_X_LH_Text_Holder.GetComponent<TextMesh>().text = "Power (kW)";
			Grid_Generator[GraphToDraw].Grid_X_RH_Text_Holder.GetComponent<TextMesh>().text = "Torque (Nm)";
		} catch { print("error Get_POWER_GridLines"); } 
		
	}
	
	/// <summary>
	/// Builds the consumption graph grid. Only the left axis range and divisions come from the
	/// database, from the CONSUMPTION columns of the RPM '600' row; the right axis is cleared.
	/// </summary>
	public void Get_CONSUMPTION_GridLines(string EngineNumber)
	{
		bool older = false;
		try { 
		selectQuery = string.Format("SELECT CONSUMPTION_MIN_SCALE, CONSUMPTION_MAX_SCALE, CONSUMPTION_DIVISIONS FROM " + DB_Table_Name + " WHERE ENGINE_NUMBER = @ENGINE_NUMBER AND RPM = '600'");		
		print("selectQuery " + selectQuery);
		
		SqliteCommand dbCommand = (SqliteCommand)localDB.CreateCommand();
		print("dbCommand = (SqliteCommand)localDB.CreateCommand()");
		
		dbCommand.CommandText = selectQuery;
		AddEngineNumberParameter(dbCommand, EngineNumber);
		print("dbCommand.CommandText = selectQuery = " + selectQuery);
		SqliteDataReader reader = dbCommand.ExecuteReader();
		print("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
		
		counter = -1;
		while(reader.Read()) 
		{
			counter++;
			try{
			Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.x = reader.GetInt16(0);
			Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.y = reader.GetInt16(1);
			Grid_Generator[GraphToDraw].Grid_X_LH_Divisions = reader.GetInt16(2);
			} catch 
			{
				older = true;
				Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.x = Convert.ToInt16(reader.GetValue(0).ToString());
				Grid_Generator[GraphToDraw].Grid_X_Marker_LH_Range.y = Convert.ToInt16(reader.GetValue(1).ToString());
				Grid_Generator[GraphToDraw].Grid_X_LH_Divisions = Convert.ToInt16(reader.GetValue(2).ToString());
			}
		}
		reader.Close();
		print ("reader.Close");
		reader = null;
		print("reader = null");
		dbCommand.Dispose();
		print("dbCommand.Dispose()");
		dbCommand = null;
		print("dbCommand = null");
		
			// The right range and divisions are zeroed before DrawGrid, so values left by an
			// earlier Get_POWER_GridLines on the same grid are not carried into this one. The
			// right title is emptied below for the same effect.
			Grid_Generator[GraphToDraw].Grid_X_Marker_RH_Range = new Vector2 (0, 0);
			Grid_Generator[GraphToDraw].Grid_X_RH_Divisions = 0;
			Grid_Generator[GraphToDraw].DrawGrid();
			
			Grid_Generator[GraphToDraw].Grid_X_LH_Text_Holder.GetComponent<TextMesh>().text = "Fuel Consumption (l/h)";
			Grid_Generator[GraphToDraw].Grid_X_RH_Text_Holder.GetComponent<TextMesh>().text = string.Empty;
		} catch { print("error Get_CONSUMPTION_GridLines"); } 
	}
}
