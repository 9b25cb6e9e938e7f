using UnityEngine;
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using Mono.Data.SqliteClient;
using System.Security.Cryptography;

public partial class Main_Controller: MonoBehaviour{
    
	
	//Salt Value size in Bytes
	private const int SaltValueSize = 32;
	
	//Current menu to display
	public int menu_number;
	
	//Pages in Splash Screen
	public GameObject[] SplashScreenPageObjects;
	
	//Length of Time Splash Screen Displayed for
	public float SplashScreen_Time;
	public float SplashScreen_Time_Counter;
	
	//Flag for Timer
	public bool SplashScreen_Timer_Counting;
	
	//Flag for whether to enable Splash Screen
	public bool Enable_SplashScreen;
	
	//Flag for Orientation Mode
	public bool LandscapeMode;
	

	
	//Portions of the GUI
	public GameObject[] Top_Bar;
	public GameObject[] Background_Pic_Holder;					//Placeholder GameObject for display of Background Picture Planes
	public GameObject[] Interactive_Backgrounds;				//Combination of that placeholder and its textures
	public Texture[] Background_Pic_Textures;						//Picture textures to apply to each background Game Object
	public GameObject[] Header_With_Background;
	public GameObject[] Header_Without_Background;
	public GameObject[] Header_Without_Background_LANDSCAPE;
	public GameObject[] Header_Top_Title;
	public GameObject[] Header_Main_Title;
	public GameObject[] Lower_Main_Title;
	public GameObject[] Buttons_Backing;
	public GameObject[] Buttons_Backing_LANDSCAPE;
	public GameObject[] Buttons_Square_Icon;
	public GameObject[] Buttons_Square_Icon_LANDSCAPE;
	public GameObject[] Buttons_Square_Icon_Text;
	public GameObject[] Buttons_Square_Icon_Text_LANDSCAPE;
	public Texture[] Buttons_Square_Icon_Textures;
	public GameObject[] Buttons_Rect_Icon;
	public GameObject[] Buttons_Rect_Icon_LANDSCAPE;
	public GameObject[] Buttons_Rect_Icon_Text;
	public GameObject[] Buttons_Rect_Icon_Text_LANDSCAPE;
	public GameObject[] Buttons_No_Icon_Text;
	public GameObject[] Buttons_No_Icon_Text_LANDSCAPE;
	public GameObject[] Buttons_Red_Arrow;
	public GameObject[] Buttons_Red_Arrow_LANDSCAPE;
	private Touch_Up_Down_Send_Command[] Button_function;
	private Touch_Up_Down_Send_Command[] Side_Menu_Function;
	public GameObject[] TextFields;
	public GameObject[] TextFields_LANDSCAPE;
	
	
	//AR Menu Display Buttons
	public GameObject[] AR_Menu_Buttons;
	public string AR_Instructions;

	//ARMenu is a Game Object holding all AR related GUI Buttons
	public GameObject[] ARMenu;
	public bool EnableAR;
	public GameObject[] AR_Objects;
	
	//Spin Engine or not
	public bool SpinEngine;
	public float SpinningSpeed;
	
	//Spin Icons
	public GameObject Spin_Icon_Holder;
	public Texture[] Spin_Icon_Texture;
	
	//Dimensions
	public GameObject[] AR_Dimensions;
	public bool ShowDimensions;
	
	//Dimensions Icons
	public GameObject Dimensions_Icon_Holder;
	public Texture[] Dimensions_Icon_Texture;
	
	//Dealer login menu
	public GameObject Dealer_Login_Menu;
	public Editable3DText DealerLoginUserName;
	public bool DealerLoginUserNameEditing = false;
	public Editable3DText DealerLoginPassword;
	public bool DealerLoginPasswordEditing = false;
	public string  DealerLoggedIn;
	
	//Show Login warning or not
	public GameObject Incorrect_Login_Warning;
	public bool Show_Incorrect_Login_Warning = false;
	public float Incorrect_Login_Warning_Timer;
	
