using UnityEngine;

/// <summary>
/// Mouse drag: clicking a collider grabs its object and keeps its offset from the hit point.
/// </summary>
public class RogueTouch : MonoBehaviour
{
    GameObject gObj;
    Vector3 grabOffset;

    Ray GenerateMouseRay()
    {
        // Casts from the near clip plane to the far one through the cursor.
        Vector3 mousePosFar = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.farClipPlane);

        Vector3 mousePosNear = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane);

        Vector3 mousePosF = Camera.main.ScreenToWorldPoint(mousePosFar);

        Vector3 mousePosN = Camera.main.ScreenToWorldPoint(mousePosNear);

        return new Ray(mousePosN, mousePosF - mousePosN);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButton(0))
        {
            Ray mouseRay = GenerateMouseRay();
            RaycastHit hit;
            // A hit picks up a new object. Dragging happens only on frames where the ray misses.
            if (Physics.Raycast(mouseRay.origin, mouseRay.direction, out hit))
            {

                gObj = hit.transform.gameObject;

                grabOffset = hit.transform.position - hit.point;



            }
            else if (Input.GetMouseButton(0) && gObj)
            {

                Debug.Log(" it works ");

                Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // The axes are remapped on purpose: mouse y goes to x, mouse z goes to y, and the
                // object's old x goes to z.
                gObj.transform.position = new Vector3(mouseWorldPos.y + grabOffset.y, mouseWorldPos.z + grabOffset.z, gObj.transform.position.x);

            }

        }

        else if (Input.GetMouseButtonUp(0) && gObj)
        {

            // On release the object is let go, so a later click that misses moves nothing.
            gObj = null;

        }

    }
}
