/*
 * Handles map editor input while the mouse is over the map area. A left click places a copy of the
 * selected platform prefab at the cursor, rotated by angle, and a right click deletes the platform
 * or ground under the cursor. block selects the prefab (0 normal, 1 bounce, 2 speed, any other
 * value places nothing), and each press of R turns angle by 90 degrees, shown by rotating
 * rotationImage. mouseChecker sets mouseInMap from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class builder : MonoBehaviour {
    public bool mouseInMap;

    /// <summary>
    /// angle grows by 90 per R press and never wraps: after five presses it is 450, which Rotate
    /// treats the same as 90.
    /// </summary>
    public int angle, block;

    public BoxCollider2D mapCol;

    public GameObject rotationImage;
    private GameObject tempGam;

    void Update () {
        // Runs once a frame, as GetMouseButtonDown and GetKeyDown only count for the frame they
        // happened in.
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (mouseInMap == true) {
            if (Input.GetMouseButtonDown(0)) {
                if (block == 0) {
                    Instantiate(Resources.Load("Prefabs/Blocks/platform_Normal"));
                    // The new clone is found by its default "(Clone)" name and then renamed, so
                    // the next placement finds only its own new copy. The renamed name is what
                    // deletion here matches on and what saving writes out.
                    tempGam = GameObject.Find("platform_Normal(Clone)");

                    tempGam.transform.position = mousePos;
                    tempGam.transform.Rotate(0,0,angle);
                    tempGam.name = "platform_Normal";
                }

                else if (block == 1) {
                    Instantiate(Resources.Load("Prefabs/Blocks/platform_Bounce"));
                    tempGam = GameObject.Find("platform_Bounce(Clone)");

                    tempGam.transform.position = mousePos;
                    tempGam.transform.Rotate(0,0,angle);
                    tempGam.name = "platform_Bounce";
                }

                else if (block == 2) {
                    Instantiate(Resources.Load("Prefabs/Blocks/platform_Speed"));
                    tempGam = GameObject.Find("platform_Speed(Clone)");
                    
                    tempGam.transform.position = mousePos;
                    tempGam.transform.Rotate(0,0,angle);
                    tempGam.name = "platform_Speed";
                }
            }

            else if (Input.GetMouseButtonDown(1)) {
                // A zero-direction ray hits only the collider under the cursor; if there is none,
                // hit.collider is null and there is nothing to delete.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider != null) {
                    if (hit.collider.gameObject.name == "platform_Normal" ||
                        hit.collider.gameObject.name == "platform_Speed"  ||
                        hit.collider.gameObject.name == "platform_Bounce") {

                        Debug.Log(hit.transform.name);
                        Destroy(hit.collider.gameObject);
                    }

                    // Destroy takes effect at the end of the frame, so this name check still reads
                    // a platform destroyed just above. Ground is removed by destroying its parent
                    // object.
                    if (hit.collider.gameObject.name == "Ground") {
                        Debug.Log(hit.transform.name);
                        Destroy(hit.collider.gameObject.transform.parent.gameObject);
                    }
                    else {
                        Debug.Log(hit.transform.name);
                    }
                }
            }

            else if (Input.GetMouseButtonDown(2)) {
            }
        }

        // The preview rotation is applied every frame, even while the mouse is outside the map.
        rotationImage.transform.localEulerAngles = new Vector3(0, 0, angle);

        if (Input.GetKeyDown(KeyCode.R)) {
            angle += 90;
        }
    }
}