	//Footer Buttons
	public GameObject[] Footer_Buttons;
	public Material[] Footer_Button_Colour;
	public GameObject[] Footer_Button_Icon_Holder;
	public GameObject[] Footer_Button_With_Icon_Text_Holder;
	public GameObject[] Footer_Button_No_Icon_Text_Holder;
	
	//Toggle Camera To Perform Side Menu View
	public Toggle_Lerp_Transform GUI_Cam;
	public bool Enable_Side_Menu = false;
	
	//Side Menu
	public GameObject Side_Menu_Tint;
	public GameObject[] Side_Menu_Buttons;
	public GameObject[] Side_Menu_Buttons_Text;
	
	
	//Background display in place of video
	public GameObject[] Background_placeholder;
	public Texture[] Background_Texture;
	
	//Database import and search strings
	public string DB_Name;
	public string[] DB_Table_Name;
	private bool filterUsed = false;	
	private SqliteCommand dbCommand;
	private SqliteDataReader reader;
	//tracking variable for when a query is required to be special due to fewer results being found or not
	private bool GiveControl = false;
	
	
	//Gardeno Model Selection;
	public string[] Gardeno_Model_Names;
	public Texture[] Gardeno_Model_Pics;
	public int Gardeno_Selected_Model;
	public Texture[] Gardeno_Predator_Pics;
	public Texture[] Gardeno_Sports_Yacht_Pics;
	public Texture[] Gardeno_Manhattan_Pics;
	public Texture[] Gardeno_Yacht_Pics;
	public string[] Gardeno_Range_Names;
	public int Gardeno_Selected_Model_Range;
	//Princess Model Selection
	public Texture[] Princess_Range_Pics;
	public string[] Princess_Range_Names;
	public int Princess_Selected_Range;
	
	
	//Engine Model Selection
	public string[] Available_Engines;
	public string[] Engine_Range_Model_Names;
	public int Selected_Engine_Model;
	public string[] Engine_Numbers;
	public int Selected_Engine_Number;
	public Texture[] Engine_Pics;
	
	//Boat Dimensions
	public Texture[] Dimensions_Images;
	public string[] Dimensions;
	public string Dimensions_Text;
	
	//Fuel Calculator Section
	//
	//Performance Data Message to send
	public string [] Performance_Data;
	public string Performance_Data_Text;
	
	//Consumption Data Message to send
	public string[] Consumption_Data;	
	public string Consumption_Data_Text;
	
	//Graph Access Controller
	public GraphAccessDB GraphManager;
	
	//Earth GameObjects to disable/enable on demand
	public GameObject[] InteractiveEarth;
	
	//Support Network Text
	public string Support_Network_Text;
	
	//Earth Database Access Controller
	public EarthAccessDB EarthDBManager;
	public Orbit_Camera_Controller EarthOrbitControl;
	
	//DBID for current location selected on Earth
	public string LastIDNR;
	
	//Dealership Details
	public string[] Dealership_Details;
	public int Dealership_Details_Max_Sentence_Width;
	
	//Fuel Calculator Section
	
	//Fuel Calculator Main Menu
	public GameObject[] Fuel_Calc_Menu;
	public GameObject[] Fuel_Calc_Menu_Landscape;
	
	//Boat Model Input Selector
	public string[] Fuel_Calc_Boat_Model_List;
	public string Fuel_Calc_Boat_Model_Selection;
	
	//Max Boat Range Selector Input
	public string[] Fuel_Calc_Boat_Range_List;
	public string Fuel_Calc_Boat_Range_Selection;
	public GameObject[] Fuel_Calc_Boat_Range_Selection_Image_Holder;
	public GameObject[] Fuel_Calc_Boat_Range_Selection_Text_Holder;
	public GameObject[] Fuel_Calc_Boat_Range_Available_Selection_Text_Holder;

