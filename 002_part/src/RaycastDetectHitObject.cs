using System;
using UnityEngine;

[Serializable]
public class RaycastDetectHitObject : MonoBehaviour
{
    public Camera MainCamera;
    public Camera secondCamera;

    public int ObjectID;

    /// <summary>
    /// Touch events go only to colliders tagged "Clicker", through SendMessage, so receivers need
    /// not exist.
    /// </summary>
    public virtual void Update()
    {
        RaycastHit hit = new RaycastHit();
        // This mouse ray is replaced before any raycast is made, since only touches are handled.
        Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                ray = MainCamera.ScreenPointToRay(Input.GetTouch(0).position);

                if (Physics.Raycast(ray, out hit, 1000000))
                {
                    if (hit.collider.gameObject.tag == "Clicker")
                    {
                        hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);
                        // Stored to check on release that the touch ended on the object it began
                        // on.
                        ObjectID = hit.collider.gameObject.GetInstanceID();

                    }
                    else if (hit.collider.gameObject.tag == "RenderTexture")
                    {
                        // A screen showing secondCamera's render is hit; its UV is a viewport
                        // point for secondCamera. The collider must be a MeshCollider for
                        // textureCoord to be filled.
                        ray = secondCamera.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0));
                        if (Physics.Raycast(ray, out hit, 1000000))
                            if (hit.collider.gameObject.tag == "Clicker")
                            {
                                hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);
                                ObjectID = hit.collider.gameObject.GetInstanceID();
                                print("ObjectID = " + hit.collider.gameObject.GetInstanceID());
                            }
                    }
                }
            }

        // Release can fire TouchSameObject only when the begin on the same object set ObjectID;
        // ObjectID is reset to 0 on every release that hits a "Clicker".
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                ray = MainCamera.ScreenPointToRay(Input.GetTouch(0).position);

                if (Physics.Raycast(ray, out hit, 1000000))
                {
                    if (hit.collider.gameObject.tag == "Clicker")
                    {
                        hit.collider.gameObject.SendMessage("TouchEnd", SendMessageOptions.DontRequireReceiver);
                        if (hit.collider.gameObject.GetInstanceID() == ObjectID)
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
                        // Same mapping into secondCamera's view as on touch begin.
                        ray = secondCamera.ViewportPointToRay(new Vector3(hit.textureCoord.x, hit.textureCoord.y, 0));
                        if (Physics.Raycast(ray, out hit, 1000000))
                            if (hit.collider.gameObject.tag == "Clicker")
                            {
                                // On this render-texture path the release sends "TouchBegan", not
                                // "TouchEnd".
                                hit.collider.gameObject.SendMessage("TouchBegan", SendMessageOptions.DontRequireReceiver);
                                if (hit.collider.gameObject.GetInstanceID() == ObjectID)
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
