/*
 * Builds every screen of a touch-driven catalogue on demand from a local SQLite database and a
 * fixed set of scene objects. UpdateMenu reads menu_number, DealerLoggedIn, LandscapeMode, the
 * selected indices and the fuel-calculator selection strings, which other methods set. Each list
 * page runs a COUNT query to size a string array, then a DISTINCT query over the same rows to fill
 * it, through the shared fields localDB, dbCommand and reader. Each button gets a
 * Touch_Up_Down_Send_Command with a function name and an integer or string payload, so taps feed
 * back into those same selection fields. Two dealer names are compared throughout; the comments
 * call the one tested first in each branch the first dealer and the other one the second dealer.
 * SqlQuote doubles single quotes in every value spliced into a quoted SQL literal.
 */
using UnityEngine;
using System;
using System.Text;
using System.Data;
using Mono.Data.SqliteClient;

public partial class Main_Controller : MonoBehaviour {
	
	/// <summary>
	/// UpdateMenu redraws the whole screen for the current menu_number. It first hides every layout
	/// group, then the matching branch switches back on only what that page uses, so nothing from
	/// the previous page stays visible. The page numbers sent by buttons here are: -1 splash, 0
	/// main menu, 1 engine models, 2 engine numbers, 3 dimensions, 4 technical data, 5 power/torque
	/// graph, 6 fuel consumption graph, 7 support globe, 8 AR engine, 9 dealer login, 10 vessel
	/// models, 11 vessel lengths, 12 engines for a vessel, 13 fuel calculator summary, and 14 to 18
	/// the fuel calculator pickers (boat model, boat range, engine, RPM, speed). Several branches
	/// index arrays that only an earlier page fills (Engine_Range_Model_Names from page 1,
	/// Engine_Numbers from page 2, the dealer name arrays from pages 10 and 11). Such a page must
	/// therefore follow its parent page within the same session. GiveControl is a field: once a
	/// typed read has failed on page 1 or 13, later pages read through GetValue as well.
	/// </summary>
	public void UpdateMenu(){
		//this function handles what is viewable in the various sections of the app and what each part of the app does
		//eg. the different page layouts, the links to the different pages, the setup for main commands needed for the page (such as database queries)

		//clear the 'extras' - anything stored and not meant to be on the current page, but needed for other things eg. dealer logins or graphs overlays etc
		
		for(list = 0; list < SplashScreenPageObjects.Length; list ++ ){
			// Every loop in UpdateMenu uses the class field list as its counter rather than a
			// local, and each loop resets it to its start value before use. Deactivating an object
			// with SetActive(false) only hides it. Its Touch_Up_Down_Send_Command keeps whatever
			// function name and payload it had, so any page that reuses a slot must set every
			// field that slot depends on.
			SplashScreenPageObjects[list].SetActive(false);
		}
		for(list = 0; list < Top_Bar.Length; list ++ ){
			Top_Bar[list].SetActive(false);
		}
		for(list = 0; list < Background_Pic_Holder.Length; list ++ ){
			Background_Pic_Holder[list].SetActive(false);
		}
		for(list = 0; list < Interactive_Backgrounds.Length; list ++ ){
			Interactive_Backgrounds[list].SetActive(false);
		}
		for(list = 0; list < Header_With_Background.Length; list ++ ){
			Header_With_Background[list].SetActive(false);
		}
		for(list = 0; list < Header_Without_Background.Length; list ++ ){
			Header_Without_Background[list].SetActive(false);
		}
		for(list = 0; list < Header_Without_Background_LANDSCAPE.Length; list ++ ){
			Header_Without_Background_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Backing.Length; list ++ ){
			Buttons_Backing[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Backing_LANDSCAPE.Length; list ++ ){
			Buttons_Backing_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Square_Icon.Length; list ++ ){
			Buttons_Square_Icon[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Square_Icon_LANDSCAPE.Length; list ++ ){
			Buttons_Square_Icon_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Square_Icon_Text.Length; list ++ ){
			Buttons_Square_Icon_Text[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Square_Icon_Text_LANDSCAPE.Length; list ++ ){
			Buttons_Square_Icon_Text_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Rect_Icon.Length; list ++ ){
			Buttons_Rect_Icon[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Rect_Icon_LANDSCAPE.Length; list ++ ){
			Buttons_Rect_Icon_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Rect_Icon_Text.Length; list ++ ){
			Buttons_Rect_Icon_Text[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Rect_Icon_Text_LANDSCAPE.Length; list ++ ){
			Buttons_Rect_Icon_Text_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_No_Icon_Text.Length; list ++ ){
			Buttons_No_Icon_Text[list].SetActive(false);
		}
		for(list = 0; list < Buttons_No_Icon_Text_LANDSCAPE.Length; list ++ ){
			Buttons_No_Icon_Text_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Red_Arrow.Length; list ++ ){
			Buttons_Red_Arrow[list].SetActive(false);
		}
		for(list = 0; list < Buttons_Red_Arrow_LANDSCAPE.Length; list ++ ){
			Buttons_Red_Arrow_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < TextFields.Length; list ++ ){
			TextFields[list].SetActive(false);
		}
		for(list = 0; list < TextFields_LANDSCAPE.Length; list ++ ){
			TextFields_LANDSCAPE[list].SetActive(false);
		}
		for(list = 0; list < AR_Menu_Buttons.Length; list ++ ){
			AR_Menu_Buttons[list].SetActive(false);
		}
		for(list = 0; list < ARMenu.Length; list ++ ){
			ARMenu[list].SetActive(false);
		}
		// Dealer_Login_Menu is a single object rather than an array, so it is switched off
		// directly here, and only the page 9 branch turns it back on.
		Dealer_Login_Menu.SetActive(false);
		for(list = 0; list < Fuel_Calc_Menu.Length; list ++ ){
			Fuel_Calc_Menu[list].SetActive(false);
		}
		for(list = 0; list < Fuel_Calc_Menu_Landscape.Length; list ++ ){
			Fuel_Calc_Menu_Landscape[list].SetActive(false);
		}
		for(list = 0; list < Fuel_Calc_Main_Footer.Length; list ++ ){
			Fuel_Calc_Main_Footer[list].SetActive(false);
		}
		for(list = 0; list < Footer_Buttons.Length; list ++ ){
			Footer_Buttons[list].SetActive(false);
		}
		for(list = 0; list < Footer_Button_Icon_Holder.Length; list ++ ){
			Footer_Button_Icon_Holder[list].SetActive(false);
		}
		for(list = 0; list < Footer_Button_With_Icon_Text_Holder.Length; list ++ ){
			Footer_Button_With_Icon_Text_Holder[list].SetActive(false);
		}
		for(list = 0; list < Footer_Button_No_Icon_Text_Holder.Length; list ++ ){
			Footer_Button_No_Icon_Text_Holder[list].SetActive(false);
		}
	
		// Side_Menu_Buttons_Text is indexed with the bound of Side_Menu_Buttons, so the text array
		// must be at least as long as the button array or this loop throws
		// IndexOutOfRangeException. Both arrays are configured again by the side-menu block at the
		// end of this method, which runs for every page.
		for(list = 0; list < Side_Menu_Buttons.Length; list ++ ){
			Side_Menu_Buttons[list].SetActive(false);
			Side_Menu_Buttons_Text[list].SetActive(false);
		}
		
		// Background_placeholder is the last group hidden. Almost every page branch re-enables
		// entry 0 with a texture, and the landscape graph and globe pages also enable entry 1, so
		// both entries must exist.
		for(list = 0; list < Background_placeholder.Length; list ++ ){
			Background_placeholder[list].SetActive(false);
		}
		
		
				
		//get into the menus and set the screen up the the correct layout and data for the current page
		if(menu_number==-1){
			//load the opening SplashScreenPageObjects page stuff
			
			for(list = 0; list < SplashScreenPageObjects.Length; list ++ ){
				// The splash page turns on all of its own objects and no header, top bar or page
				// buttons. The side-menu block at the end of UpdateMenu still runs for this page,
				// so side buttons appear here too.
				SplashScreenPageObjects[list].SetActive(true);
			}
			
			Background_placeholder[0].SetActive(true);
			// Background_Texture[0] is used only by the splash page. Every other branch that sets
			// Background_placeholder[0] uses entry 1, except the landscape globe, which uses entry
			// 2.
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[0]);
			
		}else if(menu_number==0){
			
			//load the main menu layout
			if(DealerLoggedIn=="Gardeno"){
				
				//Top bars
				for(list = 0; list < Top_Bar.Length; list ++ ){
					// Main menu for the first dealer. All Top_Bar entries are shown, the same as
					// on most other pages.
					Top_Bar[list].SetActive(true);
				}

				//Background images
				Background_Pic_Holder[2].SetActive(true);
				// Background_Pic_Holder[2] carries Background_Pic_Textures[0] on all three
				// main-menu variants, so the banner picture does not change with the dealer.
				Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Pic_Textures[0]);
				
				//Header
				
				for(list = 0; list < 6; list ++ ){
					// Only the first six header objects are enabled, not the whole array. Index 5
					// is the one rewired below as the back or log-out button, so
					// Header_With_Background needs at least six entries.
					Header_With_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					// The title arrays are never hidden or reset at the top of UpdateMenu. Their
					// text is only overwritten, so a branch that skips setting a title keeps the
					// text the previous page wrote.
					Header_Top_Title[list].GetComponent<TextMesh>().text = "Welcome. Logged in as: Gardeno";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "MAN Engine Guide";
				}
				
				//the back button logs the dealer out
				Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				// Header slot 5 is rewired from PreviousMenu to LogOut with a boolean payload of
				// false, and its TextMesh label is changed to match. Every later page that shows
				// this slot sets it back to PreviousMenu with Send_Touch_Same_Boolean false, so
				// the log-out wiring does not carry over.
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=true;
				btn_back.Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "LogOut";
				btn_back.GetComponent<TextMesh>().text = "< Log Out";
				
				
				// Button_function is a field rebuilt from GetComponent on each page. Its entries
				// are references to the live components, so writing through it configures the
				// buttons themselves. Later reassigning the array, for example to the footer
				// components, does not undo settings already made.
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
				for(list = 0; list < Buttons_Backing.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				//Gardeno buttons
				//5 buttons
				for(list = 3; list < 8; list ++ ){
					// The dealer main menu uses slots 3 to 7. Each slot sends ChangeMenu with an
					// integer page number and no string payload, so Buttons_Backing and its
					// sibling arrays need at least eight entries.
					Buttons_Backing[list].SetActive(true);
					Buttons_Square_Icon[list].SetActive(true);
					Buttons_Square_Icon_Text[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// The page numbers sent are: slot 3 to page 1, the engine range; slot 4 to 7, the
				// globe; slot 5 to 8, the AR engine; slot 6 to 10, the vessel models; slot 7 to
				// 13, the fuel calculator summary.
				Button_function[3].Touch_Same_Integer = 1;
				Button_function[4].Touch_Same_Integer = 7;
				Button_function[5].Touch_Same_Integer = 8;
				Button_function[6].Touch_Same_Integer = 10;
				Button_function[7].Touch_Same_Integer = 13;
				
				Buttons_Square_Icon_Text[3].GetComponent<TextMesh>().text = "MAN Engine Range";
				Buttons_Square_Icon_Text[4].GetComponent<TextMesh>().text = "Support Network";
				Buttons_Square_Icon_Text[5].GetComponent<TextMesh>().text = "Augmented Reality\nEngine";
				Buttons_Square_Icon_Text[6].GetComponent<TextMesh>().text = "Dealer Catalogue";
				Buttons_Square_Icon_Text[7].GetComponent<TextMesh>().text = "Fuel Calculator";

				// Icon textures 0, 1, 2, 4 and 5 are used here. Entry 3 is skipped because the
				// guest menu uses it for its login button in slot 5.
				Buttons_Square_Icon[3].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[0]);
				Buttons_Square_Icon[4].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[1]);
				Buttons_Square_Icon[5].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[2]);
				Buttons_Square_Icon[6].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[4]);
				Buttons_Square_Icon[7].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[5]);
				
				//turn on the red arrows
				for(list = 3; list < 8; list ++ ){
					// Red arrows are turned on for the same slots 3 to 7 as the buttons, so each
					// active button gets its arrow.
					Buttons_Red_Arrow[list].SetActive(true);
				}
									
				//main background
				Background_placeholder[0].SetActive(true);
				// Background_Texture[1] is the standard page background. Most page branches below
				// set this same texture on Background_placeholder[0].
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);

			}		



				// This is a separate if, not an else-if after the first dealer branch, and the
				// guest test further down is the else of this test. An empty name skips both
				// dealer blocks and reaches the guest layout. A DealerLoggedIn that matches
				// neither dealer and is not empty gets a blank main page, apart from the side menu
				// added at the end.
				if(DealerLoggedIn=="Princess"){
				
				//Top bars
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}

				//Background images
				Background_Pic_Holder[2].SetActive(true);
				Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Pic_Textures[0]);
				
				//Header
				
				for(list = 0; list < 6; list ++ ){
					Header_With_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = "Welcome. Logged in as: Harbourline";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "MAN Engine Guide";
				}
				
				//the back button logs the dealer out
				Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=true;
				btn_back.Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "LogOut";
				btn_back.GetComponent<TextMesh>().text = "< Log Out";
				
				
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
				for(list = 0; list < Buttons_Backing.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				//5 buttons
				for(list = 3; list < 8; list ++ ){
					Buttons_Backing[list].SetActive(true);
					Buttons_Square_Icon[list].SetActive(true);
					Buttons_Square_Icon_Text[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// The second dealer's layout is the same as the first dealer's, except for the
				// welcome text and slot 6's page number.
				Button_function[3].Touch_Same_Integer = 1;
				Button_function[4].Touch_Same_Integer = 7;
				Button_function[5].Touch_Same_Integer = 8;
				// The second dealer's catalogue button sends 11 instead of 10. Page 11 then lists
				// that dealer's ranges by the Dealer column, with no model step before it.
				Button_function[6].Touch_Same_Integer = 11;
				Button_function[7].Touch_Same_Integer = 13;
				
				Buttons_Square_Icon_Text[3].GetComponent<TextMesh>().text = "MAN Engine Range";
				Buttons_Square_Icon_Text[4].GetComponent<TextMesh>().text = "Support Network";
				Buttons_Square_Icon_Text[5].GetComponent<TextMesh>().text = "Augmented Reality\nEngine";
				Buttons_Square_Icon_Text[6].GetComponent<TextMesh>().text = "Dealer Catalogue";
				Buttons_Square_Icon_Text[7].GetComponent<TextMesh>().text = "Fuel Calculator";

				Buttons_Square_Icon[3].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[0]);
				Buttons_Square_Icon[4].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[1]);
				Buttons_Square_Icon[5].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[2]);
				Buttons_Square_Icon[6].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[4]);
				Buttons_Square_Icon[7].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[5]);
				
				//turn on the red arrows
				for(list = 3; list < 8; list ++ ){
					Buttons_Red_Arrow[list].SetActive(true);
				}
									
				//main background
				Background_placeholder[0].SetActive(true);
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			}else if(DealerLoggedIn==string.Empty){
				
	
				
				//Top bars
				for(list = 0; list < Top_Bar.Length; list ++ ){
					// Guest main menu. No header objects are enabled, so there is no back or
					// log-out button on this page.
					Top_Bar[list].SetActive(true);
				}

				//Background images
				Background_Pic_Holder[2].SetActive(true);
				Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Pic_Textures[0]);
				
	
				
				// The guest layout shifts the buttons one slot up, using slots 2 to 5 instead of 3
				// to 7, and there are four buttons instead of five.
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
				for(list = 0; list < Buttons_Backing.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				//4 buttons
				for(list = 2; list < 6; list ++ ){
					// Each guest button sends ChangeMenu with an integer page number. The loop
					// sets the shared fields and the four lines after it set each slot's page
					// number.
					Buttons_Backing[list].SetActive(true);
					Buttons_Square_Icon[list].SetActive(true);
					Buttons_Square_Icon_Text[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// Guest slot 2 goes to the engine range (1), slot 3 to the globe (7), slot 4 to AR
				// (8) and slot 5 to the dealer login (9). Pages 10 to 18 have no button on this
				// page.
				Button_function[2].Touch_Same_Integer = 1;
				Button_function[3].Touch_Same_Integer = 7;
				Button_function[4].Touch_Same_Integer = 8;
				Button_function[5].Touch_Same_Integer = 9;
				
				Buttons_Square_Icon_Text[2].GetComponent<TextMesh>().text = "MAN Engine Range";
				Buttons_Square_Icon_Text[3].GetComponent<TextMesh>().text = "Support Network";
				Buttons_Square_Icon_Text[4].GetComponent<TextMesh>().text = "Augmented Reality\nEngine";
				Buttons_Square_Icon_Text[5].GetComponent<TextMesh>().text = "Dealer Login";

				Buttons_Square_Icon[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[0]);
				Buttons_Square_Icon[3].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[1]);
				Buttons_Square_Icon[4].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[2]);
				// Buttons_Square_Icon_Textures[3] is the login icon, used only on the guest menu.
				Buttons_Square_Icon[5].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[3]);
				
				//turn on the red arrows
				for(list = 2; list < 6; list ++ ){
					Buttons_Red_Arrow[list].SetActive(true);
				}
									
				//main background
				Background_placeholder[0].SetActive(true);
				// The guest menu ends with the same standard background as the dealer variants.
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			}
			
		}else if(menu_number==1){
			
			// Page 1, the engine range. openSQLiteConnection is called before the queries so that
			// localDB can create the command. DB_Table_Name[2] is the engine table read by pages 1
			// to 4.
			openSQLiteConnection();
			// string.Format is given no placeholders, so it returns the concatenated text
			// unchanged. The table name is spliced in as is, without quoting.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_Model)" + " FROM "+DB_Table_Name[2]);
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			// This is the first of two passes. COUNT(DISTINCT Engine_Model) gives the exact array
			// size, then the second query fills the array. The two queries filter the same rows,
			// so the number of rows read matches the length.
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			// COUNT returns a single row, so this loop body runs once. If the table is empty, the
			// count is 0 and the array is empty, so no model buttons are drawn.
			while(reader.Read())
			{
				try{
					// If the typed Int16 read of the count throws, the count is parsed from its
					// text instead and GiveControl is set. From then on, every read later in this
					// call and on later pages uses GetValue().ToString() rather than the typed getters.
					// Convert.ToInt16 itself throws on text that is not a whole number or that
					// lies outside -32768..32767, and nothing catches that second failure.
					Engine_Range_Model_Names = new string[reader.GetInt16(0)];
					}catch{
					GiveControl = true;
					Engine_Range_Model_Names= new string[Convert.ToInt16(reader.GetValue(0).ToString())];
				}
			}
			// reader and dbCommand are shared fields. Each query closes the reader, disposes the
			// command and nulls both before the next query reuses the fields.
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			// DISTINCT with ORDER BY id lists the names in table order. Element i later becomes
			// the model index sent by the button in slot i+3.
			selectQuery = string.Format("SELECT DISTINCT Engine_Model" + " FROM "+DB_Table_Name[2]+" ORDER BY id ASC");
			print ("selectQuery "+selectQuery);
			// counter starts at -1 and is incremented before each write, so the first row lands at
			// index 0 and the last at count-1.
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				// GiveControl is a field that is never reset in this method. Once the count read
				// above has failed, the names are also read through GetValue().ToString(), and so
				// is every later read on any page.
				if(!GiveControl){
					Engine_Range_Model_Names[counter] = reader.GetString(0);
				}else{
					Engine_Range_Model_Names[counter] = reader.GetValue(0).ToString();
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			
			//main screen setup
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			// Background_Pic_Holder[0] shows Background_Pic_Textures[1] as the page banner. Pages
			// 2 and 4 put the selected engine picture in this same holder.
			Background_Pic_Holder[0].SetActive(true);
			Background_Pic_Holder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Pic_Textures[1]);
			for(list = 0; list < 6; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "MAN Engines & Components";
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "MAN Engine Model Guide";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				// The back button sends PreviousMenu with no payload. Send_Touch_Same_Boolean is
				// cleared so that the LogOut boolean from the main menu does not carry over.
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
			
			
			// Button_function is rebuilt from Buttons_Backing because the array may still point at
			// footer or landscape components from the last page drawn.
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			// count is the zero-based model index and list is the slot, so the slot equals count
			// plus 3. For example, seven models fill slots 3 to 9 and send 0 to 6, so the button
			// arrays need at least ten entries and Engine_Pics needs at least seven.
			count = 0;
			//setup main part of the screen
			for(list = 3; list < Engine_Range_Model_Names.Length+3; list ++ ){
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				// Engine_Pics is indexed by table order, so picture i must belong to the i-th
				// distinct model that ORDER BY id returns.
				Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[count]);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				Button_function[list].Touch_Same_FunctionName = "SelectEngineModel";
				// The payload is the model's index into Engine_Range_Model_Names. Pages 2 to 6 use
				// that index through Selected_Engine_Model.
				Button_function[list].Touch_Same_Integer = count;
				// The button label is the model name exactly as it is stored in the database.
				Buttons_Rect_Icon_Text[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[count];
				Buttons_Red_Arrow[list].SetActive(true);
				count++;
			}
			
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
			
			
		}else if(menu_number==2){
			
			openSQLiteConnection();
			// Page 2 counts the distinct engine numbers of the selected model.
			// Selected_Engine_Model must be below the length of Engine_Range_Model_Names. SqlQuote
			// doubles quotes, so a stored name containing it's is written as 'it''s', which SQLite
			// reads back as it's.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_Number)" + " FROM "+DB_Table_Name[2]+" WHERE Engine_Model = '"+SqlQuote(Engine_Range_Model_Names[Selected_Engine_Model])+"'");
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				// There is no try/catch here. The getter depends only on GiveControl, which page 1
				// may have set.
				if(!GiveControl){
					Engine_Numbers = new string[reader.GetInt16(0)];
				}else{
					Engine_Numbers = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			// This uses the same WHERE clause as the count, plus ORDER BY id, so the number of
			// rows matches the size of Engine_Numbers.
			selectQuery = string.Format("SELECT DISTINCT Engine_Number" + " FROM "+DB_Table_Name[2]+" WHERE Engine_Model = '"+SqlQuote(Engine_Range_Model_Names[Selected_Engine_Model])+"' ORDER BY id ASC");
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				if(!GiveControl){
					Engine_Numbers[counter] = reader.GetString(0);
				}else{
					Engine_Numbers[counter] = reader.GetValue(0).ToString();
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			//main screen setup
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			Background_Pic_Holder[0].SetActive(true);			
			// The banner shows Engine_Pics at the selected model index, the same picture as the
			// model's button on page 1.
			Background_Pic_Holder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[Selected_Engine_Model]);
			for(list = 0; list < 6; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				// The top title is the model name and the main title is fixed text.
				Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model];
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "MAN Engine Number Guide";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			// These buttons have no icon. Each one sends SelectEngineNumber with its index into
			// Engine_Numbers, starting from slot 3 as on page 1.
			count = 0;
			//setup main part of the screen
			for(list = 3; list < Engine_Numbers.Length+3; list ++ ){
				Buttons_Backing[list].SetActive(true);
				Buttons_No_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				// The integer payload below is count, so the first engine number sends 0.
				Button_function[list].Touch_Same_FunctionName = "SelectEngineNumber";
				Button_function[list].Touch_Same_Integer = count;
				
				//no icons for this selection, just text
				Buttons_No_Icon_Text[list].SetActive(true);
				Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = Engine_Numbers[count];
				
				Buttons_Red_Arrow[list].SetActive(true);
				
				count++;
			}
			
		    Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
		}else if(menu_number==3){
			
			openSQLiteConnection();
			
			// Page 3 shows the dimensions of the selected engine number. The six entries follow
			// the six columns of the SELECT below, in order.
			Dimensions = new string[6];//6 different specs on the page - width, length, height, crank shaft, flywheel, weight
			// The query filters on Engine_Number alone, not on the model. It relies on each engine
			// number appearing under one model.
			selectQuery = string.Format("SELECT Width, Length, Height, Crank_Shaft, Flywheel, Weight" + " FROM "+DB_Table_Name[2]+" WHERE Engine_Number = '"+SqlQuote(Engine_Numbers[Selected_Engine_Number])+"'");
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			// If several rows share the engine number, each pass overwrites Dimensions, so the
			// last row wins. If no row matches, the entries stay null, and concatenating null
			// gives empty text, so a line shows only its unit, as in " mm".
			while(reader.Read())
			{
				string strsql;
				if(!GiveControl){
					strsql = reader.GetString(0);
				}else{
					strsql = reader.GetValue(0).ToString();
				}
				
				// In the data, "-" marks a value that is not given and is shown as n/a. Any other
				// value is kept as read, so "2100" produces "...2100 mm" in line A below.
				if(strsql=="-" || strsql==null){
					Dimensions[0]="n/a";
				}else if(strsql!="-" || strsql!=null){
					Dimensions[0]=strsql;
				}
				
				//2
				if(!GiveControl){
					strsql = reader.GetString(1);
				}else{
					strsql = reader.GetValue(1).ToString();
				}
				
				if(strsql=="-" || strsql==null){
					Dimensions[1]="n/a";
				}else if(strsql!="-" || strsql!=null){
					Dimensions[1]=strsql;
				}
				//3
				if(!GiveControl){
					strsql = reader.GetString(2);
				}else{
					strsql = reader.GetValue(2).ToString();
				}
				
				if(strsql=="-" || strsql==null){
					Dimensions[2]="n/a";
				}else if(strsql!="-" || strsql!=null){
					Dimensions[2]=strsql;
				}
				//4
				if(!GiveControl){
					strsql = reader.GetString(3);
				}else{
					strsql = reader.GetValue(3).ToString();
				}
				
				if(strsql=="-" || strsql==null){
					Dimensions[3]="n/a";
				}else if(strsql!="-" || strsql!=null){
					Dimensions[3]=strsql;
				}
				//5
				if(!GiveControl){
					strsql = reader.GetString(4);
				}else{
					strsql = reader.GetValue(4).ToString();
				}
				
				if(strsql=="-" || strsql==null){
					Dimensions[4]="n/a";
				}else if(strsql!="-" || strsql!=null){
					Dimensions[4]=strsql;
				}
				//6
				if(!GiveControl){
					strsql = reader.GetString(5);
				}else{
					strsql = reader.GetValue(5).ToString();
				}
				
				if(strsql=="-" || strsql==null){
					Dimensions[5]="n/a";
				}else if(strsql!="-" || strsql!=null){
					Dimensions[5]=strsql;
				}
			}
			
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			

			// Each line is a lettered label padded with dots, then the value, then the unit: mm
			// for entries 0 to 4 and kg for entry 5. "\n\n" puts a blank line between entries, and
			// labels E and weight contain their own "\n" to wrap.
			Dimensions_Text = "A - Overall Width:................................................."+Dimensions[0] +" mm"+
			"\n\n"+
			"B - Overall Length:..............................................."+Dimensions[1] +" mm"+
			"\n\n"+
			"C - Overall Height (standard oil pan):...................."+Dimensions[2] +" mm"+
			"\n\n"+
			"D - Top of engine to crankshaft centre:................"+Dimensions[3] +" mm"+
			"\n\n"+
			"E - Length of engine from front end to \nedge of flywheel housing:...................................."+Dimensions[4] +" mm"+
			"\n\n"+
			"Average weight of engine ready for \ninstallation (dry):..................................................."+Dimensions[5] +" kg";
			
			
			
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			Background_Pic_Holder[1].SetActive(true);
			// The drawing comes from Dimensions_Images indexed by the model, not by the engine
			// number, so all numbers of one model share one dimension drawing.
			Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Dimensions_Images[Selected_Engine_Model]);
			Background_Pic_Holder[2].SetActive(true);
			Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			for(list = 0; list < 6; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				// The top title reads "model (engine number)", for example "X (Y)", built from
				// both selected indices.
				Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model]+" ("+Engine_Numbers[Selected_Engine_Number]+")";
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Dimensions";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
			btn_back.Enable_Touch_Same = true;
			btn_back.Send_Touch_Same_Boolean=false;
			btn_back.Touch_Same_FunctionName = "PreviousMenu";
			btn_back.GetComponent<TextMesh>().text = "< Back";
			
			// Only TextFields[0] is used on this page. The other text fields stay hidden from the
			// clearing at the top.
			TextFields[0].SetActive(true);
			TextFields[0].GetComponent<TextMesh>().text = Dimensions_Text;
			
			
			// The four footer tabs are shared by pages 3 to 6 and give direct jumps between them.
			// Footer_Buttons needs at least four entries because indices 0 to 3 are set below.
			Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
			for(list = 0; list < Footer_Buttons.Length; list ++ ){
			 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
			}

			for(list = 0; list < Footer_Buttons.Length; list ++ ){
				Footer_Buttons[list].SetActive(true);
				Footer_Button_Icon_Holder[list].SetActive(true);
				Footer_Button_With_Icon_Text_Holder[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
			}
				// Tab 0 goes to page 3, tab 1 to 4, tab 2 to 5 and tab 3 to 6. This matches the
				// page numbers in the UpdateMenu summary.
				Button_function[0].Touch_Same_Integer = 3;
				Button_function[1].Touch_Same_Integer = 4;
				Button_function[2].Touch_Same_Integer = 5;
				Button_function[3].Touch_Same_Integer = 6;
				
			
			Footer_Button_With_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Dimensions";
			Footer_Button_With_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Technical Data";
			Footer_Button_With_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Power/Torque";
			Footer_Button_With_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Fuel Consumption";

			//buttons footer
			Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[1];//Dimensions current page
			Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];

			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
		}else if(menu_number==4){
			
			openSQLiteConnection();
			
			// Page 4 splits one row of sixteen columns into two arrays: the first twelve are
			// performance data and the last four are consumption data.
			Performance_Data = new string[12];//12 different specs on the page
			Consumption_Data = new string[4];//4 different specs on the page
			// The column order in this SELECT is what maps values to labels. Performance_Data[i]
			// is column i and Consumption_Data[j] is column 12+j, so a reordered column list must
			// be matched in both text blocks below.
			selectQuery = string.Format("SELECT RatedPower_kW, RatedPower_PS, Speed, Bore, Stroke, Displacement, Rated_Torque, Max_Torque, At_Speed, Compression_Ratio, Effective_Pressure, Piston_Speed, " +
			"Specific_Fuel_Consumption, Absolute_Fuel_Consumption, Max_Oil_Consumption, Exhaust_Gas_Status"+
			" FROM "+DB_Table_Name[2]+" "+
			"WHERE Engine_Number = '"+SqlQuote(Engine_Numbers[Selected_Engine_Number])+"'");
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				//1
				for(list = 0; list < 12; list ++ ){
					string strsql;
					if(!GiveControl){
						strsql = reader.GetString(list);
					}else{
						strsql = reader.GetValue(list).ToString();
					}
				
					if(strsql=="-" || strsql==null){
						Performance_Data[list]="n/a";
					}else if(strsql!="-" || strsql!=null){
						Performance_Data[list]=strsql;
					}
				}
				//2
				for(list = 0; list < 4; list ++ ){
					string strsql;
					if(!GiveControl){
						strsql = reader.GetString(12+list);
					}else{
						strsql = reader.GetValue(12+list).ToString();
					}
									
					if(strsql=="-" || strsql==null){
						Consumption_Data[list]="n/a";
					}else if(strsql!="-" || strsql!=null){
						Consumption_Data[list]=strsql;
					}
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			// The units are kW, PS, rpm, mm, mm, L, Nm, Nm, rpm, none for the compression ratio,
			// bar and m/s. The order matches Performance_Data indices 0 to 11.
			Performance_Data_Text = "Rated Power......................................................."+Performance_Data[0] +" [kW]"+
			"\n\n"+
			"Rated Power......................................................."+Performance_Data[1] +" [PS]"+
			"\n\n"+
			"Speed................................................................."+Performance_Data[2] +" [rpm]"+
			"\n\n"+
			"Bore..................................................................."+Performance_Data[3] +" [mm]"+
			"\n\n"+
			"Stroke................................................................."+Performance_Data[4] +" [mm]"+
			"\n\n"+
			"Displacement......................................................"+Performance_Data[5] +" [L]"+
			"\n\n"+
			"Rated Torque......................................................"+Performance_Data[6] +" [Nm]"+
			"\n\n"+
			"Maximum Torque................................................."+Performance_Data[7] +" [Nm]"+
			"\n\n"+
			"at speed.............................................................."+Performance_Data[8] +" [rpm]"+
			"\n\n"+
			"Compression Ratio.............................................."+Performance_Data[9] +""+
			"\n\n"+
			"Mean Effective Pressure......................................."+Performance_Data[10] +" [bar]"+
			"\n\n"+
			"Mean Piston Speed............................................."+Performance_Data[11] +" [m/s]";
			
			// The exhaust gas status goes on its own line after a single "\n" because it is free
			// text, not a number with a unit.
			Consumption_Data_Text = "Specific Fuel Consumption..................................."+Consumption_Data[0] +" [g/kWh]"+
			"\n\n"+
			"Absolute Fuel Consumption................................."+Consumption_Data[1] +" [l/h]"+
			"\n\n"+
			"Lube Oil Consumption, Max................................."+Consumption_Data[2] +" [g/h]"+
			"\n\n"+
			"Exhaust Gas Status:"+
			"\n"+Consumption_Data[3];
			
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			// This page uses three picture holders: the engine picture in 0 and the plain
			// background in 1 and 2.
			Background_Pic_Holder[0].SetActive(true);
			Background_Pic_Holder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[Selected_Engine_Model]);
			Background_Pic_Holder[1].SetActive(true);
			Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			Background_Pic_Holder[2].SetActive(true);
			Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
			// Unlike the other pages, all of Header_With_Background is enabled here, not only the
			// first six. This appears to bring in Lower_Main_Title, which is set just below.
			for(list = 0; list < Header_With_Background.Length; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model]+" ("+Engine_Numbers[Selected_Engine_Number]+")";
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Technical Data";
			}
			// Lower_Main_Title heads the right-hand text column.
			for(list = 0; list < Lower_Main_Title.Length; list ++ ){
				Lower_Main_Title[list].GetComponent<TextMesh>().text = "Consumption Data";
			}
			
			// TextFields 0 and 1 hold the left and right columns, so TextFields needs at least two
			// entries.
			for(list = 0; list < 2; list ++ ){
				TextFields[list].SetActive(true);
			}
			TextFields[0].GetComponent<TextMesh>().text = Performance_Data_Text; //left text box
			TextFields[1].GetComponent<TextMesh>().text = Consumption_Data_Text; //right text box
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
			btn_back.Enable_Touch_Same = true;
			btn_back.Send_Touch_Same_Boolean=false;
			btn_back.Touch_Same_FunctionName = "PreviousMenu";
			btn_back.GetComponent<TextMesh>().text = "< Back";
			
			Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
			for(list = 0; list < Footer_Buttons.Length; list ++ ){
			 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
			}

			for(list = 0; list < Footer_Buttons.Length; list ++ ){
				Footer_Buttons[list].SetActive(true);
				Footer_Button_Icon_Holder[list].SetActive(true);
				Footer_Button_With_Icon_Text_Holder[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
			}
				Button_function[0].Touch_Same_Integer = 3;
				Button_function[1].Touch_Same_Integer = 4;
				Button_function[2].Touch_Same_Integer = 5;
				Button_function[3].Touch_Same_Integer = 6;
				
			
			Footer_Button_With_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Dimensions";
			Footer_Button_With_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Technical Data";
			Footer_Button_With_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Power/Torque";
			Footer_Button_With_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Fuel Consumption";

			Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			// Tab 1, Technical Data, is highlighted on this page.
			Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[1];//Technical Data current page
			Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
		}else if(menu_number==5){
			
			
				// Page 5, power and torque. No data is read here. The page only lays out the
				// frame, and its replay button sends RenderGraph.
				print ("power torque graph");
			// LandscapeMode picks between two layouts. Landscape uses the _LANDSCAPE arrays and
			// header 0 as the back button, and portrait uses the normal arrays and header slot 5.
			if(LandscapeMode){
				print ("in landscape mode");
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}
				
				// All landscape header objects are enabled, and their entry 0 is wired below as
				// the back button.
				for(list = 0; list < Header_Without_Background_LANDSCAPE.Length; list ++ ){
					Header_Without_Background_LANDSCAPE[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model]+" ("+Engine_Numbers[Selected_Engine_Number]+")";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Power / Torque";
				}
				
				// The landscape back button sends PreviousMenu with no payload, the same as the
				// portrait header slot 5.
				Touch_Up_Down_Send_Command btn_back= Header_Without_Background_LANDSCAPE[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
		
				// Button_function now points at the landscape backings, so index 1 below is
				// landscape slot 1.
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing_LANDSCAPE.Length];
				for(list = 0; list < Buttons_Backing_LANDSCAPE.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing_LANDSCAPE[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				// This loop runs only once, for list 1: a single replay button in landscape slot
				// 1.
				for(list = 1; list < 2; list ++ ){
					
					Buttons_Backing_LANDSCAPE[list].SetActive(true);
					Buttons_Square_Icon_LANDSCAPE[list].SetActive(true);
					Buttons_Square_Icon_Text_LANDSCAPE[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					// The button sends no integer and no string, so RenderGraph is called with no
					// argument. The function name is set after the loop.
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;

				}
				
				// Only slot 1 gets a function name. The loop above set the other shared fields.
				Button_function[1].Touch_Same_FunctionName = "RenderGraph";
				
				Buttons_Square_Icon_Text_LANDSCAPE[1].GetComponent<TextMesh>().text = "Replay Animation";
				// Icon texture 7 is the replay icon, used on pages 5 and 6 in both orientations.
				Buttons_Square_Icon_LANDSCAPE[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[7]);

	
				
				// Button_function is reassigned to the footer here. The replay button keeps its
				// settings because they were written to its component.
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
	
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_Icon_Holder[list].SetActive(true);
					Footer_Button_With_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
					Button_function[0].Touch_Same_Integer = 3;
					Button_function[1].Touch_Same_Integer = 4;
					Button_function[2].Touch_Same_Integer = 5;
					Button_function[3].Touch_Same_Integer = 6;
					
				
				Footer_Button_With_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Dimensions";
				Footer_Button_With_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Technical Data";
				Footer_Button_With_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Power/Torque";
				Footer_Button_With_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Fuel Consumption";
	
				//buttons footer
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				// Tab 2, Power/Torque, is highlighted.
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[1];//Power/Torque current page
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
	
				// Landscape shows two background placeholders, both with the standard texture.
				Background_placeholder[0].SetActive(true);
				Background_placeholder[1].SetActive(true);
				
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
				Background_placeholder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);

				
				
			}else if(!LandscapeMode){
				// Portrait puts the same single replay button in slot 3 and uses header slot 5 as
				// the back button.
				print ("in Portrait mode");
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}

				// In portrait, Background_Pic_Holder[2] carries the plain background, while
				// landscape uses none of the picture holders.
				Background_Pic_Holder[2].SetActive(true);
				Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
				
				for(list = 0; list < 6; list ++ ){
					Header_With_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model]+" ("+Engine_Numbers[Selected_Engine_Number]+")";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Power / Torque";
				}
				
				Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
				for(list = 0; list < Buttons_Backing.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				// This loop runs only for list 3, the portrait replay slot.
				for(list = 3; list < 4; list ++ ){
					
					Buttons_Backing[list].SetActive(true);
					Buttons_Square_Icon[list].SetActive(true);
					Buttons_Square_Icon_Text[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;

				}
				
				// RenderGraph is set after the loop, as in landscape.
				Button_function[3].Touch_Same_FunctionName = "RenderGraph";
				
				Buttons_Square_Icon_Text[3].GetComponent<TextMesh>().text = "Replay Animation";
				Buttons_Square_Icon[3].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[7]);

	
				
				// The footer is wired exactly as in landscape.
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
	
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_Icon_Holder[list].SetActive(true);
					Footer_Button_With_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
					Button_function[0].Touch_Same_Integer = 3;
					Button_function[1].Touch_Same_Integer = 4;
					Button_function[2].Touch_Same_Integer = 5;
					Button_function[3].Touch_Same_Integer = 6;
					
				
				Footer_Button_With_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Dimensions";
				Footer_Button_With_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Technical Data";
				Footer_Button_With_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Power/Torque";
				Footer_Button_With_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Fuel Consumption";
	
				//buttons footer
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[1];//Power/Torque current page
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
	
				Background_placeholder[0].SetActive(true);
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			}
		}else if(menu_number==6){
				
			// Page 6 is the fuel consumption graph page. Its layout is the same as page 5, with
			// the title changed and tab 3 highlighted.
			if(LandscapeMode){
				print ("in landscape mode");
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}
				
				for(list = 0; list < Header_Without_Background_LANDSCAPE.Length; list ++ ){
					Header_Without_Background_LANDSCAPE[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model]+" ("+Engine_Numbers[Selected_Engine_Number]+")";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Consumption";
				}
				
				Touch_Up_Down_Send_Command btn_back= Header_Without_Background_LANDSCAPE[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
		
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing_LANDSCAPE.Length];
				for(list = 0; list < Buttons_Backing_LANDSCAPE.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing_LANDSCAPE[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				for(list = 1; list < 2; list ++ ){
					
					Buttons_Backing_LANDSCAPE[list].SetActive(true);
					Buttons_Square_Icon_LANDSCAPE[list].SetActive(true);
					Buttons_Square_Icon_Text_LANDSCAPE[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;

				}
				
				Button_function[1].Touch_Same_FunctionName = "RenderGraph";
				
				Buttons_Square_Icon_Text_LANDSCAPE[1].GetComponent<TextMesh>().text = "Replay Animation";
				Buttons_Square_Icon_LANDSCAPE[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[7]);

	
				
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
	
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_Icon_Holder[list].SetActive(true);
					Footer_Button_With_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
					Button_function[0].Touch_Same_Integer = 3;
					Button_function[1].Touch_Same_Integer = 4;
					Button_function[2].Touch_Same_Integer = 5;
					Button_function[3].Touch_Same_Integer = 6;
					
				
				Footer_Button_With_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Dimensions";
				Footer_Button_With_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Technical Data";
				Footer_Button_With_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Power/Torque";
				Footer_Button_With_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Fuel Consumption";
	
				//buttons footer
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				// Tab 3, Fuel Consumption, is highlighted.
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[1];//Fuel Consumption current page
	
				// Landscape uses two placeholders with the standard texture, as on page 5.
				Background_placeholder[0].SetActive(true);
				Background_placeholder[1].SetActive(true);
				
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
				Background_placeholder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);

				
				
			}else if(!LandscapeMode){
				// The portrait layout is the same as on page 5: replay in slot 3 and back on
				// header slot 5.
				print ("in Portrait mode");
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}

				Background_Pic_Holder[2].SetActive(true);
				Background_Pic_Holder[2].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
				
				for(list = 0; list < 6; list ++ ){
					Header_With_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[Selected_Engine_Model]+" ("+Engine_Numbers[Selected_Engine_Number]+")";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Consumption";
				}
				
				Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
				for(list = 0; list < Buttons_Backing.Length; list ++ ){
				 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
				for(list = 3; list < 4; list ++ ){
					
					Buttons_Backing[list].SetActive(true);
					Buttons_Square_Icon[list].SetActive(true);
					Buttons_Square_Icon_Text[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;

				}
				
				// The replay button sends RenderGraph with no payload, as on page 5.
				Button_function[3].Touch_Same_FunctionName = "RenderGraph";
				
				Buttons_Square_Icon_Text[3].GetComponent<TextMesh>().text = "Replay Animation";
				Buttons_Square_Icon[3].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[7]);

	
				
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}
				
	
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_Icon_Holder[list].SetActive(true);
					Footer_Button_With_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
					Button_function[0].Touch_Same_Integer = 3;
					Button_function[1].Touch_Same_Integer = 4;
					Button_function[2].Touch_Same_Integer = 5;
					Button_function[3].Touch_Same_Integer = 6;
					
				
				Footer_Button_With_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Dimensions";
				Footer_Button_With_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Technical Data";
				Footer_Button_With_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Power/Torque";
				Footer_Button_With_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Fuel Consumption";
	
				//buttons footer
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[1];//Fuel Consumption current page
	
				Background_placeholder[0].SetActive(true);
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			}
		}else if(menu_number==7){
			
			
			// Page 7, the support globe. Landscape shows Interactive_Backgrounds[1] and portrait
			// shows [0]; both were hidden at the top.
			if(LandscapeMode){
				print ("in landscape mode");
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}
				
				// Only the landscape interactive background is enabled, so the two orientations do
				// not overlap.
				Interactive_Backgrounds[1].SetActive(true);
				
				for(list = 0; list < Header_Without_Background_LANDSCAPE.Length; list ++ ){
					Header_Without_Background_LANDSCAPE[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = "Interactive Globe";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Support Network";
				}
				
				Touch_Up_Down_Send_Command btn_back= Header_Without_Background_LANDSCAPE[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				// Landscape uses TextFields_LANDSCAPE 0 and 1: a fixed label and the
				// selected-location text.
				TextFields_LANDSCAPE[0].SetActive(true);
				TextFields_LANDSCAPE[1].SetActive(true);
				TextFields_LANDSCAPE[0].GetComponent<TextMesh>().text = "Selected Location:";
				// Support_Network_Text is filled elsewhere. When it is empty, a prompt is shown in
				// its place, so the field must hold string.Empty rather than stale text to show
				// the prompt.
				if(Support_Network_Text!=string.Empty){
				TextFields_LANDSCAPE[1].GetComponent<TextMesh>().text = Support_Network_Text;
				}else if(Support_Network_Text==string.Empty){
				TextFields_LANDSCAPE[1].GetComponent<TextMesh>().text = "Please select a location using \nthe interative map above";
				}
								
				Background_placeholder[0].SetActive(true);
				Background_placeholder[1].SetActive(true);
				// Background_Texture[2] is used only here, in the landscape globe, with the
				// standard texture on the second placeholder.
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[2]);
				Background_placeholder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
				
			}else if(!LandscapeMode){
				print ("in portrait mode");
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}
				
				// Portrait shows Interactive_Backgrounds[0] instead of entry 1.
				Interactive_Backgrounds[0].SetActive(true);
				
				for(list = 0; list < 6; list ++ ){
					Header_With_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = "Interactive Globe";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Support Network";
				}
				
				Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				// Portrait uses TextFields 2 and 3, leaving 0 and 1 for pages 3, 4 and 8.
				TextFields[2].SetActive(true);
				TextFields[3].SetActive(true);
				TextFields[2].GetComponent<TextMesh>().text = "Selected Location:";
				// The same empty-text test as in landscape. Only the prompt wording differs, with
				// no line break.
				if(Support_Network_Text!=string.Empty){
				TextFields[3].GetComponent<TextMesh>().text = Support_Network_Text;
				}else if(Support_Network_Text==string.Empty){
				TextFields[3].GetComponent<TextMesh>().text = "Please select a location using the interative map above";
				}
								
				Background_placeholder[0].SetActive(true);
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			}
		}else if(menu_number==8){
			
			// Page 8. When EnableAR is false, an information page is drawn. When it is true, only
			// the first two top bars and ARMenu are shown.
			if(!EnableAR){
				//main screen setup
				for(list = 0; list < Top_Bar.Length; list ++ ){
					Top_Bar[list].SetActive(true);
				}
				Background_Pic_Holder[0].SetActive(true);
				// Picture and name use the fixed index 6, not Selected_Engine_Model. This needs
				// Engine_Pics and the page 1 name array to have at least seven entries.
				Background_Pic_Holder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[6]);
				for(list = 0; list < 6; list ++ ){
					Header_With_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					// Engine_Range_Model_Names[6] throws if page 1 has not been drawn in this
					// session, or if it returned fewer than seven models.
					Header_Top_Title[list].GetComponent<TextMesh>().text = Engine_Range_Model_Names[6];
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Augmented Reality Engine";
				}
				
				Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				TextFields[0].SetActive(true);
				// AR_Instructions fills TextFields[0], the same field that page 3 uses for
				// dimensions.
				TextFields[0].GetComponent<TextMesh>().text = AR_Instructions;
				// All AR_Menu_Buttons are shown on the information page. None of them is wired by
				// this method.
				for(list = 0; list < AR_Menu_Buttons.Length; list ++ ){
					AR_Menu_Buttons[list].SetActive(true);
				}
				Background_placeholder[0].SetActive(true);
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			}else if(EnableAR){
				
				// In AR mode only Top_Bar 0 and 1 are shown, so Top_Bar needs at least two
				// entries. The side menu from the end of this method is still set up.
				for(list = 0; list < 2; list ++ ){
					Top_Bar[list].SetActive(true);
				}
				// All ARMenu objects come back on; they were hidden in the clearing at the top.
				for(list = 0; list < ARMenu.Length; list ++ ){
					ARMenu[list].SetActive(true);
				}
				
			}
		}else if(menu_number==9){

				//Top bars
				for(list = 0; list < Top_Bar.Length; list ++ ){
					// Page 9, dealer login. It uses the headers without a background and writes no
					// button settings of its own.
					Top_Bar[list].SetActive(true);
				}
				
				//Header
				
				for(list = 0; list < Header_Without_Background.Length; list ++ ){
					// Header_Without_Background[0] is not rewired here, so it keeps the last
					// settings written to it. Pages 13 to 18 set it to PreviousMenu.
					Header_Without_Background[list].SetActive(true);
				}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					Header_Top_Title[list].GetComponent<TextMesh>().text = "MAN Engines & Components";
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Dealer Login";
				}
				
				// Dealer_Login_Menu is the single login panel object, and only this page shows it.
				Dealer_Login_Menu.SetActive(true);
				// Reset is called on both login inputs every time page 9 is drawn, so each visit
				// starts from whatever state Reset leaves.
				DealerLoginUserName.Reset();
				DealerLoginPassword.Reset();
				
				Background_placeholder[0].SetActive(true);
				Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
						
		}else if(menu_number==10){
			
			openSQLiteConnection();
			// Page 10 counts the distinct vessel models for the logged-in dealer in
			// DB_Table_Name[0]. As the main and side menus are wired, only the first dealer
			// reaches page 10.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Model)" + " FROM "+DB_Table_Name[0]+" WHERE Dealer = '"+SqlQuote(DealerLoggedIn)+"'");
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				// Only the first dealer's model array is sized. For any other dealer the count is
				// read but not stored.
				if(DealerLoggedIn=="Gardeno"){
					if(!GiveControl){
						Gardeno_Model_Names = new string[reader.GetInt16(0)];
				}else{
						Gardeno_Model_Names = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
				}
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			// This query fills the first dealer's model array without testing the dealer again, in
			// the order given by ORDER BY id.
			selectQuery = string.Format("SELECT DISTINCT Boat_Model" + " FROM "+DB_Table_Name[0]+" WHERE Dealer = '"+SqlQuote(DealerLoggedIn)+"' ORDER BY id ASC");
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			// One name per row. counter runs from 0 to count-1, so the array from the count query
			// holds them exactly.
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				print ("reader counter = "+counter);
				
				if(!GiveControl){
					print ("Gardeno_Model_Names "+counter+" = "+reader.GetString(0));
					Gardeno_Model_Names[counter] = reader.GetString(0);
					
				}else{
					print ("Gardeno_Model_Names "+counter+" = "+reader.GetValue(0).ToString());
					Gardeno_Model_Names[counter] = reader.GetValue(0).ToString();
				}
				

			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			//main screen setup
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			// Background_Pic_Holder[1] is enabled for any dealer, but its texture is set only for
			// the first dealer.
			Background_Pic_Holder[1].SetActive(true);
			if(DealerLoggedIn=="Gardeno"){
			Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[0]);
			}
			for(list = 0; list < 6; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				// The top title is set only for the first dealer. Otherwise the title keeps the
				// previous page's text.
				if(DealerLoggedIn=="Gardeno"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Vessel Model";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			// Button_function points at Buttons_Backing again before the four fixed slots are
			// configured.
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
			if(DealerLoggedIn=="Gardeno"){
			// This page has exactly four buttons, in slots 3 to 6, sending 0 to 3 to
			// SelectVesselModel. The labels read Gardeno_Model_Names[0..3], so the query must
			// return at least four names or those lines throw.
			for(list = 3; list < 7; list ++ ){
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				Button_function[list].Touch_Same_FunctionName = "SelectVesselModel";
				
				}
				// The payloads 0 to 3 are model indices into the first dealer's model array, which
				// pages 11 and 12 use through the selected-model field.
				Button_function[3].Touch_Same_Integer = 0;
				Button_function[4].Touch_Same_Integer = 1;
				Button_function[5].Touch_Same_Integer = 2;
				Button_function[6].Touch_Same_Integer = 3;
				
				// Each label is read by fixed index, so the order of names follows the query's
				// ORDER BY id.
				Buttons_Rect_Icon_Text[3].GetComponent<TextMesh>().text = Gardeno_Model_Names[0];
				Buttons_Rect_Icon_Text[4].GetComponent<TextMesh>().text = Gardeno_Model_Names[1];
				Buttons_Rect_Icon_Text[5].GetComponent<TextMesh>().text = Gardeno_Model_Names[2];
				Buttons_Rect_Icon_Text[6].GetComponent<TextMesh>().text = Gardeno_Model_Names[3];
				
				Buttons_Rect_Icon[3].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[1]);//Predator
				Buttons_Rect_Icon[4].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[2]);//Sports Yacht
				Buttons_Rect_Icon[5].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[3]);//Manhattan
				Buttons_Rect_Icon[6].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[4]);//Yacht
				
			}
			
			// The red arrows on slots 3 to 6 are turned on outside the dealer test, so they appear
			// even when the buttons above were skipped.
			for(list = 3; list < 7; list ++ ){
				Buttons_Red_Arrow[list].SetActive(true);
			}
			
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
		}else if(menu_number==11){
			
			openSQLiteConnection();
			// Page 11, vessel ranges. The two dealers filter differently: the first by the model
			// chosen on page 10, the second by its dealer name.
			if(DealerLoggedIn=="Gardeno"){
			// For the first dealer the count is taken over the selected model's rows, so the
			// selected-model index must be within the model array filled on page 10.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Range)" + " FROM "+DB_Table_Name[0]+" WHERE Boat_Model = '"+SqlQuote(Gardeno_Model_Names[Gardeno_Selected_Model])+"'");
			}else if(DealerLoggedIn=="Princess"){
			// The second dealer has no model step, so its ranges are counted over all rows with
			// its Dealer value.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Range)" + " FROM "+DB_Table_Name[0]+" WHERE Dealer = '"+SqlQuote(DealerLoggedIn)+"'");
			}
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				// The count sizes the range array of the dealer that is logged in. A dealer
				// matching neither name sizes nothing.
				if(DealerLoggedIn=="Gardeno"){
					if(!GiveControl){
						Gardeno_Range_Names = new string[reader.GetInt16(0)];
				}else{
						Gardeno_Range_Names = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
				}
				}else if(DealerLoggedIn=="Princess"){
					if(!GiveControl){
					Princess_Range_Names = new string[reader.GetInt16(0)];
				}else{
					Princess_Range_Names = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
				}
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			if(DealerLoggedIn=="Gardeno"){
			// The list query uses the same WHERE clause as the count for each dealer, so the
			// filled arrays match their sizes.
			selectQuery = string.Format("SELECT DISTINCT Boat_Range" + " FROM "+DB_Table_Name[0]+" WHERE Boat_Model = '"+SqlQuote(Gardeno_Model_Names[Gardeno_Selected_Model])+"' ORDER BY id ASC");
			}else if(DealerLoggedIn=="Princess"){
			selectQuery = string.Format("SELECT DISTINCT Boat_Range" + " FROM "+DB_Table_Name[0]+" WHERE Dealer = '"+SqlQuote(DealerLoggedIn)+"' ORDER BY id ASC");
			}
			
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				
				if(DealerLoggedIn=="Gardeno"){
					if(!GiveControl){
					print ("Gardeno_Range_Names "+counter+" = "+reader.GetString(0));
					Gardeno_Range_Names[counter] = reader.GetString(0);
				}else{
					print ("Gardeno_Range_Names "+counter+" = "+reader.GetValue(0).ToString());
					Gardeno_Range_Names[counter] = reader.GetValue(0).ToString();
				}
				}else if(DealerLoggedIn=="Princess"){
					if(!GiveControl){
					print ("Princess_Range_Names "+counter+" = "+reader.GetString(0));
					Princess_Range_Names[counter] = reader.GetString(0);
				}else{
					print ("Princess_Range_Names "+counter+" = "+reader.GetValue(0).ToString());
					Princess_Range_Names[counter] = reader.GetValue(0).ToString();
				}
				}
				
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			//main screen setup
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			// The vessel picture holder is enabled here, and the dealer branches below set its
			// texture.
			Background_Pic_Holder[1].SetActive(true);
			
			if(DealerLoggedIn=="Gardeno"){
			// Gardeno_Model_Pics[0] is the catalogue background and the model icons start at entry
			// 1, so the model index is shifted by one. For example, selected model 2 shows
			// Gardeno_Model_Pics[3].
			Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[Gardeno_Selected_Model+1]);
			}else if(DealerLoggedIn=="Princess"){
			// For the second dealer, entry 0 of its range pictures is the page background, and the
			// ranges themselves start at entry 1, as in the loop below.
			Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[0]);
			}
			
			for(list = 0; list < 6; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
				// The first dealer sees the selected model's name and the second dealer a fixed
				// group title. The main title is the same for both.
				Header_Top_Title[list].GetComponent<TextMesh>().text = Gardeno_Model_Names[Gardeno_Selected_Model];
				}else if(DealerLoggedIn=="Princess"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Vessel Length";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			// Both the count printed just below and the configuration loop use the Buttons_Backing
			// length, and each dealer's range list starts at slot 3.
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			print ("Button_function # = "+Buttons_Backing.Length);
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			if(DealerLoggedIn=="Gardeno"){
				print ("logged as gardeno");
			// count starts at -1 and is incremented at the top of the loop, so slot 3 gets range
			// index 0.
			count = -1;
			for(list = 3; list < Gardeno_Range_Names.Length+3; list ++ ){
				print ("list = "+list);
				count++;
				
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				Button_function[list].Touch_Same_FunctionName = "SelectVesselRange";
				// The payload is the range's index into the dealer's range array, which page 12
				// uses as the selected range.
				Button_function[list].Touch_Same_Integer = count;
				
				Buttons_Rect_Icon_Text[list].GetComponent<TextMesh>().text = Gardeno_Range_Names[count];
				// The selected model index picks one of four picture arrays, each indexed by
				// range. A model index outside 0 to 3 sets no icon, so the slot keeps the texture
				// of an earlier page.
				if(Gardeno_Selected_Model==0){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Predator_Pics[count]);
				}else if(Gardeno_Selected_Model==1){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Sports_Yacht_Pics[count]);
				}else if(Gardeno_Selected_Model==2){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Manhattan_Pics[count]);
				}else if(Gardeno_Selected_Model==3){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[count]);
				}
				
				Buttons_Red_Arrow[list].SetActive(true);
			}
			
			}else if(DealerLoggedIn=="Princess"){
			
			print ("logged as princess");
			count = -1;
			// The second dealer's loop uses the field Active_Buttons as its slot counter instead
			// of list, over the same range of slots, 3 to n+2.
			for(Active_Buttons = 3; Active_Buttons < Princess_Range_Names.Length+3; Active_Buttons ++ ){
				print ("configure active button "+Active_Buttons);
				count++;
				
				Buttons_Backing[Active_Buttons].SetActive(true);
				Buttons_Rect_Icon[Active_Buttons].SetActive(true);
				Buttons_Rect_Icon_Text[Active_Buttons].SetActive(true);
				Button_function[Active_Buttons].Enable_Touch_Same = true;
				Button_function[Active_Buttons].Send_Touch_Same_Integer = true;
				Button_function[Active_Buttons].Send_Touch_Same_String = false;
				Button_function[Active_Buttons].Touch_Same_FunctionName = "SelectVesselRange";
				Button_function[Active_Buttons].Touch_Same_Integer = count;
				
				Buttons_Rect_Icon_Text[Active_Buttons].GetComponent<TextMesh>().text = Princess_Range_Names[count];
					// The icon is taken at count+1 because entry 0 is the background. Range 0
					// shows picture 1, range 2 shows picture 3.
					Buttons_Rect_Icon[Active_Buttons].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[count+1]);
				
				Buttons_Red_Arrow[Active_Buttons].SetActive(true);
			}
				
				
			}
			
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}else if(menu_number==12){
			
			// Page 12 lists the engines fitted to the selected vessel range. Each dealer's
			// selected-range index must be within its range array from page 11.
			openSQLiteConnection();
			if(DealerLoggedIn=="Gardeno"){
			// The count and list queries filter only by Boat_Range, not by dealer or model, so two
			// vessel lines sharing a range name would share one engine list.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_Model)" + " FROM "+DB_Table_Name[0]+" WHERE Boat_Range = '"+SqlQuote(Gardeno_Range_Names[Gardeno_Selected_Model_Range])+"'");
			}else if(DealerLoggedIn=="Princess"){
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_Model)" + " FROM "+DB_Table_Name[0]+" WHERE Boat_Range = '"+SqlQuote(Princess_Range_Names[Princess_Selected_Range])+"'");
			}
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				// Available_Engines is sized to the number of distinct engine models fitted to
				// this range.
				if(!GiveControl){
				Available_Engines = new string[reader.GetInt16(0)];
				
					print ("found "+reader.GetInt16(0)+" engines");
				}else{
					Available_Engines = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
					print ("found "+Convert.ToInt16(reader.GetValue(0).ToString())+" engines");
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			if(DealerLoggedIn=="Gardeno"){
			// The same WHERE clause as the count, ordered by id, so the row count matches the
			// array size.
			selectQuery = string.Format("SELECT DISTINCT Engine_Model" + " FROM "+DB_Table_Name[0]+" WHERE Boat_Range = '"+SqlQuote(Gardeno_Range_Names[Gardeno_Selected_Model_Range])+"' ORDER BY id ASC");
			}else if(DealerLoggedIn=="Princess"){
			selectQuery = string.Format("SELECT DISTINCT Engine_Model" + " FROM "+DB_Table_Name[0]+" WHERE Boat_Range = '"+SqlQuote(Princess_Range_Names[Princess_Selected_Range])+"' ORDER BY id ASC");
			}
			
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				if(!GiveControl){
					print ("Available_Engines "+counter+" = "+reader.GetString(0));
					Available_Engines[counter] = reader.GetString(0);
				}else{
					print ("Available_Engines "+counter+" = "+reader.GetValue(0).ToString());
					Available_Engines[counter] = reader.GetValue(0).ToString();
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			//main screen setup
			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			Background_Pic_Holder[1].SetActive(true);
			
			// The background is the selected range's picture. For the first dealer it is taken
			// from the selected model's array, at the range index.
			if(DealerLoggedIn=="Gardeno"){
				if(Gardeno_Selected_Model==0){
					Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Predator_Pics[Gardeno_Selected_Model_Range]);
				}else if(Gardeno_Selected_Model==1){
					Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Sports_Yacht_Pics[Gardeno_Selected_Model_Range]);
				}else if(Gardeno_Selected_Model==2){
					Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Manhattan_Pics[Gardeno_Selected_Model_Range]);
				}else if(Gardeno_Selected_Model==3){
					Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[Gardeno_Selected_Model_Range]);
				}
			}else if(DealerLoggedIn=="Princess"){
				// The second dealer's pictures are offset by one, because entry 0 is the page
				// background.
				Background_Pic_Holder[1].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[Princess_Selected_Range+1]);
			}
			
			for(list = 0; list < 6; list ++ ){
				Header_With_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = Gardeno_Model_Names[Gardeno_Selected_Model];
				}else if(DealerLoggedIn=="Princess"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
				// The main title shows the selected range name for both dealers.
				Header_Main_Title[list].GetComponent<TextMesh>().text = Gardeno_Range_Names[Gardeno_Selected_Model_Range];
				}else if(DealerLoggedIn=="Princess"){
				Header_Main_Title[list].GetComponent<TextMesh>().text = Princess_Range_Names[Princess_Selected_Range];
				}
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_With_Background[5].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
			// count is the index into Available_Engines, and list runs from slot 3.
			count = -1;
			for(list = 3; list < Available_Engines.Length+3; list ++ ){
				print ("button list = "+list);
				count++;
				
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = true;
				Button_function[list].Send_Touch_Same_String = false;
				// The button sends SelectEngineModel, the same function page 1 uses, so its
				// payload must be an index into the full engine list rather than into
				// Available_Engines.
				Button_function[list].Touch_Same_FunctionName = "SelectEngineModel";
				
				print ("menu link numbers");
				print ("compare this engine name against the total engine list");
				// This linear search over the page 1 list uses the field Active_Buttons as its
				// index. It finds where this engine's name sits in that list, which needs page 1
				// to have filled the list. For example, if Available_Engines[0] equals the fifth
				// model name, slot 3 sends 4.
				for(Active_Buttons = 0; Active_Buttons < Engine_Range_Model_Names.Length; Active_Buttons++ ){
					print ("checking against engine # "+Active_Buttons);
					if(Available_Engines[count]==Engine_Range_Model_Names[Active_Buttons]){
						print ("Available_Engines["+count+"] == Engine_Range_Model_Names["+Active_Buttons+"]");
						// If the name is not found, the slot keeps its old integer payload. If it
						// appears twice, the later index wins.
						Button_function[list].Touch_Same_Integer = Active_Buttons;
					}
				}
				print ("button label");
				Buttons_Rect_Icon_Text[list].GetComponent<TextMesh>().text = Available_Engines[count];
				print ("button icon");
				// The same name search is run again, with the field button as index, to pick the
				// engine picture at the matching index.
				for(button = 0; button < Engine_Range_Model_Names.Length; button++ ){
					if(Available_Engines[count]==Engine_Range_Model_Names[button]){
						print ("engine icon "+list+" = engine pic "+button);
						Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[button]);
					}
				}
				
				Buttons_Red_Arrow[list].SetActive(true);
			}
			
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}else if(menu_number==13){
			
			//Top bars
			for(list = 0; list < Top_Bar.Length; list ++ ){
				// Page 13 is the fuel calculator summary. It shows each current selection and the
				// number of choices still available, and it shows the fuel consumption and range
				// once the selections narrow the data to a single value.
				Top_Bar[list].SetActive(true);
			}

			// Portrait and landscape each show their own header set. The back button is on entry 0
			// of whichever set is shown.
			if(!LandscapeMode){
				//Header
				for(list = 0; list < Header_Without_Background.Length; list ++ ){
					Header_Without_Background[list].SetActive(true);
				}
			}else if(LandscapeMode){
				for(list = 0; list < Header_Without_Background_LANDSCAPE.Length; list ++ ){
					Header_Without_Background_LANDSCAPE[list].SetActive(true);
				}
			}
				for(list = 0; list < Header_Top_Title.Length; list ++ ){
					// The top title names the dealer's group. A dealer matching neither name
					// leaves the previous title.
					if(DealerLoggedIn=="Gardeno"){
						Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
					}else if(DealerLoggedIn=="Princess"){
						Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
					}
				}
				for(list = 0; list < Header_Main_Title.Length; list ++ ){
					Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Calculator";
				}
			
			// The back wiring follows the header set enabled above.
			if(!LandscapeMode){
				Touch_Up_Down_Send_Command btn_back= Header_Without_Background[0].GetComponent<Touch_Up_Down_Send_Command>();
					btn_back.Enable_Touch_Same = true;
					btn_back.Send_Touch_Same_Boolean=false;
					btn_back.Touch_Same_FunctionName = "PreviousMenu";
					btn_back.GetComponent<TextMesh>().text = "< Back";
			}else if(LandscapeMode){
				Touch_Up_Down_Send_Command btn_back= Header_Without_Background_LANDSCAPE[0].GetComponent<Touch_Up_Down_Send_Command>();
					btn_back.Enable_Touch_Same = true;
					btn_back.Send_Touch_Same_Boolean=false;
					btn_back.Touch_Same_FunctionName = "PreviousMenu";
					btn_back.GetComponent<TextMesh>().text = "< Back";
			}
			// Fuel_Calc_Menu holds the portrait summary panel and Fuel_Calc_Menu_Landscape the
			// landscape one. Only the one for the current orientation is shown.
			if(!LandscapeMode){
				for(list = 0; list < Fuel_Calc_Menu.Length; list ++ ){
					Fuel_Calc_Menu[list].SetActive(true);
				}
			}else if(LandscapeMode){
				for(list = 0; list < Fuel_Calc_Menu_Landscape.Length; list ++ ){
					Fuel_Calc_Menu_Landscape[list].SetActive(true);
				}
			}
			//Dealer specific ticks
			if(DealerLoggedIn=="Gardeno"){
				// Button_function is sized to the boat-range image holders, and each holder
				// becomes a button leading to a boat picker.
				Button_function = new Touch_Up_Down_Send_Command[Fuel_Calc_Boat_Range_Selection_Image_Holder.Length];
				for(list = 0; list < Fuel_Calc_Boat_Range_Selection_Image_Holder.Length; list ++ ){
					Button_function[list] = Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Touch_Up_Down_Send_Command>();
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
					// The first dealer's tap goes to page 14, so the model is chosen before the
					// range.
					Button_function[list].Touch_Same_Integer = 14;
				}
			}else if(DealerLoggedIn=="Princess"){
				Button_function = new Touch_Up_Down_Send_Command[Fuel_Calc_Boat_Range_Selection_Image_Holder.Length];
				for(list = 0; list < Fuel_Calc_Boat_Range_Selection_Image_Holder.Length; list ++ ){
					Button_function[list] = Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Touch_Up_Down_Send_Command>();
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
					// The second dealer goes straight to page 15, the range list, matching its
					// catalogue, which has no model step.
					Button_function[list].Touch_Same_Integer = 15;
				}
			}
			
			// Every image holder, and the text holder at the same index, gets the same picture and
			// label. The text holder array must be at least as long as the image holder array.
			for(list = 0; list < Fuel_Calc_Boat_Range_Selection_Image_Holder.Length; list ++ ){

	// With no range selected, the holder shows NoSelectionImage and "None". A model selected
	// without a range does not change the picture.
	if(Fuel_Calc_Boat_Range_Selection==string.Empty){
		Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",NoSelectionImage);
		
		Fuel_Calc_Boat_Range_Selection_Text_Holder[list].GetComponent<TextMesh>().text = "None";
		
	}else if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
		
		// For the first dealer the picture depends on both the model and the range strings. A pair
		// that matches none of the fixed cases sets no texture, so the holder keeps its previous
		// image.
		if(DealerLoggedIn=="Gardeno"){
			if(Fuel_Calc_Boat_Model_Selection=="Predator"){
				if(Fuel_Calc_Boat_Range_Selection=="68"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Predator_Pics[0]);
				}else if(Fuel_Calc_Boat_Range_Selection=="80"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Predator_Pics[1]);
					
				}
			}else if(Fuel_Calc_Boat_Model_Selection=="Sports Yacht"){
				if(Fuel_Calc_Boat_Range_Selection=="68"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Sports_Yacht_Pics[0]);
				}else if(Fuel_Calc_Boat_Range_Selection=="80"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Sports_Yacht_Pics[1]);
					
				}
			}else if(Fuel_Calc_Boat_Model_Selection=="Manhattan"){
				if(Fuel_Calc_Boat_Range_Selection=="55"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Manhattan_Pics[0]);
				}else if(Fuel_Calc_Boat_Range_Selection=="65"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Manhattan_Pics[1]);
					
				}
			}else if(Fuel_Calc_Boat_Model_Selection=="Yacht"){
				if(Fuel_Calc_Boat_Range_Selection=="75"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[0]);
				}else if(Fuel_Calc_Boat_Range_Selection=="80"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[1]);
					
				}else if(Fuel_Calc_Boat_Range_Selection=="88"){
					Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[2]);
					
				}
			}
		}else if(DealerLoggedIn=="Princess"){
			// For the second dealer only the range string is tested, against three fixed names
			// mapped to picture entries 1 to 3.
			if(Fuel_Calc_Boat_Range_Selection=="P52"){
				Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[1]);
			}else if(Fuel_Calc_Boat_Range_Selection=="P56"){
				Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[2]);
				
			}else if(Fuel_Calc_Boat_Range_Selection=="P68"){
				Fuel_Calc_Boat_Range_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[3]);
				
			}	
		}
		
		// The label is the model and range joined by a space, so model "X" and range "68" show "X
		// 68". With no model selected, it starts with a space.
		Fuel_Calc_Boat_Range_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Fuel_Calc_Boat_Model_Selection+" "+Fuel_Calc_Boat_Range_Selection;
		
	}
			
			}
			

			//availability query
			openSQLiteConnection();
			// This counts the boat ranges still available in the fuel table DB_Table_Name[4]. The
			// base WHERE clause always excludes rows whose speed, consumption or range is '0'.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Range)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			// The filter block below is repeated for every query on pages 13 to 18. A change to
			// the filter rules has to be made in each copy.
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				// applyFilter and filterUsed are fields, reset here so text from the previous
				// query is not carried over.
				applyFilter = string.Empty;
				filterUsed = false;
				// The dealer clause opens with " AND " of its own. Each later clause adds " AND "
				// only if applyFilter already has text. With dealer D and range R, the query ends
				// in "Range != '0' AND Dealer = 'D' AND Boat_Range = 'R'".
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				// Every non-empty selection adds one equality test with its quotes doubled. A
				// picker's own current selection therefore also filters its own column.
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				// selectQuery is never empty at this point, so the condition depends only on
				// filterUsed.
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			// COUNT returns one row. Its value becomes the "N Choices Available" text on every
			// range availability holder.
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read()){
				// Like page 1, this reads the count with GetInt16 and, if that fails, reads its
				// text and sets GiveControl for all later reads.
				try{
					for(list = 0; list < Fuel_Calc_Boat_Range_Available_Selection_Text_Holder.Length; list ++ ){
						Fuel_Calc_Boat_Range_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = reader.GetInt16(0)+" Choices Available";
					}
				}catch{
					// This fallback sets GiveControl for the rest of the session, so the other
					// counts on this page and on later pages read through GetValue.
					GiveControl = true;
					for(list = 0; list < Fuel_Calc_Boat_Range_Available_Selection_Text_Holder.Length; list ++ ){
						Fuel_Calc_Boat_Range_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Convert.ToInt16(reader.GetValue(0).ToString())+" Choices Available";
					}
				}
				// The log reads holder 0, so the array must have at least one entry.
				print ("found "+Fuel_Calc_Boat_Range_Available_Selection_Text_Holder[0].GetComponent<TextMesh>().text+" boat ranges available");
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			
			
			//Engine Models
			for(list = 0; list < Fuel_Calc_Engine_Model_Selection_Image_Holder.Length; list ++ ){

	// The engine image follows the same pattern as the boat image. With no engine selected, the
	// holders show NoSelectionImage and "None".
	if(Fuel_Calc_Engine_Model_Selection==string.Empty){
		Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",NoSelectionImage);
		
		Fuel_Calc_Engine_Model_Selection_Text_Holder[list].GetComponent<TextMesh>().text = "None";
		
	}else if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
		
		// Seven fixed engine model strings map in order to Engine_Pics entries 0 to 6. Any other
		// string sets no texture, so the holder keeps its previous image.
		if(Fuel_Calc_Engine_Model_Selection=="R6-800"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[0]);
				}else if(Fuel_Calc_Engine_Model_Selection=="V8-1000"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[1]);
					
				}else if(Fuel_Calc_Engine_Model_Selection=="V8-1200"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[2]);
					
				}else if(Fuel_Calc_Engine_Model_Selection=="V12-1400"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[3]);
					
				}else if(Fuel_Calc_Engine_Model_Selection=="V12-1550"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[4]);
					
				}else if(Fuel_Calc_Engine_Model_Selection=="V12-1650"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[5]);
					
				}else if(Fuel_Calc_Engine_Model_Selection=="V12-1800"){
					Fuel_Calc_Engine_Model_Selection_Image_Holder[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[6]);
					
				}
				// The text holder shows the selection string even when no picture matched it.
				Fuel_Calc_Engine_Model_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Fuel_Calc_Engine_Model_Selection;
	}
			
			}
			
			// Each availability query has its own openSQLiteConnection call before it.
			openSQLiteConnection();
			// This counts the distinct engine models left under the same filter and fills the
			// engine availability text.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_Model)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read()){
				// No try/catch here. The getter depends on GiveControl, which the range count
				// above may just have set.
				if(!GiveControl){
					for(list = 0; list < Fuel_Calc_Engine_Model_Available_Selection_Text_Holder.Length; list ++ ){
					Fuel_Calc_Engine_Model_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = reader.GetInt16(0)+" Choices Available";
					}
				}else{
					for(list = 0; list < Fuel_Calc_Engine_Model_Available_Selection_Text_Holder.Length; list ++ ){
						Fuel_Calc_Engine_Model_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Convert.ToInt16(reader.GetValue(0).ToString())+" Choices Available";
					}
				}
				print ("found "+Fuel_Calc_Engine_Model_Available_Selection_Text_Holder[0].GetComponent<TextMesh>().text+" engine models available");
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			
			//RPM
			if(Fuel_Calc_RPM_Selection==string.Empty){
				// RPM and speed have no images. Their holders show only the selection string, or
				// "None" when it is empty.
				for(list = 0; list < Fuel_Calc_RPM_Selection_Text_Holder.Length; list ++ ){
					Fuel_Calc_RPM_Selection_Text_Holder[list].GetComponent<TextMesh>().text = "None";
				}
			}else if(Fuel_Calc_RPM_Selection!=string.Empty){
				for(list = 0; list < Fuel_Calc_RPM_Selection_Text_Holder.Length; list ++ ){
				Fuel_Calc_RPM_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Fuel_Calc_RPM_Selection;
				}
			}
			
			//availability query
			openSQLiteConnection();
			// This counts the distinct RPM values left, for the RPM availability text.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_RPM)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read()){
				if(!GiveControl){
					for(list = 0; list < Fuel_Calc_RPM_Available_Selection_Text_Holder.Length; list ++ ){
					Fuel_Calc_RPM_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = reader.GetInt16(0)+" Choices Available";
					}
				}else{
					for(list = 0; list < Fuel_Calc_RPM_Available_Selection_Text_Holder.Length; list ++ ){
						Fuel_Calc_RPM_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Convert.ToInt16(reader.GetValue(0).ToString())+" Choices Available";
					}
				}
				print ("found "+Fuel_Calc_RPM_Available_Selection_Text_Holder[0].GetComponent<TextMesh>().text+" engine RPM available");
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			
			//Speed
			if(Fuel_Calc_Speed_Selection==string.Empty){
				// The speed text works the same way as the RPM text, with "None" when nothing is
				// selected.
				for(list = 0; list < Fuel_Calc_Speed_Selection_Text_Holder.Length; list ++ ){
					Fuel_Calc_Speed_Selection_Text_Holder[list].GetComponent<TextMesh>().text = "None";
				}
			}else if(Fuel_Calc_Speed_Selection!=string.Empty){
				for(list = 0; list < Fuel_Calc_Speed_Selection_Text_Holder.Length; list ++ ){
				Fuel_Calc_Speed_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Fuel_Calc_Speed_Selection;
				}
			}
			
			//availability query
			openSQLiteConnection();
			// This counts the distinct speeds left, for the speed availability text.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Speed)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read()){
				if(!GiveControl){
					for(list = 0; list < Fuel_Calc_Speed_Available_Selection_Text_Holder.Length; list ++ ){
					Fuel_Calc_Speed_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = reader.GetInt16(0)+" Choices Available";
					}
				}else{
					for(list = 0; list < Fuel_Calc_Speed_Available_Selection_Text_Holder.Length; list ++ ){
						Fuel_Calc_Speed_Available_Selection_Text_Holder[list].GetComponent<TextMesh>().text = Convert.ToInt16(reader.GetValue(0).ToString())+" Choices Available";
					}
				}
				print ("found "+Fuel_Calc_Speed_Available_Selection_Text_Holder[0].GetComponent<TextMesh>().text+" speeds available");
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
		
			
			// The next two counts are not shown directly. They decide whether a consumption figure
			// and a range figure can be shown further down.
			openSQLiteConnection();
			// This counts the distinct fuel consumption values left under the current filter.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Fuel_Consumption)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read()){
				if(!GiveControl){
					// The count is kept in Fuel_Calc_Consumption_List_Size for the result slots
					// below.
					Fuel_Calc_Consumption_List_Size = reader.GetInt16(0);
				}else{
					Fuel_Calc_Consumption_List_Size = Convert.ToInt16(reader.GetValue(0).ToString());
				}
				print ("Fuel_Calc_Consumption_List_Size = "+Fuel_Calc_Consumption_List_Size);
				
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			openSQLiteConnection();
			// This counts the distinct range values left. It is kept in Fuel_Calc_Range_List_Size
			// and decides the range result.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Range)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read()){
				if(!GiveControl){
					// The count is kept for the range result slot below, in the same way as the
					// consumption count.
					Fuel_Calc_Range_List_Size = reader.GetInt16(0);
				}else{
					Fuel_Calc_Range_List_Size = Convert.ToInt16(reader.GetValue(0).ToString());
				}
				print ("Fuel_Calc_Range_List_Size = "+Fuel_Calc_Range_List_Size);
				
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			
		// The results layout depends on orientation: portrait uses slots 6 and 7 of
		// Buttons_Backing, landscape uses slots 1 to 3 of the landscape arrays.
		if(!LandscapeMode){
			
			//Results
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			// Button_function points at the portrait backings, so the components in slots 6 and 7
			// are the ones configured below.
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				// This loop visits every slot from 1 but acts only at 6 and 7. The other slots
				// stay hidden from the clearing at the top.
				for(list = 1; list < Buttons_Backing.Length; list ++ ){
				// Slot 6 shows the fuel consumption result.
				if(list==6){
					Buttons_Backing[list].SetActive(true);
					Buttons_No_Icon_Text[list].SetActive(true);
					// The result slots are display-only: touch is disabled and no payload is set.
					Button_function[list].Enable_Touch_Same = false;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;
					// A figure appears only when exactly one distinct consumption value is left.
					// For example, rows left at 120 and 135 give a count of 2 and "n/a". Once a
					// speed leaves only 120, the count is 1 and the slot reads "Fuel Consumption:
					// 120 l/h". A count of 0, meaning no matching rows, also shows n/a.
					if(Fuel_Calc_Consumption_List_Size > 1 || Fuel_Calc_Consumption_List_Size <= 0){
						Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = "Fuel Consumption: n/a";
					}else if(Fuel_Calc_Consumption_List_Size==1){
						
							openSQLiteConnection();
							// This runs the same filter again with DISTINCT Fuel_Consumption. The
							// count of 1 means exactly one row comes back.
							selectQuery = string.Format("SELECT DISTINCT Fuel_Consumption" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
							if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
								applyFilter = string.Empty;
								filterUsed = false;
								if(DealerLoggedIn!=string.Empty){
									applyFilter += " AND ";
									applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_RPM_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Speed_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
									filterUsed = true;
								}
								if(filterUsed && !selectQuery.Equals(string.Empty)){
									selectQuery = selectQuery + applyFilter;
								}
							}
							print ("selectQuery "+selectQuery);
					dbCommand = (SqliteCommand)localDB.CreateCommand ();
					print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
				    dbCommand.CommandText = selectQuery;
					print ("dbCommand.CommandText = selectQuery = "+selectQuery);
					reader = (SqliteDataReader)dbCommand.ExecuteReader();
					print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
							// The single value is shown in l/h.
							while(reader.Read()){
								if(!GiveControl){
									Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = "Fuel Consumption: "+reader.GetString(0)+" l/h";
									print("Fuel Consumption = "+reader.GetString(0));
								}else{
									Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = "Fuel Consumption: "+reader.GetValue(0).ToString()+" l/h";
									print("Fuel Consumption = "+reader.GetValue(0).ToString());
								}
							}
							reader.Close();
							print ("reader.Close");
							reader = null;
							print ("reader = null");
							dbCommand.Dispose();
							print ("dbCommand.Dispose()");
							dbCommand = null;
							print ("dbCommand = null");
						
					}
				}else if(list==7){
					// Slot 7 shows the range result, using the same display-only settings as slot
					// 6.
					Buttons_Backing[list].SetActive(true);
					Buttons_No_Icon_Text[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = false;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;
					// As with consumption, only a single distinct range value is shown. Zero or
					// several values show n/a.
					if(Fuel_Calc_Range_List_Size > 1 || Fuel_Calc_Range_List_Size <= 0){
						Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = "Range: n/a";
					}else if(Fuel_Calc_Range_List_Size==1){
						
							openSQLiteConnection();
							// This repeats the consumption lookup with DISTINCT Range, and the
							// value is shown in miles.
							selectQuery = string.Format("SELECT DISTINCT Range" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
							if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
								applyFilter = string.Empty;
								filterUsed = false;
								if(DealerLoggedIn!=string.Empty){
									applyFilter += " AND ";
									applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_RPM_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Speed_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
									filterUsed = true;
								}
								if(filterUsed && !selectQuery.Equals(string.Empty)){
									selectQuery = selectQuery + applyFilter;
								}
							}
							print ("selectQuery "+selectQuery);
					dbCommand = (SqliteCommand)localDB.CreateCommand ();
					print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
				    dbCommand.CommandText = selectQuery;
					print ("dbCommand.CommandText = selectQuery = "+selectQuery);
					reader = (SqliteDataReader)dbCommand.ExecuteReader();
					print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
							while(reader.Read()){
								if(!GiveControl){
									// The range value is shown as text followed by " miles".
									Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = "Range: "+reader.GetString(0)+" miles";
									print("Range = "+reader.GetString(0));
								}else{
									Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = "Range: "+reader.GetValue(0).ToString()+" miles";
									print("Range = "+reader.GetValue(0).ToString());
								}
							}
							reader.Close();
							print ("reader.Close");
							reader = null;
							print ("reader = null");
							dbCommand.Dispose();
							print ("dbCommand.Dispose()");
							dbCommand = null;
							print ("dbCommand = null");
					}
				}
			}
		}else if(LandscapeMode){
			//Results
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing_LANDSCAPE.Length];
			// Button_function is sized to the landscape backings, but the loop below is bounded by
			// the portrait Buttons_Backing length. It acts only on indices 1 to 3, so both arrays
			// need at least four entries.
			for(list = 0; list < Buttons_Backing_LANDSCAPE.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing_LANDSCAPE[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				// The loop visits each index but acts only at 1 (clear results), 2 (consumption)
				// and 3 (range).
				for(list = 1; list < Buttons_Backing.Length; list ++ ){
				// Landscape slot 1 is the only active button on the summary. It sends
				// Clear_Fuel_Calc_Results with no payload.
				if(list==1){
					Buttons_Backing_LANDSCAPE[list].SetActive(true);
					Buttons_Square_Icon_LANDSCAPE[list].SetActive(true);
					Buttons_Square_Icon_Text_LANDSCAPE[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "Clear_Fuel_Calc_Results";
					
					Buttons_Square_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Clear Results";
						// Icon texture 8 is the clear-results icon, used only here.
						Buttons_Square_Icon_LANDSCAPE[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Buttons_Square_Icon_Textures[8]);
				}else if(list==2){
					// Landscape slot 2 holds the consumption result, using the same count-of-one
					// rule as portrait slot 6.
					Buttons_Backing_LANDSCAPE[list].SetActive(true);
					Buttons_No_Icon_Text_LANDSCAPE[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = false;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;
					// The single-value rule is the same as in portrait: exactly one distinct value
					// is shown, and anything else shows n/a.
					if(Fuel_Calc_Consumption_List_Size > 1 || Fuel_Calc_Consumption_List_Size <= 0){
						Buttons_No_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Fuel Consumption: n/a";
					}else if(Fuel_Calc_Consumption_List_Size==1){
						
							openSQLiteConnection();
							selectQuery = string.Format("SELECT DISTINCT Fuel_Consumption" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
							if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
								applyFilter = string.Empty;
								filterUsed = false;
								if(DealerLoggedIn!=string.Empty){
									applyFilter += " AND ";
									applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_RPM_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Speed_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
									filterUsed = true;
								}
								if(filterUsed && !selectQuery.Equals(string.Empty)){
									selectQuery = selectQuery + applyFilter;
								}
							}
							print ("selectQuery "+selectQuery);
					dbCommand = (SqliteCommand)localDB.CreateCommand ();
					print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
				    dbCommand.CommandText = selectQuery;
					print ("dbCommand.CommandText = selectQuery = "+selectQuery);
					reader = (SqliteDataReader)dbCommand.ExecuteReader();
					print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
							while(reader.Read()){
								if(!GiveControl){
									Buttons_No_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Fuel Consumption: "+reader.GetString(0)+" l/h";
									print("Fuel Consumption = "+reader.GetString(0));
								}else{
									Buttons_No_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Fuel Consumption: "+reader.GetValue(0).ToString()+" l/h";
									print("Fuel Consumption = "+reader.GetValue(0).ToString());
								}
							}
							reader.Close();
							print ("reader.Close");
							reader = null;
							print ("reader = null");
							dbCommand.Dispose();
							print ("dbCommand.Dispose()");
							dbCommand = null;
							print ("dbCommand = null");
						
					}
				}else if(list==3){
					// Landscape slot 3 holds the range result, mirroring portrait slot 7.
					Buttons_Backing_LANDSCAPE[list].SetActive(true);
					Buttons_No_Icon_Text_LANDSCAPE[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = false;
					Button_function[list].Send_Touch_Same_Integer = false;
					Button_function[list].Send_Touch_Same_String = false;
					// A range figure appears only for a count of exactly one, as above.
					if(Fuel_Calc_Range_List_Size > 1 || Fuel_Calc_Range_List_Size <= 0){
						Buttons_No_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Range: n/a";
					}else if(Fuel_Calc_Range_List_Size==1){
						
							openSQLiteConnection();
							selectQuery = string.Format("SELECT DISTINCT Range" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
							if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
								applyFilter = string.Empty;
								filterUsed = false;
								if(DealerLoggedIn!=string.Empty){
									applyFilter += " AND ";
									applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_RPM_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
									filterUsed = true;
								}
								if(Fuel_Calc_Speed_Selection!=string.Empty){
									if(!applyFilter.Equals(string.Empty)){
										applyFilter += " AND ";
									}
									applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
									filterUsed = true;
								}
								if(filterUsed && !selectQuery.Equals(string.Empty)){
									selectQuery = selectQuery + applyFilter;
								}
							}
							print ("selectQuery "+selectQuery);
					dbCommand = (SqliteCommand)localDB.CreateCommand ();
					print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
				    dbCommand.CommandText = selectQuery;
					print ("dbCommand.CommandText = selectQuery = "+selectQuery);
					reader = (SqliteDataReader)dbCommand.ExecuteReader();
					print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
							while(reader.Read()){
								if(!GiveControl){
									Buttons_No_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Range: "+reader.GetString(0)+" miles";
									print("Range = "+reader.GetString(0));
								}else{
									Buttons_No_Icon_Text_LANDSCAPE[list].GetComponent<TextMesh>().text = "Range: "+reader.GetValue(0).ToString()+" miles";
									print("Range = "+reader.GetValue(0).ToString());
								}
							}
							reader.Close();
							print ("reader.Close");
							reader = null;
							print ("reader = null");
							dbCommand.Dispose();
							print ("dbCommand.Dispose()");
							dbCommand = null;
							print ("dbCommand = null");
					}
				}
			}
		
		}
		
			// Fuel_Calc_Main_Footer is shown only in portrait. The landscape summary has no
			// footer.
			if(!LandscapeMode){
			//Footers
			for(list = 0; list < Fuel_Calc_Main_Footer.Length; list ++ ){
				Fuel_Calc_Main_Footer[list].SetActive(true);
			}
			}
			
			// The summary page ends with the standard background on placeholder 0 in both
			// orientations.
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
			
		}else if(menu_number==14){
			// Pages 14 to 18 are the picker pages. Each counts and lists the distinct values of
			// one column under the current filter, sorts them, and puts a clear button in slot 1
			// and the options from slot 2 on.
			print ("Fuel Calculator - select boat model");
			
			openSQLiteConnection();
			// The filter includes Fuel_Calc_Boat_Model_Selection itself. With a model already
			// chosen, this list holds only that model until the clear button resets it.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Model)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read())
			{
				if(!GiveControl){
				// The array is sized to the number of distinct models under the filter. If the
				// count is 0, no option buttons are drawn.
				Fuel_Calc_Boat_Model_List = new string[reader.GetInt16(0)];
				
					print ("found "+reader.GetInt16(0)+" boat models");
				}else{
					Fuel_Calc_Boat_Model_List = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
					print ("found "+Convert.ToInt16(reader.GetValue(0).ToString())+" boat models");
				}
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			// The list query repeats the count's filter, so the number of rows matches the array
			// size.
			selectQuery = string.Format("SELECT DISTINCT Boat_Model" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
				// ORDER BY id is appended only inside the filter block. Without any filter it is
				// left off, but Array.Sort below reorders the list in either case.
				selectQuery = selectQuery + " ORDER BY id ASC";
			}
			print ("selectQuery "+selectQuery);
			// counter starts at -1 and is incremented before each write, as on the catalogue
			// pages.
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				print ("reader counter = "+counter);
				
				if(!GiveControl){
					print ("Boat_Model_List = "+counter+" = "+reader.GetString(0));
					Fuel_Calc_Boat_Model_List[counter] = reader.GetString(0);
				}else{
					Fuel_Calc_Boat_Model_List[counter] = reader.GetValue(0).ToString();
					
				print ("Boat_Model_List = "+counter+" = "+reader.GetValue(0).ToString());
				}

			}
			// Array.Sort puts the list in string order, not table order. The buttons send the
			// strings themselves, so the order does not change what each button selects.
			Array.Sort(Fuel_Calc_Boat_Model_List);
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			

			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			
			// Pickers use the headers without a background in both orientations. There is no
			// landscape variant here.
			for(list = 0; list < Header_Without_Background.Length; list ++ ){
				Header_Without_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				// The top title names the dealer's group, as on the summary page.
				if(DealerLoggedIn=="Gardeno"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
				}else if(DealerLoggedIn=="Princess"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Calculator";
			}
			
			// Entry 0 of these headers is the back button and sends PreviousMenu.
			Touch_Up_Down_Send_Command btn_back= Header_Without_Background[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				// Slot 1 is the clear button. It sends ResetFuelCalcBoatSelection with no payload.
				Buttons_Backing[1].SetActive(true);
				Buttons_No_Icon_Text[1].SetActive(true);
				Button_function[1].Enable_Touch_Same = true;
				Button_function[1].Send_Touch_Same_Integer = false;
				Button_function[1].Send_Touch_Same_String = false;
				// The string message is also cleared, so no earlier option text stays on this
				// slot's component.
				Button_function[1].Touch_Same_StringMessage = string.Empty;
				Button_function[1].Touch_Same_FunctionName = "ResetFuelCalcBoatSelection";
				Buttons_No_Icon_Text[1].GetComponent<TextMesh>().text = "Clear Selection";
				
			count = -1;
			//setup main part of the screen
			for(list = 2; list < Fuel_Calc_Boat_Model_List.Length+2; list ++ ){
				// count indexes the sorted list and list is the slot, so slot = count + 2. With
				// four models, slots 2 to 5 are used and the button arrays need at least six
				// entries.
				count++;
				print ("active button #"+list);
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = false;
				Button_function[list].Send_Touch_Same_String = true;
				// The payload is the option text itself. SelectFuelCalcBoatModel receives the
				// model string, which the summary and every filter then compare against the table.
				Button_function[list].Touch_Same_StringMessage = Fuel_Calc_Boat_Model_List[count];
				// Each option sends SelectFuelCalcBoatModel with its string payload.
				Button_function[list].Touch_Same_FunctionName = "SelectFuelCalcBoatModel";
				
				Buttons_Rect_Icon_Text[list].GetComponent<TextMesh>().text = Fuel_Calc_Boat_Model_List[count];
				
				// Four known model names take icons 1 to 4 of Gardeno_Model_Pics. Any other name
				// keeps the icon texture left from an earlier page.
				if(Fuel_Calc_Boat_Model_List[count]=="Predator"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[1]);
				}else if(Fuel_Calc_Boat_Model_List[count]=="Sports Yacht"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[2]);
				}else if(Fuel_Calc_Boat_Model_List[count]=="Manhattan"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[3]);
				}else if(Fuel_Calc_Boat_Model_List[count]=="Yacht"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Model_Pics[4]);
				}
				
			}
			
			//Footer - Change Menu
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				// Button_function now points at the footer for the picker tabs.
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}

				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_No_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// On this page the boat tab always goes to 14, because the page is reached only
				// through the first dealer's path. The other tabs go to 16 (engine), 17 (RPM) and
				// 18 (speed).
				Button_function[0].Touch_Same_Integer = 14;
				Button_function[1].Touch_Same_Integer = 16;
				Button_function[2].Touch_Same_Integer = 17;
				Button_function[3].Touch_Same_Integer = 18;
			
				Footer_Button_No_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Select\nBoat";
				Footer_Button_No_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Select\nEngine";
				Footer_Button_No_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Select\nRPM";
				Footer_Button_No_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Select\nSpeed";
				// Tab 0, the boat tab, is highlighted.
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[1];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}else if(menu_number==15){
			
			// Page 15 lists boat ranges, using the same count, list and sort steps as page 14,
			// applied to Boat_Range.
			openSQLiteConnection();
			// Because the filter includes the selected model, the first dealer sees only the
			// ranges of the model chosen on page 14.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Range)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				if(!GiveControl){
				// The array is sized to the number of distinct ranges left.
				Fuel_Calc_Boat_Range_List = new string[reader.GetInt16(0)];
				
					print ("found "+reader.GetInt16(0)+" boat ranges");
				}else{
					Fuel_Calc_Boat_Range_List = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
					print ("found "+Convert.ToInt16(reader.GetValue(0).ToString())+" boat ranges");
				}
			}
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			
			// The same filter as the count, with ORDER BY id appended inside the filter block.
			selectQuery = string.Format("SELECT DISTINCT Boat_Range" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
				selectQuery = selectQuery + " ORDER BY id ASC";
			}
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				if(!GiveControl){
					print ("Boat_Range_List = "+counter+" = "+reader.GetString(0));
					Fuel_Calc_Boat_Range_List[counter] = reader.GetString(0);
				}else{
					print ("Boat_Range_List = "+counter+" = "+reader.GetValue(0).ToString());
					Fuel_Calc_Boat_Range_List[counter] = reader.GetValue(0).ToString();
				}
			}
			// String order again: "55", "65" and "80" keep that order, but "100" would sort before
			// "55".
			Array.Sort(Fuel_Calc_Boat_Range_List);
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			

			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			
			for(list = 0; list < Header_Without_Background.Length; list ++ ){
				Header_Without_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
				}else if(DealerLoggedIn=="Princess"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Calculator";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_Without_Background[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				// Slot 1 is again the clear button, with its label and payloads set as on page 14.
				Buttons_Backing[1].SetActive(true);
				Buttons_No_Icon_Text[1].SetActive(true);
				Button_function[1].Enable_Touch_Same = true;
				Button_function[1].Send_Touch_Same_Integer = false;
				Button_function[1].Send_Touch_Same_String = false;
				Button_function[1].Touch_Same_StringMessage = string.Empty;
				// For the first dealer this slot sends PreviousMenu and goes back to the model
				// step. For the second dealer it sends ResetFuelCalcBoatRange. The label reads
				// "Clear Selection" in both cases.
				if(DealerLoggedIn=="Gardeno"){
				Button_function[1].Touch_Same_FunctionName = "PreviousMenu";
				}else if(DealerLoggedIn=="Princess"){
				Button_function[1].Touch_Same_FunctionName = "ResetFuelCalcBoatRange";
				}
				Buttons_No_Icon_Text[1].GetComponent<TextMesh>().text = "Clear Selection";
				
			count = -1;
			//setup main part of the screen
			for(list = 2; list < Fuel_Calc_Boat_Range_List.Length+2; list ++ ){
				count++;
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = false;
				Button_function[list].Send_Touch_Same_String = true;
				// The payload is the range string, which sets Fuel_Calc_Boat_Range_Selection.
				Button_function[list].Touch_Same_StringMessage = Fuel_Calc_Boat_Range_List[count];
				Button_function[list].Touch_Same_FunctionName = "SelectFuelCalcBoatRange";
				
				Buttons_Rect_Icon_Text[list].GetComponent<TextMesh>().text = Fuel_Calc_Boat_Range_List[count];
				
				// The icons use the same model-and-range mapping as the summary's boat image.
				// Pairs outside the fixed cases keep the slot's old texture.
				if(DealerLoggedIn=="Gardeno"){
					if(Fuel_Calc_Boat_Model_Selection=="Predator"){
						if(Fuel_Calc_Boat_Range_List[count]=="68"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Predator_Pics[0]);
						}else if(Fuel_Calc_Boat_Range_List[count]=="80"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Predator_Pics[1]);
							
						}
					}else if(Fuel_Calc_Boat_Model_Selection=="Sports Yacht"){
						if(Fuel_Calc_Boat_Range_List[count]=="68"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Sports_Yacht_Pics[0]);
						}else if(Fuel_Calc_Boat_Range_List[count]=="80"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Sports_Yacht_Pics[1]);
							
						}
					}else if(Fuel_Calc_Boat_Model_Selection=="Manhattan"){
						if(Fuel_Calc_Boat_Range_List[count]=="55"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Manhattan_Pics[0]);
						}else if(Fuel_Calc_Boat_Range_List[count]=="65"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Manhattan_Pics[1]);
							
						}
					}else if(Fuel_Calc_Boat_Model_Selection=="Yacht"){
						if(Fuel_Calc_Boat_Range_List[count]=="75"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[0]);
						}else if(Fuel_Calc_Boat_Range_List[count]=="80"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[1]);
							
						}else if(Fuel_Calc_Boat_Range_List[count]=="88"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Gardeno_Yacht_Pics[2]);
							
						}
					}
				}else if(DealerLoggedIn=="Princess"){
					// The second dealer's three fixed range names map to range pictures 1 to 3,
					// with entry 0 left as the background.
					if(Fuel_Calc_Boat_Range_List[count]=="P52"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[1]);
						}else if(Fuel_Calc_Boat_Range_List[count]=="P56"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[2]);
							
						}else if(Fuel_Calc_Boat_Range_List[count]=="P68"){
							Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Princess_Range_Pics[3]);
							
						}	
				}
				
			}
			
			//Footer - Change Menu
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}

				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_No_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// The boat tab goes to 14 for the first dealer and 15 for the second, the same
				// split as the summary's range holders. A dealer matching neither keeps the tab's
				// previous page number.
				if(DealerLoggedIn=="Gardeno"){
				Button_function[0].Touch_Same_Integer = 14;
				}else if(DealerLoggedIn=="Princess"){
				Button_function[0].Touch_Same_Integer = 15;
				}
				// The engine, RPM and speed tabs are the same for both dealers.
				Button_function[1].Touch_Same_Integer = 16;
				Button_function[2].Touch_Same_Integer = 17;
				Button_function[3].Touch_Same_Integer = 18;
			
				Footer_Button_No_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Select\nBoat";
				Footer_Button_No_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Select\nEngine";
				Footer_Button_No_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Select\nRPM";
				Footer_Button_No_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Select\nSpeed";
				// The range page highlights tab 0, the same boat tab as the model page.
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[1];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}else if(menu_number==16){
			
			// Page 16 lists engine models under the current filter and puts them in string order.
			print ("Fuel Calculator - select engine");
			openSQLiteConnection();
			// This counts the distinct engine models under the filter, including any engine
			// already selected.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_Model)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read())
			{
				if(!GiveControl){
				// The array is sized to the number of engines left under the filter.
				Fuel_Calc_Engine_Model_List = new string[reader.GetInt16(0)];
				
					print ("found "+reader.GetInt16(0)+" engine models");
				}else{
					Fuel_Calc_Engine_Model_List = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
					print ("found "+Convert.ToInt16(reader.GetValue(0).ToString())+" engine models");
				}
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			// The same filter as the count, with ORDER BY id, so the row count matches.
			selectQuery = string.Format("SELECT DISTINCT Engine_Model" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
				selectQuery = selectQuery + " ORDER BY id ASC";
			}
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				print ("reader counter = "+counter);
				
				if(!GiveControl){
					print ("Fuel_Calc_Engine_Model_List = "+counter+" = "+reader.GetString(0));
					Fuel_Calc_Engine_Model_List[counter] = reader.GetString(0);
				}else{
					print ("Fuel_Calc_Engine_Model_List = "+counter+" = "+reader.GetValue(0).ToString());
					Fuel_Calc_Engine_Model_List[counter] = reader.GetValue(0).ToString();
				}
				

			}
			// Array.Sort orders the engine names as strings before the buttons are built.
			Array.Sort(Fuel_Calc_Engine_Model_List);
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			

			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			
			for(list = 0; list < Header_Without_Background.Length; list ++ ){
				Header_Without_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
					Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
				}else if(DealerLoggedIn=="Princess"){
					Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Calculator";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_Without_Background[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				// Slot 1 clears the engine selection through ResetFuelCalcEngineSelection.
				Buttons_Backing[1].SetActive(true);
				Buttons_No_Icon_Text[1].SetActive(true);
				Button_function[1].Enable_Touch_Same = true;
				Button_function[1].Send_Touch_Same_Integer = false;
				Button_function[1].Send_Touch_Same_String = false;
				Button_function[1].Touch_Same_StringMessage = string.Empty;
				// The clear button sends no integer and no string.
				Button_function[1].Touch_Same_FunctionName = "ResetFuelCalcEngineSelection";
				Buttons_No_Icon_Text[1].GetComponent<TextMesh>().text = "Clear Selection";
				
			count = -1;
			//setup main part of the screen
			for(list = 2; list < Fuel_Calc_Engine_Model_List.Length+2; list ++ ){
				// Options start at slot 2, with count indexing the sorted engine list.
				count++;
				print ("active button #"+list);
				Buttons_Backing[list].SetActive(true);
				Buttons_Rect_Icon[list].SetActive(true);
				Buttons_Rect_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = false;
				Button_function[list].Send_Touch_Same_String = true;
				// The engine name string is the payload for SelectFuelCalcEngineModel.
				Button_function[list].Touch_Same_StringMessage = Fuel_Calc_Engine_Model_List[count];
				Button_function[list].Touch_Same_FunctionName = "SelectFuelCalcEngineModel";
				
				Buttons_Rect_Icon_Text[list].GetComponent<TextMesh>().text = Fuel_Calc_Engine_Model_List[count];
				// The seven fixed engine strings map in order to Engine_Pics 0 to 6, the same
				// mapping as the summary. Any other name keeps the slot's old icon.
				if(Fuel_Calc_Engine_Model_List[count]=="R6-800"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[0]);
				}else if(Fuel_Calc_Engine_Model_List[count]=="V8-1000"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[1]);
				}else if(Fuel_Calc_Engine_Model_List[count]=="V8-1200"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[2]);
				}else if(Fuel_Calc_Engine_Model_List[count]=="V12-1400"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[3]);
				}else if(Fuel_Calc_Engine_Model_List[count]=="V12-1550"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[4]);
				}else if(Fuel_Calc_Engine_Model_List[count]=="V12-1650"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[5]);
				}else if(Fuel_Calc_Engine_Model_List[count]=="V12-1800"){
					Buttons_Rect_Icon[list].GetComponent<Renderer>().material.SetTexture ("_MainTex",Engine_Pics[6]);
				}
				
			}
			
			//Footer - Change Menu
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}

				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_No_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// The boat tab depends on the dealer, as on page 15.
				if(DealerLoggedIn=="Gardeno"){
				Button_function[0].Touch_Same_Integer = 14;
				}else if(DealerLoggedIn=="Princess"){
				Button_function[0].Touch_Same_Integer = 15;
				}
				Button_function[1].Touch_Same_Integer = 16;
				Button_function[2].Touch_Same_Integer = 17;
				Button_function[3].Touch_Same_Integer = 18;
			
				Footer_Button_No_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Select\nBoat";
				Footer_Button_No_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Select\nEngine";
				Footer_Button_No_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Select\nRPM";
				Footer_Button_No_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Select\nSpeed";
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				// Tab 1, the engine tab, is highlighted.
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[1];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}else if(menu_number==17){
			
			
			// Page 17 lists RPM values as text-only buttons.
			print ("Fuel Calculator - select rpm");
			openSQLiteConnection();
			// This counts the distinct Engine_RPM values under the filter.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Engine_RPM)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read())
			{
				if(!GiveControl){
				// The array is sized to the number of RPM values left.
				Fuel_Calc_RPM_List = new string[reader.GetInt16(0)];
				
					print ("found "+reader.GetInt16(0)+" engine RPM");
				}else{
					Fuel_Calc_RPM_List = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
					print ("found "+Convert.ToInt16(reader.GetValue(0).ToString())+" engine RPM");
				}
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			selectQuery = string.Format("SELECT DISTINCT Engine_RPM" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
				selectQuery = selectQuery + " ORDER BY id ASC";
			}
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				print ("reader counter = "+counter);
				
				if(!GiveControl){
					print ("Fuel_Calc_RPM_List = "+counter+" = "+reader.GetString(0));
					Fuel_Calc_RPM_List[counter] = reader.GetString(0);
				}else{
					print ("Fuel_Calc_RPM_List = "+counter+" = "+reader.GetValue(0).ToString());
					Fuel_Calc_RPM_List[counter] = reader.GetValue(0).ToString();
				}
				

			}
			// RPM values are sorted as strings. For example, "900", "1800" and "2000" come out as
			// "1800", "2000", "900".
			Array.Sort(Fuel_Calc_RPM_List);
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			

			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			
			for(list = 0; list < Header_Without_Background.Length; list ++ ){
				Header_Without_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
				}else if(DealerLoggedIn=="Princess"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Calculator";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_Without_Background[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				Buttons_Backing[1].SetActive(true);
				Buttons_No_Icon_Text[1].SetActive(true);
				Button_function[1].Enable_Touch_Same = true;
				Button_function[1].Send_Touch_Same_Integer = false;
				Button_function[1].Send_Touch_Same_String = false;
				Button_function[1].Touch_Same_StringMessage = string.Empty;
				// Slot 1 clears the RPM selection through ResetFuelCalcRPMSelection.
				Button_function[1].Touch_Same_FunctionName = "ResetFuelCalcRPMSelection";
				Buttons_No_Icon_Text[1].GetComponent<TextMesh>().text = "Clear Selection";
				
			count = -1;
			//setup main part of the screen
			for(list = 2; list < Fuel_Calc_RPM_List.Length+2; list ++ ){
				// Options start at slot 2 and use Buttons_No_Icon_Text, with no icons.
				count++;
				print ("active button #"+list);
				Buttons_Backing[list].SetActive(true);
				// Only the text object is enabled for each option, not an icon.
				Buttons_No_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = false;
				Button_function[list].Send_Touch_Same_String = true;
				// The RPM string is the payload for SelectFuelCalcRPM.
				Button_function[list].Touch_Same_StringMessage = Fuel_Calc_RPM_List[count];
				Button_function[list].Touch_Same_FunctionName = "SelectFuelCalcRPM";
				Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = Fuel_Calc_RPM_List[count];
				
			}
			
			//Footer - Change Menu
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}

				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_No_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				// The boat tab depends on the dealer, as on pages 15 and 16.
				if(DealerLoggedIn=="Gardeno"){
				Button_function[0].Touch_Same_Integer = 14;
				}else if(DealerLoggedIn=="Princess"){
				Button_function[0].Touch_Same_Integer = 15;
				}
				Button_function[1].Touch_Same_Integer = 16;
				Button_function[2].Touch_Same_Integer = 17;
				Button_function[3].Touch_Same_Integer = 18;
			
				Footer_Button_No_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Select\nBoat";
				Footer_Button_No_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Select\nEngine";
				Footer_Button_No_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Select\nRPM";
				Footer_Button_No_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Select\nSpeed";
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				// Tab 2, the RPM tab, is highlighted.
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[1];
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[0];
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}else if(menu_number==18){
			
			
			// Page 18 lists speeds in the same way as page 17.
			print ("Fuel Calculator - select speed");
			openSQLiteConnection();
			// This counts the distinct Boat_Speed values under the filter. Rows with speed '0' are
			// already excluded by the base clause.
			selectQuery = string.Format("SELECT COUNT(DISTINCT Boat_Speed)" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
			}
			print ("selectQuery "+selectQuery);
	dbCommand = (SqliteCommand)localDB.CreateCommand ();
	print ("dbCommand = (SqliteCommand)localDB.CreateCommand()");
    dbCommand.CommandText = selectQuery;
	print ("dbCommand.CommandText = selectQuery = "+selectQuery);
	reader = (SqliteDataReader)dbCommand.ExecuteReader();
	print ("SqliteDataReader reader = (SqliteDataReader)dbCommand.ExecuteReader()");
			while(reader.Read())
			{
				if(!GiveControl){
				// The array is sized to the number of speeds left.
				Fuel_Calc_Speed_List = new string[reader.GetInt16(0)];
				
					print ("found "+reader.GetInt16(0)+" speeds");
				}else{
					Fuel_Calc_Speed_List = new string[Convert.ToInt16(reader.GetValue(0).ToString())];
					print ("found "+Convert.ToInt16(reader.GetValue(0).ToString())+" speeds");
				}
			}
			reader.Close();
			print ("reader.Close");
			reader = null;
			print ("reader = null");
			dbCommand.Dispose();
			print ("dbCommand.Dispose()");
			dbCommand = null;
			print ("dbCommand = null");
			
			selectQuery = string.Format("SELECT DISTINCT Boat_Speed" + " FROM "+DB_Table_Name[4]+" WHERE Boat_Speed != '0' AND Fuel_Consumption != '0' AND Range != '0'");
			if(DealerLoggedIn!=string.Empty || Fuel_Calc_Boat_Model_Selection!=string.Empty || Fuel_Calc_Boat_Range_Selection!=string.Empty || Fuel_Calc_Engine_Model_Selection!=string.Empty || Fuel_Calc_RPM_Selection!=string.Empty || Fuel_Calc_Speed_Selection!=string.Empty){
				applyFilter = string.Empty;
				filterUsed = false;
				if(DealerLoggedIn!=string.Empty){
					applyFilter += " AND ";
					applyFilter = applyFilter+"Dealer = '"+SqlQuote(DealerLoggedIn)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Model = '"+SqlQuote(Fuel_Calc_Boat_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Boat_Range_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Range = '"+SqlQuote(Fuel_Calc_Boat_Range_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Engine_Model_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_Model = '"+SqlQuote(Fuel_Calc_Engine_Model_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_RPM_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Engine_RPM = '"+SqlQuote(Fuel_Calc_RPM_Selection)+"'";
					filterUsed = true;
				}
				if(Fuel_Calc_Speed_Selection!=string.Empty){
					if(!applyFilter.Equals(string.Empty)){
						applyFilter += " AND ";
					}
					applyFilter = applyFilter+"Boat_Speed = '"+SqlQuote(Fuel_Calc_Speed_Selection)+"'";
					filterUsed = true;
				}
				if(filterUsed && !selectQuery.Equals(string.Empty)){
					selectQuery = selectQuery + applyFilter;
				}
				// ORDER BY id is added inside the filter block, as on the other pickers.
				selectQuery = selectQuery + " ORDER BY id ASC";
			}
			print ("selectQuery "+selectQuery);
			counter = -1;
			dbCommand = (SqliteCommand)localDB.CreateCommand ();
		    dbCommand.CommandText = selectQuery;
			reader = (SqliteDataReader)dbCommand.ExecuteReader();
			while(reader.Read())
			{
				counter++;
				print ("counter = "+counter);
				print ("reader counter = "+counter);
				
				if(!GiveControl){
					print ("Fuel_Calc_Speed_List = "+counter+" = "+reader.GetString(0));
					Fuel_Calc_Speed_List[counter] = reader.GetString(0);
				}else{
					print ("Fuel_Calc_Speed_List = "+counter+" = "+reader.GetValue(0).ToString());
					Fuel_Calc_Speed_List[counter] = reader.GetValue(0).ToString();
				}
				

			}
			// Speeds are sorted as strings, so "10" comes before "8".
			Array.Sort(Fuel_Calc_Speed_List);
			reader.Close();
			reader = null;
			dbCommand.Dispose();
			dbCommand = null;
			

			for(list = 0; list < Top_Bar.Length; list ++ ){
				Top_Bar[list].SetActive(true);
			}
			
			for(list = 0; list < Header_Without_Background.Length; list ++ ){
				Header_Without_Background[list].SetActive(true);
			}
			for(list = 0; list < Header_Top_Title.Length; list ++ ){
				if(DealerLoggedIn=="Gardeno"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Gardeno International";
				}else if(DealerLoggedIn=="Princess"){
				Header_Top_Title[list].GetComponent<TextMesh>().text = "Harbourline Marine Group";
				}
			}
			for(list = 0; list < Header_Main_Title.Length; list ++ ){
				Header_Main_Title[list].GetComponent<TextMesh>().text = "Fuel Calculator";
			}
			
			Touch_Up_Down_Send_Command btn_back= Header_Without_Background[0].GetComponent<Touch_Up_Down_Send_Command>();
				btn_back.Enable_Touch_Same = true;
				btn_back.Send_Touch_Same_Boolean=false;
				btn_back.Touch_Same_FunctionName = "PreviousMenu";
				btn_back.GetComponent<TextMesh>().text = "< Back";
				
				
			Button_function = new Touch_Up_Down_Send_Command[Buttons_Backing.Length];
			for(list = 0; list < Buttons_Backing.Length; list ++ ){
			 	Button_function[list] = Buttons_Backing[list].GetComponent<Touch_Up_Down_Send_Command>();
			}
			
				Buttons_Backing[1].SetActive(true);
				Buttons_No_Icon_Text[1].SetActive(true);
				Button_function[1].Enable_Touch_Same = true;
				Button_function[1].Send_Touch_Same_Integer = false;
				Button_function[1].Send_Touch_Same_String = false;
				Button_function[1].Touch_Same_StringMessage = string.Empty;
				// Slot 1 clears the speed selection through ResetFuelCalcSpeedSelection.
				Button_function[1].Touch_Same_FunctionName = "ResetFuelCalcSpeedSelection";
				Buttons_No_Icon_Text[1].GetComponent<TextMesh>().text = "Clear Selection";
				
			count = -1;
			//setup main part of the screen
			for(list = 2; list < Fuel_Calc_Speed_List.Length+2; list ++ ){
				// Options start at slot 2 and are text only, as on the RPM page.
				count++;
				print ("active button #"+list);
				Buttons_Backing[list].SetActive(true);
				Buttons_No_Icon_Text[list].SetActive(true);
				Button_function[list].Enable_Touch_Same = true;
				Button_function[list].Send_Touch_Same_Integer = false;
				Button_function[list].Send_Touch_Same_String = true;
				// The speed string is the payload for SelectFuelCalcSpeed.
				Button_function[list].Touch_Same_StringMessage = Fuel_Calc_Speed_List[count];
				Button_function[list].Touch_Same_FunctionName = "SelectFuelCalcSpeed";
				Buttons_No_Icon_Text[list].GetComponent<TextMesh>().text = Fuel_Calc_Speed_List[count];
				
			}
			
			//Footer - Change Menu
				Button_function = new Touch_Up_Down_Send_Command[Footer_Buttons.Length];
				for(list = 0; list < Footer_Buttons.Length; list ++ ){
				 	Button_function[list] = Footer_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
				}

				for(list = 0; list < Footer_Buttons.Length; list ++ ){
					Footer_Buttons[list].SetActive(true);
					Footer_Button_No_Icon_Text_Holder[list].SetActive(true);
					Button_function[list].Enable_Touch_Same = true;
					Button_function[list].Send_Touch_Same_Integer = true;
					Button_function[list].Send_Touch_Same_String = false;
					Button_function[list].Touch_Same_FunctionName = "ChangeMenu";
				}
				if(DealerLoggedIn=="Gardeno"){
				Button_function[0].Touch_Same_Integer = 14;
				}else if(DealerLoggedIn=="Princess"){
				Button_function[0].Touch_Same_Integer = 15;
				}
				Button_function[1].Touch_Same_Integer = 16;
				Button_function[2].Touch_Same_Integer = 17;
				Button_function[3].Touch_Same_Integer = 18;
			
				Footer_Button_No_Icon_Text_Holder[0].GetComponent<TextMesh>().text = "Select\nBoat";
				Footer_Button_No_Icon_Text_Holder[1].GetComponent<TextMesh>().text = "Select\nEngine";
				Footer_Button_No_Icon_Text_Holder[2].GetComponent<TextMesh>().text = "Select\nRPM";
				Footer_Button_No_Icon_Text_Holder[3].GetComponent<TextMesh>().text = "Select\nSpeed";
				Footer_Buttons[0].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[1].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				Footer_Buttons[2].GetComponent<Renderer>().material = Footer_Button_Colour[0];
				// Tab 3, the speed tab, is highlighted.
				Footer_Buttons[3].GetComponent<Renderer>().material = Footer_Button_Colour[1];
			Background_placeholder[0].SetActive(true);
			Background_placeholder[0].GetComponent<Renderer>().material.SetTexture ("_MainTex",Background_Texture[1]);
		}
		
		
		// The side menu is rebuilt after every page branch, including the splash page and AR mode.
		// A logged-in dealer gets all the side buttons.
		if(DealerLoggedIn != string.Empty){

			//Setup Side buttons - for logged in dealers
			Side_Menu_Function = new Touch_Up_Down_Send_Command[Side_Menu_Buttons.Length];
			// Side_Menu_Function is a field rebuilt from GetComponent every time, in the same way
			// as Button_function.
			for(list = 0; list < Side_Menu_Buttons.Length; list ++ ){
			 	Side_Menu_Function[list] = Side_Menu_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
			}

			// Every side button is enabled, and indices 0 to 4 are set below, so Side_Menu_Buttons
			// needs at least five entries.
			for(list = 0; list < Side_Menu_Buttons.Length; list ++ ){
				Side_Menu_Buttons[list].SetActive(true);
				Side_Menu_Buttons_Text[list].SetActive(true);
				Side_Menu_Function[list].Enable_Touch_Same = true;
				Side_Menu_Function[list].Send_Touch_Same_Integer = true;
				Side_Menu_Function[list].Touch_Same_FunctionName = "ChangeMenu";
			}
				// The side-menu page numbers match the dealer main menu: 1, 7, 8, then the
				// catalogue, then 13.
				Side_Menu_Function[0].Touch_Same_Integer = 1;
				Side_Menu_Function[1].Touch_Same_Integer = 7;
				Side_Menu_Function[2].Touch_Same_Integer = 8;
				// The catalogue entry goes to 10 for the first dealer and 11 for the second. A
				// dealer matching neither keeps the old payload.
				if(DealerLoggedIn=="Gardeno"){
				Side_Menu_Function[3].Touch_Same_Integer = 10;
				}else if(DealerLoggedIn=="Princess"){
				Side_Menu_Function[3].Touch_Same_Integer = 11;
				}
				// Side entry 4 goes to page 13, the fuel calculator summary.
				Side_Menu_Function[4].Touch_Same_Integer = 13;
			
				// The labels are fixed text. They are set on every call because guest and dealer
				// use different text on entry 3.
				Side_Menu_Buttons_Text[0].GetComponent<TextMesh>().text = "MAN Engine Range";
				Side_Menu_Buttons_Text[1].GetComponent<TextMesh>().text = "Support Network";
				Side_Menu_Buttons_Text[2].GetComponent<TextMesh>().text = "Augmented Reality\nEngine";
				Side_Menu_Buttons_Text[3].GetComponent<TextMesh>().text = "Dealer Catalogue";
				Side_Menu_Buttons_Text[4].GetComponent<TextMesh>().text = "Fuel Calculator";
		}else if(DealerLoggedIn == string.Empty){
		
		
			//Setup Side buttons - for guests
			Side_Menu_Function = new Touch_Up_Down_Send_Command[Side_Menu_Buttons.Length];
			// For guests the components are fetched the same way, but only four entries are
			// enabled.
			for(list = 0; list < Side_Menu_Buttons.Length; list ++ ){
			 	Side_Menu_Function[list] = Side_Menu_Buttons[list].GetComponent<Touch_Up_Down_Send_Command>();
			}

			// Only side buttons 0 to 3 are shown for guests. Entry 4 stays hidden from the
			// clearing at the top, so the fuel calculator has no guest side button.
			for(list = 0; list < 4; list ++ ){
				Side_Menu_Buttons[list].SetActive(true);
				Side_Menu_Buttons_Text[list].SetActive(true);
				Side_Menu_Function[list].Enable_Touch_Same = true;
				Side_Menu_Function[list].Send_Touch_Same_Integer = true;
				Side_Menu_Function[list].Touch_Same_FunctionName = "ChangeMenu";
			}
				// The guest side-menu page numbers match the guest main menu: 1, 7, 8, 9.
				Side_Menu_Function[0].Touch_Same_Integer = 1;
				Side_Menu_Function[1].Touch_Same_Integer = 7;
				Side_Menu_Function[2].Touch_Same_Integer = 8;
				// Guest entry 3 leads to the login page, replacing the dealer catalogue.
				Side_Menu_Function[3].Touch_Same_Integer = 9;
			
				Side_Menu_Buttons_Text[0].GetComponent<TextMesh>().text = "MAN Engine Range";
				Side_Menu_Buttons_Text[1].GetComponent<TextMesh>().text = "Support Network";
				Side_Menu_Buttons_Text[2].GetComponent<TextMesh>().text = "Augmented Reality\nEngine";
				Side_Menu_Buttons_Text[3].GetComponent<TextMesh>().text = "Dealer Login";
		}
	}
	
	//doubles single quotes so a value can sit inside a quoted SQL literal
	static string SqlQuote(string value){
		// A null value is returned unchanged, and each single quote becomes two, so it's comes
		// back as it''s. The caller still has to wrap the result in quotes, as every query in
		// UpdateMenu does. The method is static and uses no fields.
		return value == null ? value : value.Replace("'", "''");
	}
}