	//Engine Selector Input
	public string[] Fuel_Calc_Engine_Model_List;
	public string Fuel_Calc_Engine_Model_Selection;
	public GameObject[] Fuel_Calc_Engine_Model_Selection_Image_Holder;
	public GameObject[] Fuel_Calc_Engine_Model_Selection_Text_Holder;
	public GameObject[] Fuel_Calc_Engine_Model_Available_Selection_Text_Holder;
	
	//Engine RPM Input Selector
	public string[] Fuel_Calc_RPM_List;
	public string Fuel_Calc_RPM_Selection;
	public GameObject[] Fuel_Calc_RPM_Selection_Text_Holder;
	public GameObject[] Fuel_Calc_RPM_Available_Selection_Text_Holder;
	
	//Boat Speed Input Selector
	public string[] Fuel_Calc_Speed_List;
	public string Fuel_Calc_Speed_Selection;
	public GameObject[] Fuel_Calc_Speed_Selection_Text_Holder;
	public GameObject[] Fuel_Calc_Speed_Available_Selection_Text_Holder;
	
	//Max Sizes of finalised consumption lists per hull, engine, rpm combination
	public int Fuel_Calc_Consumption_List_Size;
	
	//Max Sizes of finalised range lists per hull, engine, rpm combination
	public int Fuel_Calc_Range_List_Size;
	
	//No Selection... Placeholder Image...
	public Texture NoSelectionImage;
	
	//Fuel Calculator Main Control Footer to display graph or details
	public GameObject[] Fuel_Calc_Main_Footer;
	
	//Scrolling for menus
	public GameObject[] ScrollingObjects;
	/// <summary>
	/// While true, drag scrolling and the side-menu swipe are ignored. It is cleared when a touch
	/// or click ends.
	/// </summary>
	public bool TouchedBackgroundScreen = new bool();
	public Drag_Cursor_Detector Drag_Detector;
	/// <summary>
	/// Index 0 is used on desktop and editor platforms, index 1 on Android and iOS.
	/// </summary>
	public float[] DragSpeedMultiplier;
	public Vector3 LastScrollingObjectPosition;
	/// <summary>
	/// Indexed by menu_number, so it needs one entry per menu from 0 to 18.
	/// </summary>
	public float[] MaxScrollDownDistance;
	
	//Camera
	public Camera GUICam;
	
	//Word Wrapping Vars
	public string source_text;
	public string[] split_text;
	public int Line_Word_Count;
	public int[] Max_Column_Width;
	public int Last_Max_Column_Width;
	public int Predicted_Counted_Column_Width;
	public string Final_String;
	
	//Misc
	private Touch touch;
	private bool touching;
	private int list;
	private int button;
	private int count;
	private int counter;
	private int Active_Buttons;
	private int wordcount;
	
	//Messenger
	public On_Screen_Message_Display Messenger;

	//Database stuff
	
	//Online
	public string Online_DB_Connection = "server = db.example; uid = DB_USER_PLACEHOLDER; pwd = DB_PASSWORD_PLACEHOLDER; database = app_database;";
	private MySqlConnection onlineConn;
	
	//Local
	public SqliteConnection localDB = new SqliteConnection();
	
	//Local DB Files
    string applyFilter = string.Empty;
    string selectQuery = string.Empty;
	
	
	/// <summary>
    /// Generate a salt value to protect against rainbow table attacks
    /// </summary>
    /// <returns>The generated value</returns>
    private string GenerateSaltValue()
    {
        byte[] saltValue = new byte[SaltValueSize];
        
        //Using a cryptograhically securty PSRNG
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        rng.GetBytes(saltValue);
        ASCIIEncoding encoding = new ASCIIEncoding();
        
        string output = encoding.GetString(saltValue);
        
        return output;
    }
	
