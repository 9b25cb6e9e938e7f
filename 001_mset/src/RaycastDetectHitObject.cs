/*
 * Turns mouse clicks and touches into messages on tagged scene objects by raycasting from the main
 * camera. Objects tagged "Clicker" get TouchBegan on press and TouchEnd on release, plus
 * TouchSameObject when the release lands on the object that took the press. Objects tagged
 * "RenderTexture" get the same begin and end messages, then the hit's texture coordinate is turned
 * into a second ray from secondCamera, so Clickers seen through a render texture work the same
 * way. ObjectID carries the pressed object's instance ID from press to release.
 */
using UnityEngine;

public class RaycastDetectHitObject : MonoBehaviour 
{
	/// <summary>
	/// secondCamera is used only for rays through a RenderTexture surface, taking the hit's texture
	/// UV as a viewport point.
	/// </summary>
	public Camera MainCamera,secondCamera;
	public int ObjectID;
	public On_Screen_Message_Display Messenger;

	// Update is called once per frame
	void Update () 
	{

		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);

		if(Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer 
			|| Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXEditor 
			|| Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.OSXPlayer) 
		{
			if (Input.GetButtonDown ("Fire1")) 
			{	
				ObjectID = 0;
				ray = MainCamera.ScreenPointToRay (Input.mousePosition);
				// Each raycast reaches 1,000,000 units and reports the nearest collider, so a
				// nearer untagged collider hides any Clicker behind it.
				if (Physics.Raycast (ray, out hit, 1000000)) 
				{
					if(hit.collider.gameObject.tag == "Clicker")
                    {
                        // DontRequireReceiver lets a tagged object lack a TouchBegan handler
                        // without an error.
                        hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);

                        // Stored on press so the release can tell whether it ended over the same
                        // object; it is reset to 0 on every press and every release over a Clicker.
                        ObjectID = hit.collider.gameObject.GetInstanceID();
						print("ObjectID = " + hit.collider.gameObject.GetInstanceID());
					}
                    else if (hit.collider.gameObject.tag == "RenderTexture")
					{
						print("raycast hits a RenderTexture");
                        hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);

                        // Unity fills textureCoord only for MeshCollider hits and returns zero
                        // otherwise, which would aim the second ray at the viewport's bottom-left
                        // corner.
                        ray = secondCamera.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0f));
						print("hit.textureCoord = " + hit.textureCoord);
						
						// This raycast overwrites hit, so from here on hit describes the object
						// seen through the texture.
						if (Physics.Raycast (ray, out hit, 1000000)) 
						{
							if (hit.collider.gameObject.tag == "Clicker") 
							{
                                hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);

                                ObjectID = hit.collider.gameObject.GetInstanceID();
								print("ObjectID = " + hit.collider.gameObject.GetInstanceID());
							}
						}
					}
				}
			}	
			
			// Press and release are matched only by instance ID. A press that hits no Clicker
			// leaves ObjectID at 0, so no release counts as on the same object.
			if (Input.GetButtonUp ("Fire1")) 
			{
				ray = MainCamera.ScreenPointToRay(Input.mousePosition);
				// TouchEnd goes to whichever Clicker is under the pointer at release, whether or
				// not the press began on it.
				if (Physics.Raycast (ray, out hit, 1000000)) 
				{
                    if (hit.collider.gameObject.tag == "Clicker") 
					{
						hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);

                        // Example: a press on Clicker A stores A's ID; a release over A sends
                        // TouchEnd and then TouchSameObject to A, while a release over B sends
                        // only TouchEnd to B. If the release hits no Clicker, ObjectID keeps A's
                        // ID until the next press resets it.
                        if (hit.collider.gameObject.GetInstanceID () == ObjectID) 
						{
							hit.collider.gameObject.SendMessage("TouchSameObject", SendMessageOptions.DontRequireReceiver);
                            print("same object as before");
							ObjectID = 0;
						}
						else
						{
							print("not same object");
							ObjectID = 0;
						}
					}
					else if(hit.collider.gameObject.tag == "RenderTexture")
					{
						print("raycast hits a RenderTexture");
						hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);
						ray = secondCamera.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0f));
						if (Physics.Raycast (ray, out hit, 1000000)) 
						{
							if (hit.collider.gameObject.tag == "Clicker") 
							{
                                hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);

                                // IDs from direct and through-texture hits are compared alike, so
                                // a direct press on A and a release on A seen through the texture
                                // count as the same object.
                                if (hit.collider.gameObject.GetInstanceID () == ObjectID) 
								{
									hit.collider.gameObject.SendMessage("TouchSameObject", SendMessageOptions.DontRequireReceiver);
                                    print("same object as before");
									ObjectID = 0;
								}
								else
								{
									print("not same object");
									ObjectID = 0;
								}
							}
						}
					}
				}
			}	
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.Android)
		{
			// Only the first touch is tracked, so further fingers neither start nor end a click.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) 
			{
				ObjectID = 0;
				ray = MainCamera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast (ray, out hit, 1000000)) 
				{
					if(hit.collider.gameObject.tag == "Clicker")
                    {
                        hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);

                        ObjectID = hit.collider.gameObject.GetInstanceID();
					}
                    else if (hit.collider.gameObject.tag == "RenderTexture")
					{
                        hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);

                        ray = secondCamera.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0f));
						if (Physics.Raycast (ray, out hit, 1000000)) 
						{
							if (hit.collider.gameObject.tag == "Clicker") 
							{
                                hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);

                                ObjectID = hit.collider.gameObject.GetInstanceID();
								print("ObjectID = " + hit.collider.gameObject.GetInstanceID());
							}
						}
					}
				}
			}
			
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) 
			{
				// The release ray uses the first touch's position on the frame it ended.
				ray = MainCamera.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast (ray, out hit, 1000000)) 
				{
                    if (hit.collider.gameObject.tag == "Clicker") 
					{
                        hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);

                        if (hit.collider.gameObject.GetInstanceID () == ObjectID) 
						{
							hit.collider.gameObject.SendMessage("TouchSameObject", SendMessageOptions.DontRequireReceiver);
                            print("same object as before");
							ObjectID = 0;
						}
						else
						{
							print("not same object");
							ObjectID = 0;
						}
					}
                    else if (hit.collider.gameObject.tag == "RenderTexture")
                    {
						hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);
						ray = secondCamera.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0f));
						if (Physics.Raycast (ray, out hit, 1000000)) 
						{
							if (hit.collider.gameObject.tag == "Clicker") 
							{
								hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);

                                if (hit.collider.gameObject.GetInstanceID () == ObjectID) 
								{
                                    hit.collider.gameObject.SendMessage("TouchSameObject", SendMessageOptions.DontRequireReceiver);
                                    print("same object as before");
									ObjectID = 0;
								}
								else
								{
									print("not same object");
									ObjectID = 0;
								}
							}
						}
					}
				}
			}
		}

	}
}
