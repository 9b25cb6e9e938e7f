using System;
using UnityEngine;
using Mono.Data.SqliteClient;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;
using System.Text;

public partial class Main_Controller : MonoBehaviour {

	/// <summary>
	/// Central menu switch. Taps that end a drag or scroll are ignored, so nothing changes while
	/// the user is swiping. menu_number must be set before UpdateMenu and RenderGraph, because both
	/// read it.
	/// </summary>
	public void ChangeMenu(int num){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("ChangeMenu = " + num);

			Support_Network_Text = string.Empty;

			if (num == 10) {
				Gardeno_Selected_Model = -1;
			}

			if (num == 11) {
				Gardeno_Selected_Model_Range = -1;
				Princess_Selected_Range = -1;
			}

			//check if the fuel calc reset package data option is being called from the fuel calc selection menu
			if (num == 13 && menu_number != 14 && menu_number != 15 && menu_number != 16 && menu_number != 17 && menu_number != 18) {
				// Reached only when entering 13 from a menu other than 14 to 18. Returning
				// from those sub-selection menus keeps the choices made there.
				Fuel_Calc_Boat_Model_Selection = string.Empty;
				Fuel_Calc_Boat_Range_Selection = string.Empty;
				Fuel_Calc_Engine_Model_Selection = string.Empty;
				Fuel_Calc_RPM_Selection = string.Empty;
				Fuel_Calc_Speed_Selection = string.Empty;
			} 

			// Every menu change leaves AR mode; EnableARMode turns it back on.
			EnableAR = false;

			menu_number = num;
			UpdateMenu ();

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 

			RenderGraph ();

			// Graph menus 5 and 6 get their culling mask from RenderGraph. Every other menu is
			// limited to the GUI layer so no graph stays visible.
			if (num != 5 && num != 6) {
				GUICam.cullingMask = 1 << LayerMask.NameToLayer ("GUI");
			} 

			//if 3D earth menu
			if (num != 7) {
				Setup3DEarth (false);
			} else if (num == 7) {
				Setup3DEarth (true);
			}

			LastScrollingObjectPosition = Vector3.zero;

			//hard reset some variables

			if(num == 9){
				Incorrect_Login_Warning.SetActive(false);
				Show_Incorrect_Login_Warning = false;
			}

			// Leaving the login menu takes both fields out of edit mode. Entering it clears
			// the incorrect-login warning.
			if (num != 9) {
				
				DealerLoginPasswordEditing = false;
				DealerLoginPassword.Textfield_Status (DealerLoginPasswordEditing);
				DealerLoginUserNameEditing = false;
				DealerLoginUserName.Textfield_Status (DealerLoginUserNameEditing);
			}
		}	
	}

	//footer previous button calls
	public void PreviousMenu(){

		// This is posted before the drag check, so it is sent even when the press is ignored.
		Messenger.AddMessage ("PreviousMenu");

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("PreviousMenu");

			if (menu_number == 1) {
				//from "Select Vessel/Engine/Propeller Menu" to "Main Menu"
				ChangeMenu (0);
			}else if (menu_number == 2) {
				//from "Select Engine Number Menu" to "Select Vessel/Engine/Propeller Menu"
				ChangeMenu (1);
			} else if (menu_number > 2 && menu_number < 7) {
				ChangeMenu (2);
			} else if (menu_number == 7) {
				ChangeMenu (0);
			} else if (menu_number == 8) {
				ChangeMenu (0);
			} else if (menu_number == 9) {
				ChangeMenu (0);
			} else if (menu_number == 10) {
				ChangeMenu (0);
			} else if (menu_number == 11) {
				// Only Gardeno has a model step before the range menu. Princess dealers go
				// straight back to the main menu. With any other dealer the menu stays the same.
				if (DealerLoggedIn == "Gardeno") {
					ChangeMenu (10);
					Gardeno_Selected_Model = -1;
				} else if(DealerLoggedIn == "Princess") {
					ChangeMenu (0);
				} 
			} else if (menu_number == 12) {
				ChangeMenu (11);
				Gardeno_Selected_Model_Range = -1;
				Princess_Selected_Range = -1;
			} else if (menu_number == 13) {
				ChangeMenu (0);
			} else if (menu_number == 14 || menu_number == 16 || menu_number == 17 || menu_number == 18) {
				// These menus return to 13 without clearing the fuel calculator choices, because
				// ChangeMenu excludes them from that reset.
				ChangeMenu (13);
			} else if (menu_number == 15) {
				// Gardeno goes back to boat model selection, so the previous model choice is
				// dropped first. Princess goes back to 13, keeping the choices made.
				if (DealerLoggedIn == "Gardeno") {
					Fuel_Calc_Boat_Model_Selection = string.Empty;
					ChangeMenu (14);
				} else if (DealerLoggedIn == "Princess") {
					ChangeMenu (13);
				} 
			} 

			UpdateMenu ();

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			}
		}
	}

	public void Toggle_Side_Menu(){
		print ("Toggle_Side_Menu");

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			if (Enable_Side_Menu) {
				Enable_Side_Menu = false;
				// Transform 0 is the closed side menu. Transform 1 is open in portrait and
				// transform 2 is open in landscape.
				GUI_Cam.Goto_Transform (0);
				Side_Menu_Tint.SetActive (false);
			} else {

				Enable_Side_Menu = true;
			
				if (!LandscapeMode) {
					GUI_Cam.Goto_Transform (1);
				} else if (LandscapeMode) {
					GUI_Cam.Goto_Transform (2);
				}


				Side_Menu_Tint.SetActive (true);

			}

			UpdateMenu ();


		}
	}
		
	public void Reset_Side_Menu(){
		print ("Reset_Side_Menu");
		Enable_Side_Menu = false;
		GUI_Cam.Goto_Transform (0);
		Side_Menu_Tint.SetActive (false);
	}

	public void SelectEngineModel(int model){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			Selected_Engine_Model = model;

			//navigate to next appropriate menu
			ChangeMenu (2);
		}	
	}

	public void SelectEngineNumber(int number){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			//update the number of the chosen engine
			Selected_Engine_Number = number;

			//navigate to the next appropriate menu
			ChangeMenu (3);
		}
	}

	public void SelectVesselModel(int model){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			

			// Only Gardeno dealers choose a model. From 10 this leads to that model's range menu
			// (11); from 14 it leads to fuel calculator range selection (15).
			if (DealerLoggedIn == "Gardeno") {
				Gardeno_Selected_Model = model;

				//Gardeno
				if (menu_number == 10) {
					ChangeMenu (11);
				} else if (menu_number == 14) {
					ChangeMenu (15);
				}

			}
		}
	}

	public void SelectVesselRange(int range){
		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			//Gardeno
			if (DealerLoggedIn == "Gardeno") {

				Gardeno_Selected_Model_Range = range;
			}
			//Princess
			else if (DealerLoggedIn == "Princess") {

				Princess_Selected_Range = range;
			}

			// From 11 this goes to 12. From 15 it goes back to 13, keeping the choices made.
			if (menu_number == 11) {
				ChangeMenu (12);
			} else if (menu_number == 15) {
				ChangeMenu (13);
			}
		}
	}

	//SQLite connection functions
	public void openSQLiteConnection(){ //when we need to access the database, we open the connection

		// Each platform assigns localDB. On a platform not listed here, localDB keeps its previous
		// value, so callers must not run queries there. Every open should be paired with
		// closeSQLiteConnection.
		if (Application.platform == RuntimePlatform.Android) {
			string filepath = Application.persistentDataPath + "/" + DB_Name;
			// Inside the APK the database is only reachable through a jar URL, so it is copied to
			// persistent storage on first use. The existence check means a copy made earlier is
			// never replaced by a newer bundled database.
			if(!System.IO.File.Exists(filepath)){
				WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DB_Name);
				// Busy-waits on the main thread until the whole file has loaded, which freezes the
				// app for that time.
				while (!loadDB.isDone) {}
				if (string.IsNullOrEmpty (loadDB.error))
					System.IO.File.WriteAllBytes(filepath, loadDB.bytes);
			}
			string conn = "URI=file:" + filepath;
			localDB = new SqliteConnection(conn);
			localDB.Open();
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			string conn = "URI=file:" + Application.dataPath + "/StreamingAssets/" + DB_Name;
			localDB = new SqliteConnection (conn);
			localDB.Open ();
			Debug.Log ("Connected to database");
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			string path = Application.dataPath+"/StreamingAssets/" + DB_Name;
			localDB = new SqliteConnection("URI=file:" + path);
			localDB.Open ();
			Debug.Log ("Connected to database");
		}
		else if (Application.platform == RuntimePlatform.OSXEditor)
		{
			string path = Application.dataPath + "/StreamingAssets/" + DB_Name;
			localDB = new SqliteConnection("URI=file:"+path);
			localDB.Open ();
			Debug.Log ("Connected to database");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			// On iOS and the macOS player the bundled file is opened in place from
			// streamingAssetsPath. Errors are only logged, so localDB may be left unopened.
			try{
				Debug.Log ("iPhone platform");

				string filepath = Application.streamingAssetsPath + "/" + DB_Name;
				Debug.Log ("check if filepath " + filepath + " exists");
				if (!System.IO.File.Exists (filepath)) {
					Debug.Log ("file doesn't exist");
				}

				string conn = "URI=file:" + filepath;
				Debug.Log ("connection = " + conn);
				localDB = new SqliteConnection(conn);
				Debug.Log ("earth localDB = new sqliteConnection(" + conn + ")");
				localDB.Open();
				Debug.Log ("open database");

			}catch(Exception err) {Debug.Log(err.Message);}


		}

		Debug.Log ("localDB addr = " + localDB);

	}

	private void closeSQLiteConnection(){ //close connection when not using db anymore
		localDB.Close ();
		// Cleared so a stale connection object is not reused; the next query opens a fresh one.
		localDB = null;
		Debug.Log ("Disconnected from database");
	}

	public void ToggleDealerLoginUsername(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			// Only one login field is edited at a time, so opening one closes the other.
			if (DealerLoginPasswordEditing) {
				DealerLoginPasswordEditing = false;
				DealerLoginPassword.Textfield_Status (DealerLoginPasswordEditing);
			}

			if (DealerLoginUserNameEditing) {
				DealerLoginUserNameEditing = false;
				DealerLoginUserName.Textfield_Status (DealerLoginUserNameEditing);
			} else if (!DealerLoginUserNameEditing) {
				DealerLoginUserNameEditing = true;
				DealerLoginUserName.Textfield_Status (DealerLoginUserNameEditing);
			} 
		}	
	}

	public void ToggleDealerLoginPassword(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			if (DealerLoginUserNameEditing) {
				DealerLoginUserNameEditing = false;
				DealerLoginUserName.Textfield_Status (DealerLoginUserNameEditing);
			}

			if (DealerLoginPasswordEditing) {
				DealerLoginPasswordEditing = false;
				DealerLoginPassword.Textfield_Status (DealerLoginPasswordEditing);
			} else if (!DealerLoginPasswordEditing) {
				DealerLoginPasswordEditing = true;
				DealerLoginPassword.Textfield_Status (DealerLoginPasswordEditing);
			} 
		}
	}
		

	public void TouchedScreen(){
		
		print ("user touched the background screen");

		// Only the 3D earth menu reacts. The orbit camera is unfrozen while the mouse button or a
		// touch is held.
		if (menu_number == 7) {

			TouchedBackgroundScreen = true;
			//check for pc platforms
			if (Application.platform == RuntimePlatform.OSXEditor || 
				Application.platform == RuntimePlatform.OSXPlayer ||
				Application.platform == RuntimePlatform.OSXWebPlayer ||
				Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer ||
				Application.platform == RuntimePlatform.WindowsWebPlayer) {

				if (Input.GetButton ("Fire1")) {
					if (TouchedBackgroundScreen) {
						print ("touching background screen");
						if (menu_number == 7) {
							//user is touching background screen on 3Dearth menu
							print ("in 3D earth mode");
							print ("enable 3D earth orbit cam");
							//Enable rotating
							EarthOrbitControl.Freeze = false;
						}
					} 
				}
			

			} else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {

				//check for iphone/ipad/android platforms
				if (Input.touchCount > 0) {
					if (TouchedBackgroundScreen) {
						if (menu_number == 7) {
							//user is touching background screen on 3Dearth menu
							print ("enable 3D earth orbit cam");
							//Enable rotating
							EarthOrbitControl.Freeze = false;

						}
					}
				}
			}

		}
	}

	/// <summary>
	/// Looks up a dealer by marker ID, word-wraps each field to the current column width and builds
	/// the support network text. LastIDNR is kept so that an orientation change can redo the lookup
	/// with the other width.
	/// </summary>
	public void Identify_Marker(string ID){
		print ("Identify_Marker " + ID);

		//capture the string ID
		LastIDNR = ID;

		//make sql queryfor the specified dealer ID
		Dealership_Details = new string[8];

		openSQLiteConnection();
		// Single quotes in the ID are doubled and a null ID becomes empty, so the value cannot end
		// the string literal. The eight columns must stay in this order, because the labels below
		// index Dealership_Details 0 to 7.
		selectQuery = string.Format ("SELECT " +

				"Land," +
				" COMPANY_NAME," +
				" STREET," +
				" CITY," +
				" ZIP," +
				" MAIN_CONTACT," +
				" MAIN_CONTACT_PHONE," +
				" MAIN_CONTACT_EMAIL" +

				" FROM " + DB_Table_Name [1] + " WHERE IDNR = '" + (ID ?? string.Empty).Replace ("'", "''") + "'"
				
			
		);


		print ("selectQuery " + selectQuery);

		counter = -1;
		SqliteCommand dbCmd = (SqliteCommand)localDB.CreateCommand ();
		dbCmd.CommandText = selectQuery;
		SqliteDataReader reader = dbCmd.ExecuteReader ();

		// With no matching row every detail stays null and the labels show empty values. With
		// several rows the last one wins.
		while (reader.Read()) 
		{
			counter++;
			print ("counter = " + counter);

			for (count = 0; count < 8; count++) {
				print ("result sort number = " + count);

				print ("reader.GetString(" + count + ") = " + reader.GetString (count));

				//check for null or empty values
				if (reader.GetString (count) == "-") {
					// A "-" stored in the database is shown as "n/a".
					print ("reader.GetString(count) == -");
					Dealership_Details [count] = "n/a";
				} else if (reader.GetString (count) != "-" || reader.GetString (count) != string.Empty || reader.GetString (count) != null) {
					
					source_text = reader.GetString (count);
					Line_Word_Count = 0;
					Predicted_Counted_Column_Width = 0;
					Final_String = string.Empty;

					// Greedy word wrap. With a width of 10 and "Harbour Road 12", "Harbour" gives
					// 7 and fits. "Road" makes 7+1+4=12 and starts a new line at width 4. "12"
					// makes 4+1+2=7 and fits. The result is "Harbour\nRoad 12": a space goes only
					// between words on a line. A word longer than the width sits on a line of its
					// own.
					split_text = source_text.Split (' ');
					for (list = 0; list < split_text.Length; list++) {

						if (Line_Word_Count > 0) {
							Predicted_Counted_Column_Width++;
						}

						Predicted_Counted_Column_Width += split_text [list].Length;


						if (!LandscapeMode) {
							// Max_Column_Width[0] is the portrait width and [1] is the landscape
							// width.
							if (Predicted_Counted_Column_Width > Max_Column_Width [0]) {
								Final_String += "\n";
								Final_String += split_text [list];
								Line_Word_Count = 1;
								Predicted_Counted_Column_Width = split_text [list].Length;
							} else if (Predicted_Counted_Column_Width <= Max_Column_Width [0]) {
								if (Line_Word_Count > 0) Final_String += " ";
								Final_String += split_text [list];
								Line_Word_Count++;
							}
						} else if (LandscapeMode) {
							if (Predicted_Counted_Column_Width > Max_Column_Width [1]) {
								Final_String += "\n";
								Final_String += split_text [list];
								Line_Word_Count = 1;
								Predicted_Counted_Column_Width = split_text [list].Length;
							} else if (Predicted_Counted_Column_Width <= Max_Column_Width [1]) {
								if (Line_Word_Count > 0) Final_String += " ";
								Final_String += split_text [list];
								Line_Word_Count++;
							}
						}

					}

					Dealership_Details [count] = Final_String;
				}
			}
		}

		reader.Close ();
		reader = null;

		dbCmd.Dispose ();
		dbCmd = null;

		closeSQLiteConnection();

		Support_Network_Text = 
			"Country: " 		+ Dealership_Details [0] + 
			"\n\nCompany Name: " 	+ Dealership_Details [1] + 
			"\n\nStreet: " 		+ Dealership_Details [2] +
			"\n\nCity: " 			+ Dealership_Details [3] +
			"\n\nZIP: " 			+ Dealership_Details [4] +
			"\n\nMain Contact: " 	+ Dealership_Details [5] +
			"\n\nTelephone: " 	+ Dealership_Details [6] +
			"\n\nEmail: " 		+ Dealership_Details [7];

		UpdateMenu ();
	}


	public void EnableARMode(){

		EnableAR = true;

		//AR transform reset

		for (list = 0; list < AR_Objects.Length; list++) {
			// The AR model starts unrotated, with spinning and dimensions switched off. Texture 0
			// is the off icon and texture 1 is the on icon.
			AR_Objects [list].transform.localEulerAngles = new Vector3 (0, 0, 0);
		}

		//disable spinning animation
		SpinEngine = false;
		Spin_Icon_Holder.GetComponent<Renderer> ().material.SetTexture ("_MainTex", Spin_Icon_Texture [0]);

		//disable dimensions
		ShowDimensions = false;
		Dimensions_Icon_Holder.GetComponent<Renderer> ().material.SetTexture ("_MainTex", Dimensions_Icon_Texture [0]);

		//disable dimensions
		for (list = 0; list < AR_Dimensions.Length; list++) {
			AR_Dimensions [list].SetActive (false);
		}
				
		UpdateMenu ();
	}


	public void SetupARMenu(bool state){
		
		for (list = 0; list < ARMenu.Length; list++) {
		}
	}

	public void Setup3DEarth(bool state){
		
		for (list = 0; list < InteractiveEarth.Length; list++) {

			InteractiveEarth [list].SetActive (state);
		}
	}

	public void RenderGraph(){
		
		// Menu 5 draws the power, torque and propeller curves and clears the consumption set. Menu
		// 6 does the reverse, so curves from the other graph never remain. Other menus draw
		// nothing here.
		if (menu_number == 5) {

			//set the graph layer cullingmask depending on the menu	

			//portrait
			if (!LandscapeMode) {
				// GUI plus the graph layer for the current orientation. GraphToDraw 0 is portrait
				// and 1 is landscape.
				GUICam.cullingMask = 1 << LayerMask.NameToLayer ("GUI") | 1 << LayerMask.NameToLayer ("Graph");
				GraphManager.GraphToDraw = 0;
			} else if (LandscapeMode) {
				//landscape
				GUICam.cullingMask = 1 << LayerMask.NameToLayer ("GUI") |  1 << LayerMask.NameToLayer ("Landscape Graph");
				GraphManager.GraphToDraw = 1;
			}

			GraphManager.openSQLiteConnection ();
			// Selected_Engine_Number indexes Engine_Numbers, so it must be a valid index before
			// menus 5 or 6 are shown.
			GraphManager.Get_FULL_LOAD (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.Get_TORQUE (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.Get_PROPELLER_CURVE (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.Get_POWER_GridLines (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.Reset_CONSUMPTION ();
			GraphManager.Reset_CONSUMPTION_PROPELLER_CURVE ();
			GraphManager.closeSQLiteConnection ();

		}

		if (menu_number == 6) {

			//set the graph layer cullingmask depending on the menu
			//VP - draw the main GUI and the set the portrait graph manager class to draw

			//portrait
			if (!LandscapeMode) {
				GUICam.cullingMask = 1 << LayerMask.NameToLayer ("GUI") | 1 << LayerMask.NameToLayer ("Graph");
				GraphManager.GraphToDraw = 0;
			} else if (LandscapeMode) {
				//landscape
				GUICam.cullingMask = 1 << LayerMask.NameToLayer ("GUI") |  1 << LayerMask.NameToLayer ("Landscape Graph");

				GraphManager.GraphToDraw = 1;
			}




			GraphManager.openSQLiteConnection ();
			GraphManager.Reset_FULL_LOAD ();
			GraphManager.Reset_PROPELLER_CURVE ();
			GraphManager.Reset_TORQUE ();
			GraphManager.Get_CONSUMPTION (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.Get_CONSUMPTION_PROPELLER_CURVE (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.Get_CONSUMPTION_GridLines (Engine_Numbers[Selected_Engine_Number]);
			GraphManager.closeSQLiteConnection ();
		}
	}

	public void HighlightFooter(int button){

		//engine buttons
		if(menu_number > 2 && menu_number < 7){
			// Footer_Button_Colour[2] is the highlight and [0] is the normal colour. Engine menus
			// 3 to 6 use Footer_Buttons; the fuel calculator footer is only highlighted in
			// portrait.
			Footer_Buttons[button].GetComponent<Renderer> ().material = Footer_Button_Colour [2];
		} else if (menu_number == 13 && !LandscapeMode) {
			Fuel_Calc_Main_Footer[button].GetComponent<Renderer> ().material = Footer_Button_Colour [2];
		}
	}

	public void UnHighlightFooter(int button){

		//engine buttons
		if(menu_number > 2 && menu_number < 7){
			Footer_Buttons[button].GetComponent<Renderer> ().material = Footer_Button_Colour [0];
		} else if (menu_number == 13 && !LandscapeMode) {
			Fuel_Calc_Main_Footer[button].GetComponent<Renderer> ().material = Footer_Button_Colour [0];
		}
	}

	public void ResetFuelCalcBoatSelection(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");
			Fuel_Calc_Boat_Model_Selection = string.Empty;
			Fuel_Calc_Boat_Range_Selection = string.Empty;

			// These fuel calculator handlers set menu_number directly instead of calling
			// ChangeMenu. That keeps every selection but skips the graph, culling, earth and AR
			// resets, and skips the drag-free PreviousMenu path.
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 


			UpdateMenu ();
		}
	}

	public void SelectFuelCalcBoatModel(string model){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");
			Fuel_Calc_Boat_Model_Selection = model;

			// After a boat model is chosen, 15 is boat range selection.
			menu_number = 15;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 

			UpdateMenu ();
		}
	}

	public void ResetFuelCalcBoatRange(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");
			Fuel_Calc_Boat_Model_Selection = string.Empty;
			Fuel_Calc_Boat_Range_Selection = string.Empty;

			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 

			UpdateMenu ();
		}
	}

	public void SelectFuelCalcBoatRange(string range){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");
			Fuel_Calc_Boat_Range_Selection = range;

			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 

			UpdateMenu ();
		}
	}

	public void ResetFuelCalcEngineSelection(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");

			Fuel_Calc_Engine_Model_Selection = string.Empty;
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 

			UpdateMenu ();
		}
	}

	public void SelectFuelCalcEngineModel(string engine){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");

			Fuel_Calc_Engine_Model_Selection = engine;
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 

			UpdateMenu ();
		}
	}

	public void ResetFuelCalcRPMSelection(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");

			Fuel_Calc_RPM_Selection = string.Empty;
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 


			UpdateMenu ();
		}
	}

	public void SelectFuelCalcRPM(string engine){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");

			Fuel_Calc_RPM_Selection = engine;
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 


			UpdateMenu ();
		}
	}

	public void ResetFuelCalcSpeedSelection(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");

			Fuel_Calc_Speed_Selection = string.Empty;
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 


			UpdateMenu ();
		}
	}

	public void SelectFuelCalcSpeed(string engine){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			
			print ("!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically");

			Fuel_Calc_Speed_Selection = engine;
			menu_number = 13;

			//scroll all menu objects up on switch menu
			for (int i = 0; i < ScrollingObjects.Length; i++) {
				ScrollingObjects [i].transform.localPosition = new Vector3 (0,0,0);
			} 


			UpdateMenu ();
		}
	}

	public void LoadURL(string LoadURL){
		
		Application.OpenURL(LoadURL);
	}

	public void Login(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {

			print ("Login");

			//query the database for the number of users with duplicate usernames
			onlineConn = new MySqlConnection (Online_DB_Connection);
			MySqlCommand cmd = new MySqlCommand ("SELECT * FROM man_table_users WHERE UserName = @UserName;", onlineConn);
			cmd.Parameters.AddWithValue ("@UserName", DealerLoginUserName.Text_Field);

			try {

				onlineConn.Open ();
				MySqlDataReader reader;


				reader = cmd.ExecuteReader ();
				int count = 0;


				// The first row supplies the stored hash. The loop below counts only the rows
				// after it, so any count above zero means the username appears more than once.
				reader.Read ();
				string username = reader.GetString ("UserName");
				string db_password = reader.GetString ("Password"); //hashed + salted password stored in the database

				while (reader.Read ()) {
					count++;
				}

				if (count > 0) {
					
					UnityEngine.Debug.Log ("Duplicate username found. Access denied.");

				} else {
					
					//extract the salt value that was used to hash the inputted password
					HashAlgorithm hashingAlgo = new SHA256CryptoServiceProvider ();
					// The stored value is a hex string whose decoded form begins with the salt.
					// HashPassword must rebuild exactly the stored hex string from the typed
					// password and that salt for the login to succeed.
					string hashString = GetStringFromHexString (db_password);

					//retrieve the salt value from the concatenated string
					string salt = hashString.Substring (0, SaltValueSize);


					// generate hash for typed password using the previously used salt value
					string typedPasswordValue = HashPassword (DealerLoginPassword.Text_Field, salt, hashingAlgo);

					//check hashed and salted generated password match the one that is stored in the db
					if (typedPasswordValue.Equals (db_password)) {

						UnityEngine.Debug.Log ("Login successful");
						UnityEngine.Debug.Log (username);

						// The stored username becomes the dealer identity. Other menus compare it
						// against "Gardeno" and "Princess".
						DealerLoggedIn = username;

						menu_number = 0;
						UpdateMenu ();
					} else {

						UnityEngine.Debug.Log ("Username and password is not correct. Access denied.");


						//reset the form
						if (DealerLoginPasswordEditing) {
							DealerLoginPasswordEditing = false;
							DealerLoginPassword.Textfield_Status (DealerLoginPasswordEditing);
						}

						if (DealerLoginUserNameEditing) {
							DealerLoginUserNameEditing = false;
							DealerLoginUserName.Textfield_Status (DealerLoginUserNameEditing);
						}

						DealerLoginUserName.Reset ();
						DealerLoginPassword.Reset ();
						Incorrect_Login_Warning.SetActive(true);
						Show_Incorrect_Login_Warning = true;
						// Shows the incorrect-login warning and starts its timer at 5. The typed
						// username and password are cleared.
						Incorrect_Login_Warning_Timer = 5;


						UpdateMenu ();
					}

				}

			} catch (Exception err) {

				// A database error, or a stored value that cannot be read, shows the same warning
				// as a wrong password and resets the form in the same way.
				UnityEngine.Debug.Log ("Error found: " + err);

				Incorrect_Login_Warning.SetActive(true);
				Show_Incorrect_Login_Warning = true;
				Incorrect_Login_Warning_Timer = 5;

				//reset the form
				if (DealerLoginPasswordEditing) {
					DealerLoginPasswordEditing = false;
					DealerLoginPassword.Textfield_Status (DealerLoginPasswordEditing);
				}

				if (DealerLoginUserNameEditing) {
					DealerLoginUserNameEditing = false;
					DealerLoginUserName.Textfield_Status (DealerLoginUserNameEditing);
				}

				DealerLoginUserName.Reset ();
				DealerLoginPassword.Reset ();

				UpdateMenu ();

			}

			onlineConn.Close ();

			}
				
	}



	public void LogOut(){

		if (!Drag_Detector.DraggedSideways && !Drag_Detector.DraggedVertically) {
			// The dealer-specific branches in PreviousMenu and the vessel selectors no longer
			// match any dealer after this.
			DealerLoggedIn = string.Empty;

			menu_number = 0;
			UpdateMenu ();
		}
	}

	public void ToggleARSpin(){

		if (SpinEngine) {
			
			SpinEngine = false;
			Spin_Icon_Holder.GetComponent<Renderer> ().material.SetTexture ("_MainTex", Spin_Icon_Texture [0]);

		} else if (!SpinEngine) {
			SpinEngine = true;
			Spin_Icon_Holder.GetComponent<Renderer> ().material.SetTexture ("_MainTex", Spin_Icon_Texture [1]);
		}
	}

	public void ToggleDimensions(){

		if (ShowDimensions) {
			ShowDimensions = false;
			Dimensions_Icon_Holder.GetComponent<Renderer> ().material.SetTexture ("_MainTex", Dimensions_Icon_Texture [0]);

			for (list = 0; list < AR_Dimensions.Length; list++) {
				AR_Dimensions [list].SetActive (false);
			}

		
		} else if (!ShowDimensions) {
			ShowDimensions = true;
			Dimensions_Icon_Holder.GetComponent<Renderer> ().material.SetTexture ("_MainTex", Dimensions_Icon_Texture [1]);

			for (list = 0; list < AR_Dimensions.Length; list++) {
				AR_Dimensions [list].SetActive (true);
			}

		}

	}

	public void Clear_Fuel_Calc_Results(){

		Fuel_Calc_Boat_Model_Selection = string.Empty;
		Fuel_Calc_Boat_Range_Selection = string.Empty;
		Fuel_Calc_Engine_Model_Selection = string.Empty;
		Fuel_Calc_RPM_Selection = string.Empty;
		Fuel_Calc_Speed_Selection = string.Empty;

		UpdateMenu ();
	}

	public void Show_Fuel_Calc_Results(){

		for (int i = 0; i < ScrollingObjects.Length; i++) {
			// Scrolls to the bottom of menu 13, where the results are shown.
			// LastScrollingObjectPosition is set to match so scrolling continues from there and
			// does not jump back to the top.
			ScrollingObjects [i].transform.localPosition = new Vector3 (0, MaxScrollDownDistance [13], 0);
		}

		LastScrollingObjectPosition = new Vector3 (0, MaxScrollDownDistance [13], 0);
	}

	public void ViewLandscape(){
		//change to landscape mode
		LandscapeMode = true;

		// LandscapeMode must be set before the marker lookup and the graph redraw, because both
		// choose their width or layer from it.
		UpdateMenu ();

		//reload the support network AR module with landscape fonts
		if (menu_number == 7 && LastIDNR != string.Empty) {
			// Re-running the lookup rewraps the dealer text to the landscape column width.
			Identify_Marker (LastIDNR);
		}

		//rerender the graph graph onto the landscape graph holder and reset the mesh
		RenderGraph ();

		for (int i = 0; i < ScrollingObjects.Length; i++) {
			ScrollingObjects [i].transform.localPosition = new Vector3 (0, 0, 0);
		}
	}

	public void ViewPortrait(){
		//change to portrait mode
		LandscapeMode = false;
		UpdateMenu ();

		//reload the support network AR module with portrait fonts
		if (menu_number == 7 && LastIDNR != string.Empty) {
			// Re-running the lookup rewraps the dealer text to the portrait column width.
			Identify_Marker (LastIDNR);
		}

		//rerender the graph graph onto the landscape graph holder and reset the mesh
		RenderGraph ();

		for (int i = 0; i < ScrollingObjects.Length; i++) {
			ScrollingObjects [i].transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
}