    /// <summary> 
    /// Hash the incoming data and the salt value and use them to output a hash value
    /// </summary>
    /// <param name="clearData">The data to be hashed</param>
    /// <param name="saltValue">An optional salt value to protect against rainbow table attacks</param>
    /// <param name="hash">HashAlgorithm implementation to be used</param>
    /// <returns>The hashed value</returns>
    private string HashPassword(string clearData, string saltValue, System.Security.Cryptography.HashAlgorithm hash)
    {
        //ASCII to byte encoder
        //Converts clear password to a byte format before hash comparison
        ASCIIEncoding encoding = new ASCIIEncoding();

        // Returns null when clearData or hash is null.
        if (clearData != null && hash != null && encoding != null)
        {
            // With no salt given, a fresh random one is made. The result then differs on every
            // call, so comparing it with a stored value only works when the stored salt is passed
            // back in.
            if (saltValue == null)
            {
                //Generate random salt value
                saltValue = GenerateSaltValue();
            }
            //Create a block to store the hash and salt password
            byte[] hashedPasswordSalt = new byte[SaltValueSize + encoding.GetByteCount(clearData)];

            //Convert clear data and salt value to byte arrays
            byte[] clearValue = encoding.GetBytes(clearData);
            byte[] saltVal = encoding.GetBytes(saltValue);

            //Copy clear data to hashed password and salt starting at first index 0
            clearValue.CopyTo(hashedPasswordSalt, 0);
            //Copy salt values to hashedPasswordSalt after the end of clearValue
            saltVal.CopyTo(hashedPasswordSalt, clearValue.Length);

            //Hash the clear data and store result in hashvalue
            byte[] hashvalue = hash.ComputeHash(hashedPasswordSalt);
            //Concatenate result to the generated salt and convert to string type
            string output = saltValue + encoding.GetString(hashvalue);

            return GetHexString(output);
        }
        //Failed to hash value
        return null;
    }
	
	/// <summary>
    /// Convert the input string to a Hex format
    /// </summary>
    /// <param name="password">The string to be converted</param>
    /// <returns>A string result</returns>
    private string GetHexString(string password)
    {
        ASCIIEncoding encoding = new ASCIIEncoding();
		//Convert password to a byte[]
        byte[] passwordByte = encoding.GetBytes(password);
		//Create a string to store each two character portion of the password, starting with empty
        string returnValue = string.Empty;

        //For each byte convert half of the byte to a hex character 
        //Results in the conversion of 8bit to two 4bit hex character conversions
        foreach (byte b in passwordByte)
        {
    
            // Each byte becomes two uppercase hex characters, high nibble first. Example: 60 gives
            // 60 / 16 = 3, shown as '3', and 60 % 16 = 12, shown as 'C', so "3C". The output is
            // twice as long as the byte count.
            if ((b / 16) > 9)
            {
                returnValue += (char)(((b / 16) - 10) + (byte)'A');
            }
            else
            {
                returnValue += (char)((b / 16) + (byte)'0');
            }

            if ((b % 16) > 9)
            {
                returnValue += (char)(((b % 16) - 10) + (byte)'A');
            }
            else
            {
                returnValue += (char)((b % 16) + (byte)'0');
            }

        }

        return returnValue;
    }

    /// <summary>
    /// Converts a hex string to a Normal String
    /// </summary>
    /// <param name="hexString">The hex string to be converted</param>
    /// <returns>A readable string output</returns>
    private string GetStringFromHexString(string hexString)
    {
        string returnValue = string.Empty;

        ASCIIEncoding encoding = new ASCIIEncoding();
        //Convert hexString to a byte[]
        byte[] outBytes = encoding.GetBytes(hexString);

        //Two hex characters are to be condensed to an 8bit byte 4bit hex character conversions
        for (int i = 0; i < outBytes.Length; i += 2)
        {
            byte total = 0;

            if (outBytes[i] <= '9' )
            {
                total += (byte)((outBytes[i] - '0') * 16);
            }
            else
            {
                total += (byte)((((outBytes[i] - 'A')+10)) * 16);
            }
            if (outBytes[i + 1] <= '9')
            {
                total += (byte)(outBytes[i + 1] - '0');
            }
            
            else
            {
                total+= (byte)((outBytes[i + 1] - 'A')+10);

            }
            //Convert value to a character for string concatenation
            returnValue += (char)total;

        }
        return returnValue;
    }




