using UnityEngine;
using System.Data;
using System; 
using Mono.Data.SqliteClient;

/// <summary>
/// Loads site rows from the local SQLite file and places one named marker per site. Call
/// GetAllPlots: it opens the connection, GetAllMarkers reads through it, and RezMarkers closes it.
/// </summary>
public class EarthAccessDB : MonoBehaviour
{
	
	public SqliteConnection localDB;

	public string DB_Name;
	public string DB_Table_Name;

	public On_Screen_Message_Display Messenger;

	public int Results_Size;
	public string[] IDNR;

	public string[] Latitude_string;
	public string[] Longitude_string;

	public float[] Latitude_converted;
	public float[] Longitude_converted;
	
	public Transform Marker_Object;
	
	string selectQuery = string.Empty;
	int list;

	public int counter;

	public Scale_Object_vs_Cam_Zoom Marker_Scaler;
		
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//OPEN SQLite CONNECTION--------------------------------------------------------------
	
	public void openSQLiteConnection()
	{
		// On Android the bundled file sits inside the package archive, so it is read through WWW
		// with a jar:file URL and copied once to persistentDataPath. Later launches find the copy
		// and skip this, so a newer bundled database does not replace an existing copy.
		if( Application.platform == RuntimePlatform.Android )
		{
			//android platform
			try
			{
				string filepath = Application.persistentDataPath + "/" + DB_Name;
				
				
				Messenger.AddMessage("check if filepath " + filepath + " exists");
				
				//does database exist on android, test for file existing on android
				if(!System.IO.File.Exists(filepath))
				{
					Messenger.AddMessage("file doesn't exist");
					//Application.streamingAssetsPath doesn't work unless after WWW like so we seed the data
					
					WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DB_Name);
					Messenger.AddMessage("open StreamingAssets directory and load the db | jar:file://" + Application.dataPath + "!/assets/" + DB_Name);
					// Blocks until every byte has been read, because WriteAllBytes below needs the
					// whole file.
					while(!loadDB.isDone) { Messenger.AddMessage("while(!loadDB.isDone)"); }
					//store database in Application.persistentDataPath, no more on loop after this
					
					Messenger.AddMessage("save to Application.persistentDataPath");
					if(string.IsNullOrEmpty(loadDB.error))
						System.IO.File.WriteAllBytes(filepath, loadDB.bytes);
					Messenger.AddMessage("File.WriteAllBytes(filepath, loadDB.bytes)");
					
				}
				string connection = "URI=file:" + filepath;
				
				Messenger.AddMessage("connection = " + connection);
				// open sqlite db
				localDB = new SqliteConnection(connection);
				Messenger.AddMessage(" localDB = new SqliteConnection(connection)");
				localDB.Open();
				
				Messenger.AddMessage("opened DB on android");
				print("opened DB on android");
			}
			
			catch
			{
				Messenger.AddMessage("error with android open connection");
				print("error with android open connection");
			}
		}
		
