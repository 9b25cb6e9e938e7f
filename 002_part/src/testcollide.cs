/*
 * Relays trigger enter and exit events to mainCont by calling the method named FunctionName with
 * "entered " or "exited " plus objectname; nothing is sent while objectname is empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class testcollide : MonoBehaviour
{
	public GameObject mainCont;
	public String FunctionName;
	public String objectname;

	public void OnTriggerEnter ()
	{
		print("OnTriggerEnter");
		if (objectname != String.Empty)
		mainCont.SendMessage(FunctionName, "entered "+objectname); // called when app enters room/object
	}

	public void OnTriggerExit ()
	{
		print("OnTriggerExit");
		if (objectname != String.Empty)
		mainCont.SendMessage(FunctionName, "exited "+objectname); // called when app exits room/object
	}
}