	public void Start(){
		
		//Check if becoming enabled through menu selection...
		if(Enable_SplashScreen){
			// Menu -1 is the splash screen. Update moves to menu 0 once the counter runs out.
			menu_number = -1;
			SplashScreen_Timer_Counting = true;
			SplashScreen_Time_Counter = SplashScreen_Time;
		}
		
		//Check if SplashScreen is disabled...
		else if(!Enable_SplashScreen){
			// With the splash screen off the flag stays false, so Update never forces menu 0
			// later.
			menu_number = 0;
			SplashScreen_Timer_Counting = false;
		}
		
		//Reset Side Menu if active...
		Reset_Side_Menu();
		
		//Reset Model Selections
		Gardeno_Selected_Model = -1;
		Gardeno_Selected_Model_Range = -1;
		Princess_Selected_Range = -1;
		Support_Network_Text = string.Empty;
		LastIDNR = string.Empty;
		
		//Reset Fuel Calculator Selection Inputs
		Fuel_Calc_Boat_Model_Selection = string.Empty;
		Fuel_Calc_Boat_Range_Selection = string.Empty;
		Fuel_Calc_Engine_Model_Selection = string.Empty;
		Fuel_Calc_RPM_Selection = string.Empty;
		Fuel_Calc_Speed_Selection = string.Empty;
		
		//Reset Touch Tracking Flag
		TouchedBackgroundScreen = false;
		
		//Disable Earth Rendering
		Setup3DEarth(false);

		//Disable unwanted layers
		GUICam.cullingMask = 1 << LayerMask.NameToLayer("GUI");//includes core gui, text etc...
		
		//Get the Dealership Data for Pulling support network information from geograpical hierarchy
		EarthDBManager.GetAllPlots();
		
		//Set Warning for Incorrect Login to Hiden on Start-up
		Show_Incorrect_Login_Warning = false;
		// The warning starts hidden. Update hides it again once Incorrect_Login_Warning_Timer
		// reaches zero, so whoever shows it must set that timer first.
		Incorrect_Login_Warning.SetActive(false);
		
		//Update Menu
		UpdateMenu();
			
	
	}
	
	/// <summary>
	/// Unity also calls a method named Reset in the editor when the component is added or reset, so
	/// this runs there as well as from any caller.
	/// </summary>
	public void Reset(){
		
		//Reset Side Menu if active...
		Reset_Side_Menu();
		
		//Update Menu
		UpdateMenu();
			
	}