		else if( Application.platform == RuntimePlatform.WindowsEditor )
		{
			//windows editor
			try
			{
				Messenger.AddMessage("on editor");
				localDB = new SqliteConnection("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name );
				Messenger.AddMessage("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name);
				localDB.Open();
				Debug.Log("Connected to database");
				
				
				Messenger.AddMessage("opened DB on editor");
				print("opened DB on editor");
			}
			
			catch
			{
				print("error with editor open connection");
			}
		}
		
		//Web Player
		else if( Application.platform == RuntimePlatform.WindowsWebPlayer )
		{
			//if on web player
			localDB = new SqliteConnection("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name );
			localDB.Open();
			Debug.Log("Connected to database");
		}
		
		else if( Application.platform == RuntimePlatform.WindowsPlayer )
		{
			//if on windows
			localDB = new SqliteConnection("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name );
			localDB.Open();
			Debug.Log("Connected to database");
		}
		
		else if( Application.platform == RuntimePlatform.OSXEditor )
		{
			//if on mac editor
			Messenger.AddMessage("on standalone");
			localDB = new SqliteConnection("URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name );
			Messenger.AddMessage("UData Source=" + Application.dataPath + "/StreamingAssets/" + DB_Name);
			localDB.Open();
			Debug.Log("Connected to database");
			
			Messenger.AddMessage("open database");
		}
		
		//IPHONE PLAYER
		else if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer )
		{
			// iOS and the macOS player open the bundled file in place with no copy. A missing file
			// is only logged, and Open still runs.
			try
			{
				Debug.Log("iPhone platform");
				
				// connect to the database in the StreamingAssets folder
				string filepath = Application.streamingAssetsPath + "/" + DB_Name;
				
				Debug.Log("check if filepath " + filepath + " exists");
				
				if(!System.IO.File.Exists(filepath))
				{
				Debug.Log("file doesn't exist");
				
				}
				string connection = "URI=file:" + filepath;
				Debug.Log("connection = " + connection);
				// open sqlite db
				localDB = new SqliteConnection( connection );
				Debug.Log("earth localDB = new sqliteConnection(" + connection + ")");
				localDB.Open();
				Debug.Log("open database");
			}
			
			catch (Exception e)
			{
				Debug.Log(e.Message);
			}
		}
		
		Debug.Log("localDB addr = " + localDB);

	}

	

	//CLOSE SQLite CONNECTION--------------------------------------------------------------
	void closeSQLiteConnection()
	{
		
		// Clearing the field makes the next call open a fresh connection. This throws if no
		// connection was opened first.
		localDB.Close();
		localDB = null;
		Debug.Log( "Disconnected from database" );
		Messenger.AddMessage("close database");
	}

	//--------------------------------------------------------------------
	public void GetAllMarkerSize()
	{
		// Counts the usable rows, sizes the five arrays to that count, then goes on to
		// GetAllMarkers with the connection left open. The WHERE clause must match the one in
		// GetAllMarkers, or the row index there can run past the array length.
		print("GetAllMarkerSize");
		try
		{
			//open database
			openSQLiteConnection();
			
		
			// Initialize a selectQuery.
			selectQuery = string.Format("SELECT COUNT (*) FROM " + DB_Table_Name + " WHERE IDNR != '-' AND COORDINATE_Y != '-' AND COORDINATE_X != '-'");
			// select query skips items that have - as name or coordinates
			
			print("selectQuery = " + selectQuery);
			
			// Create an SqliteCommand from our database connection.
			SqliteCommand command = (SqliteCommand)localDB.CreateCommand();
			
			
			// Set the CommandText to our pre-defined/initialized SQL statement above.
			command.CommandText = selectQuery;
			
			
			// Create an SqliteDataReader (cursor) to process our SQL statement.
			SqliteDataReader reader = command.ExecuteReader();
			
			// Process the Database records.
			while (reader.Read())
			{
				print("while(reader.Read)");
				try
				{
					print("Trying string");
					// Convert the first "column" of the row you're reading to a string.
					Results_Size = int.Parse(reader.GetString(0));
					print("Result size = " + Results_Size.ToString());
				}
				
				catch
				{
					//for iOS , had to get the first value to get the type of var for conversion
					print("Trying iOS");
					object  returnvalue = reader.GetValue(0);
					print("iOS result = " + returnvalue.ToString());
					Results_Size = Convert.ToInt32(returnvalue.ToString());
					
					print("iOS = " + Results_Size.ToString());
				}
				
				//create string arrays based on size found
				IDNR = new string[Results_Size];
				Latitude_string = new string[Results_Size];
				Longitude_string = new string[Results_Size];
				
				//float arrays for the conversion from string --> float
				Latitude_converted = new float[Results_Size];
				Longitude_converted = new float[Results_Size];
				
			}
			
			// Close the reader (cursor)
			reader.Close();
			reader = null;
			// Dispose of the command.
			command.Dispose();
			command = null;
			
			
			print("got GetAllMarkerSize");
			
			// An exception above skips marker loading completely.
			GetAllMarkers();
		}
		
		catch
		{
			Messenger.AddMessage("error getting marker sizes");
			print("error getting marker sizes");
		}
	}
	
	
	//--------------------------------------------------------------------
	
	public void GetAllMarkers()
	{
		
		
			// Fills the arrays by row index and relies on the connection and array sizes from
			// GetAllMarkerSize. A bad coordinate stops reading at that row, but RezMarkers below
			// still places the rows read so far.
			try
			{
			// Initialize a selectQuery.
			selectQuery = string.Format("SELECT IDNR, COORDINATE_Y, COORDINATE_X FROM " + DB_Table_Name + " WHERE IDNR != '-' AND COORDINATE_Y != '-' AND COORDINATE_X != '-'");
			print("selectQuery = " + selectQuery);
			
			// Starting at -1 makes the first row land at index 0 after the increment.
			counter = -1;
			
			// Create an SqliteCommand from our database connection.
			SqliteCommand command = (SqliteCommand)localDB.CreateCommand();
			
			// Set the CommandText to our pre-defined/initialized SQL statement above.
			command.CommandText = selectQuery;
			
			// Create an SqliteDataReader (cursor) to process our SQL statement.
			SqliteDataReader reader = command.ExecuteReader();
			
			// Process the Database records.
			while (reader.Read())
			{
				counter ++;
					if(reader.GetString(0) != "-" || reader.GetString(0) != null)
					{
						IDNR[counter] = reader.GetString(0);
					}
					
					//GET LONGITUDE
					if(reader.GetString(1) != "-" || reader.GetString(1) != null)
					{
						Longitude_string[counter] = reader.GetString(1);
						// Coordinates are stored as scaled integer text: "4523456" / 100000 =
						// 45.23456. Column 1 (COORDINATE_Y) fills the Longitude arrays, and column
						// 2 (COORDINATE_X) fills the Latitude arrays.
						Longitude_converted[counter] = float.Parse(Longitude_string[counter]) / 100000;
					}
					
					//GET LATITUDE
					if(reader.GetString(2) != "-" || reader.GetString(2) != null)
					{
						Latitude_string[counter] = reader.GetString(2);
						Latitude_converted[counter] = float.Parse(Latitude_string[counter])/ 100000;
					}
					
					else {Latitude_string[counter] = "0"; Latitude_converted[counter] = 0; }
					
				}
				
			// Close the reader (cursor)
			reader.Close();
			reader = null;
			// Dispose of the command.
			command.Dispose();
			command = null;
			
				Messenger.AddMessage("got GetAllMarkers");
				print("got GetAllMarkers");
	
			}
		
			catch
			{
				Messenger.AddMessage("error getting marker positions");
				print("error getting marker positions");
			}
		
			RezMarkers();
	}
	
	
	/// <summary>
	/// Every marker spawns at this object's position. Only its rotation differs:
	/// Longitude_converted becomes the Euler X angle and Latitude_converted the Y angle, in
	/// degrees. Entries where either value is exactly 0 are skipped, and that includes entries left
	/// unset.
	/// </summary>
	public void RezMarkers()
	{
		
		
			//instantiate markers at proper coordinates and name the stations
				for(list = 0; list < Longitude_converted.Length; list ++)
				{
					//instantiate at non zero coordinates
					if(Longitude_converted[list] != 0 && Latitude_converted[list] != 0)
					{
						UnityEngine.Object marker_clone;
						marker_clone = Instantiate(Marker_Object, transform.position, Quaternion.Euler(Longitude_converted[list], Latitude_converted[list], 0));
						// The name carries the IDNR value, the same key that Identify_Marker
						// queries by.
						marker_clone.name = IDNR[list];
				
					}
				}
			
		Marker_Scaler.Update_Size();
		
			print("rez GetAllMarkers");
		
			// Closes the connection that GetAllMarkerSize opened.
			closeSQLiteConnection();
		
			print("say closeSQLiteConnection");
	}
	
	
	/// <summary>
	/// Afterwards counter holds the number of matching rows minus one, or -1 when nothing matched.
	/// </summary>
	public void Identify_Marker(string ID)
	{
		print("Identify_Marker " + ID);
		
		

			//open database
			openSQLiteConnection();

		// The connection is opened before the try and closed after the catch, so it is closed even
		// when the query fails.
		try
		{
			// Initialize a selectQuery.
			selectQuery = string.Format("SELECT IDNR, Land, COMPANY_NAME, STREET, ZIP, CITY, MAIN_CONTACT, MAIN_CONTACT_PHONE FROM " + DB_Table_Name + " WHERE IDNR = @ID");
			print("selectQuery " + selectQuery);
			
			counter = -1;
			
			// Create an SqliteCommand from our database connection.
			SqliteCommand command = (SqliteCommand)localDB.CreateCommand();
			
			// Set the CommandText to our pre-defined/initialized SQL statement above.
			command.CommandText = selectQuery;
			
			// Binding ID as a parameter stops quotes in it from changing the query. The table name
			// is still inserted as plain text.
			IDbDataParameter idParameter = command.CreateParameter();
			idParameter.ParameterName = "@ID";
			idParameter.Value = ID;
			command.Parameters.Add(idParameter);
			
			// Create an SqliteDataReader (cursor) to process our SQL statement.
			SqliteDataReader reader = command.ExecuteReader();
			
			// Process the Database records.
			while (reader.Read())
			{
				counter ++;
				print("counter = " + counter);
			}

			// Close the reader (cursor)
			reader.Close();
			reader = null;
			// Dispose of the command.
			command.Dispose();
			command = null;
		}
		
		catch
		{
			Messenger.AddMessage("error getting marker info");
			print("error getting marker info");
		}

		closeSQLiteConnection();
		
	}
	
	public void GetAllPlots()
	{
		GetAllMarkerSize();
	}
}