	public void Update(){

		
		//SplashScreenTimer
		if(SplashScreen_Time_Counter > 0){

			SplashScreen_Time_Counter -= Time.deltaTime;
			}
		else if((SplashScreen_Time_Counter <= 0)&&(SplashScreen_Timer_Counting)){
			
			//Switch the Time Counting Flag off
			SplashScreen_Timer_Counting = false;
			
			//Update the Menu
			menu_number = 0;
			UpdateMenu();

		}
		
		//Incorrect_Login_Warning_Timer
		if(Show_Incorrect_Login_Warning){
			
			if(Incorrect_Login_Warning_Timer > 0){
			
				//Decrement the timer
				Incorrect_Login_Warning_Timer -= Time.deltaTime;

			}
			
			else if(Incorrect_Login_Warning_Timer <= 0){
				
				// Runs on the first frame the timer is at or below zero, then clears the flag so
				// the timer stops being checked.
				Incorrect_Login_Warning.SetActive(false);
				Show_Incorrect_Login_Warning = false;


			}
		}
		
		if(!TouchedBackgroundScreen){
			
			
			
			if(Drag_Detector.DraggedVertically){
				
				
				if(!Enable_Side_Menu){
					
					
					//Screen Is not in Landscape Mode
					if(!LandscapeMode){
					
					
						//SCROLLING MENUS HERE...
						//These have larger buttons that need scrolling.
						if((menu_number == 3)||(menu_number == 4)||(menu_number == 5)||(menu_number == 6)||(menu_number == 7)){
							
							// ScrollingObjects[14] is the reference for every bound check in this
							// block, so the array needs at least 15 entries. Its y is tested
							// against MaxScrollDownDistance[menu_number], which therefore needs an
							// entry for every menu number up to 18.
							if(ScrollingObjects[14].transform.localPosition.y >= 0){
								
								if(ScrollingObjects[14].transform.localPosition.y <= MaxScrollDownDistance[menu_number]){
									
									//There are 2 scrolling objects in this menu... Select which is to be scrolled.
									for(list = 1; list < ScrollingObjects.Length; list ++){
										if((Application.platform == RuntimePlatform.OSXEditor)||(Application.platform == RuntimePlatform.OSXPlayer)||(Application.platform == RuntimePlatform.OSXWebPlayer)||(Application.platform == RuntimePlatform.WindowsEditor)||(Application.platform == RuntimePlatform.WindowsPlayer)||(Application.platform == RuntimePlatform.WindowsWebPlayer)){
											// Only the y of the result follows the drag. Example:
											// last y 2, drag delta y 1.5, multiplier 2 gives 2 +
											// 1.5 * 2 = 5. DragSpeedMultiplier[0] is used on
											// desktop and editor platforms, [1] on Android and
											// iOS. Any other platform does not scroll.
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[0];
										}
										else if((Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[1];
										}
									} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
									
								
								}
								
							}
							
							//If the menu is scrolled above the top its limit set to the limit...
							if(ScrollingObjects[14].transform.localPosition.y < 0){
								
								// Dragging above the top puts every scrolled object back to the
								// origin, which resets x and z to zero as well as y.
								for(list = 1; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,0,0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
							
							//If the menu is scrolled below the bottom its limit set to the lowest level limit...
							if(ScrollingObjects[14].transform.localPosition.y > MaxScrollDownDistance[menu_number]){
								
								// Dragging past the bottom pins every scrolled object at (0,
								// MaxScrollDownDistance[menu_number], 0).
								for(list = 1; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,MaxScrollDownDistance[menu_number],0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
						}
					
					
						//These have more buttons that will fit on screen
						else if((menu_number == 0)||(menu_number == 1)||(menu_number == 2)||(menu_number == 8)||(menu_number == 9)||(menu_number == 10)||(menu_number == 11)||(menu_number == 12)||(menu_number == 13)||(menu_number == 14)||(menu_number == 15)||(menu_number == 16)||(menu_number == 17)||(menu_number == 18)){

							if(ScrollingObjects[14].transform.localPosition.y >= 0){
								
								if(ScrollingObjects[14].transform.localPosition.y <= MaxScrollDownDistance[menu_number]){
									
									//There are 2 scrolling objects in this menu... Select which is to be scrolled.
									for(list = 0; list < ScrollingObjects.Length; list ++){
										if((Application.platform == RuntimePlatform.OSXEditor)||(Application.platform == RuntimePlatform.OSXPlayer)||(Application.platform == RuntimePlatform.OSXWebPlayer)||(Application.platform == RuntimePlatform.WindowsEditor)||(Application.platform == RuntimePlatform.WindowsPlayer)||(Application.platform == RuntimePlatform.WindowsWebPlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[0];
										}
										else if((Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[1];
										}
									} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
								
								}
								
							}
							
							//If the menu is scrolled above the top its limit set to the limit...
							if(ScrollingObjects[14].transform.localPosition.y < 0){
								
								for(list = 0; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,0,0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
							
							//If the menu is scrolled below the bottom its limit set to the lowest level limit...
							if(ScrollingObjects[14].transform.localPosition.y > MaxScrollDownDistance[menu_number]){
								
								for(list = 0; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,MaxScrollDownDistance[menu_number],0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
						}
				
					}//Screen Is not in Landscape Mode
				
					//Screen Is in Landscape Mode
					else if(LandscapeMode){
					
					
						//SCROLLING MENUS HERE...
						//These have larger buttons that need scrolling.
						if((menu_number == 3)||(menu_number == 4)||(menu_number == 5)||(menu_number == 6)||(menu_number == 7)){
							
							if(ScrollingObjects[14].transform.localPosition.y >= 0){
								
								if(ScrollingObjects[14].transform.localPosition.y <= MaxScrollDownDistance[menu_number]){
									
									//There are 2 scrolling objects in this menu... Select which is to be scrolled.
									for(list = 1; list < ScrollingObjects.Length; list ++){
										if((Application.platform == RuntimePlatform.OSXEditor)||(Application.platform == RuntimePlatform.OSXPlayer)||(Application.platform == RuntimePlatform.OSXWebPlayer)||(Application.platform == RuntimePlatform.WindowsEditor)||(Application.platform == RuntimePlatform.WindowsPlayer)||(Application.platform == RuntimePlatform.WindowsWebPlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[0];
										}
										else if((Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[1];
										}
									} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
									
								
								}
								
							}
							
							//If the menu is scrolled above the top its limit set to the limit...
							if(ScrollingObjects[14].transform.localPosition.y < 0){
								
								for(list = 1; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,0,0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
							
							//If the menu is scrolled below the bottom its limit set to the lowest level limit...
							if(ScrollingObjects[14].transform.localPosition.y > MaxScrollDownDistance[menu_number]){
								
								for(list = 1; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,MaxScrollDownDistance[menu_number],0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
						}
					
					
						//These have more buttons that will fit on screen
						else if((menu_number == 0)||(menu_number == 1)||(menu_number == 2)||(menu_number == 8)||(menu_number == 9)||(menu_number == 10)||(menu_number == 11)||(menu_number == 12)||(menu_number == 13)||(menu_number == 14)||(menu_number == 15)||(menu_number == 16)||(menu_number == 17)||(menu_number == 18)){


							if(ScrollingObjects[14].transform.localPosition.y >= 0){
								
								if(ScrollingObjects[14].transform.localPosition.y <= MaxScrollDownDistance[menu_number]){

									//There are 2 scrolling objects in this menu... Select which is to be scrolled.
									for(list = 0; list < ScrollingObjects.Length; list ++){
										if((Application.platform == RuntimePlatform.OSXEditor)||(Application.platform == RuntimePlatform.OSXPlayer)||(Application.platform == RuntimePlatform.OSXWebPlayer)||(Application.platform == RuntimePlatform.WindowsEditor)||(Application.platform == RuntimePlatform.WindowsPlayer)||(Application.platform == RuntimePlatform.WindowsWebPlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition + new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[0];
										}
										else if((Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer)){
											ScrollingObjects[list].transform.localPosition = LastScrollingObjectPosition +new Vector3(0, Drag_Detector.Delta_Mouse_Position.y, 0)* DragSpeedMultiplier[1];
										}
									} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
								
								}
								
							}

							//If the menu is scrolled above the top its limit set to the limit...
							if(ScrollingObjects[14].transform.localPosition.y < 0){
								
								for(list = 0; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,0,0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
							
							//If the menu is scrolled below the bottom its limit set to the lowest level limit...
							if(ScrollingObjects[14].transform.localPosition.y > MaxScrollDownDistance[menu_number]){
								
								for(list = 0; list < ScrollingObjects.Length; list ++){
									ScrollingObjects[list].transform.localPosition = new Vector3 (0,MaxScrollDownDistance[menu_number],0);
								} //There are 2 scrolling objects in this menu... Select which is to be scrolled.
							}
						}
				
					}//Screen Is in Landscape Mode
				}
			}
				else if(!Drag_Detector.DraggedVertically){

					if(Drag_Detector.DraggedSideways){
						
						if(Enable_Side_Menu){
						
							// Only a sideways drag whose x delta is larger than the dead zone's x
							// closes the side menu. A drag of that size in the negative direction
							// never does.
							if(Drag_Detector.Delta_Mouse_Position.x > Drag_Detector.DeadZone.x){
								Reset_Side_Menu();
							}
						}
					}
				
				
				}
			}
		
			//Detect Targets Caught or users Exiting/Pausing Earth Menu
			
			//BUGFIX - RESET EARTH INTERACTION...
			//THIS IS IS ONLY TO GET THE EMULATOR TO STOP INTERACTING...	
			if((Application.platform == RuntimePlatform.OSXEditor)||(Application.platform == RuntimePlatform.OSXPlayer)||(Application.platform == RuntimePlatform.OSXWebPlayer)||(Application.platform == RuntimePlatform.WindowsEditor)||(Application.platform == RuntimePlatform.WindowsPlayer)||(Application.platform == RuntimePlatform.WindowsWebPlayer)){
		
				if(Input.GetButtonUp("Fire1")){
				
					//Only checks in Interactive Earth Menu
					if(menu_number == 7){
					
						print ("disable 3D earth orbit cam");
						// Releasing the button on the Earth menu freezes the orbit camera, clears
						// the background-touch flag so menu scrolling can resume, and redraws the
						// menu.
						EarthOrbitControl.Freeze = true;

						//If a touch was made...
						if(TouchedBackgroundScreen){
							TouchedBackgroundScreen = false;
						}
					
					
						UpdateMenu();
					}
				}
					
					
			}else if((Application.platform == RuntimePlatform.Android)||(Application.platform == RuntimePlatform.IPhonePlayer)){
		
				if(Input.touchCount > 0){
					touching = true;
				}
			
				// The touching latch makes this fire once, on the frame all fingers have lifted
				// after at least one touch. Unlike the desktop branch it does not check
				// menu_number, so the orbit camera is frozen after a touch on any menu.
				if((touching)&&(Input.touchCount <= 0)){
			
					print ("disable 3D earth orbit cam");
					EarthOrbitControl.Freeze = true;
				
			
					//If a touch was made...
					if(TouchedBackgroundScreen){
						TouchedBackgroundScreen = false;
					}
				
						touching = false;
				
				}
			}
	
		
		
		//AR Object Spinning
		if((menu_number == 8)&&(EnableAR)&&(SpinEngine)){
			for(list = 0; list <AR_Objects.Length; list ++){
				// SpinningSpeed is degrees per second around the object's own up axis. Example: 45
				// at a 0.02 s frame turns it 0.9 degrees.
				AR_Objects[list].transform.Rotate(Vector3.up * SpinningSpeed * Time.deltaTime);
			}
		}
		
		//Landscape Rotation... 90 Degrees C/W
		if((Input.deviceOrientation == DeviceOrientation.LandscapeLeft)||(Input.deviceOrientation == DeviceOrientation.LandscapeRight)){	
			// The LandscapeMode check means ViewLandscape runs once per change of orientation, not
			// every frame.
			if(!LandscapeMode){
				Messenger.AddMessage("landscape detected");
				ViewLandscape();
			}

		}
		
		//Portrait Rotation
		if((Input.deviceOrientation == DeviceOrientation.Portrait)||(Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown)){
			// The LandscapeMode check means ViewPortrait runs once per change of orientation, not
			// every frame.
			if(LandscapeMode){
				Messenger.AddMessage("portrait detected");
				ViewPortrait();
			}		
		}
			
	}
	
	public void LogLastMouseTouchPosition(){
			// Stores the anchor for the drag. Every scroll position is computed as this anchor
			// plus the scaled drag delta, so it has to be logged when the drag starts.
			LastScrollingObjectPosition = ScrollingObjects[14].transform.localPosition;
			Debug.Log("LastScrollingObjectPosition = " + LastScrollingObjectPosition);
	}
	
	public void ResetLastMouseTouchPosition(){
		// Zeroing the anchor makes the next drag measure from the top of the list.
		LastScrollingObjectPosition = new Vector3(0,0,0);
	}


}
