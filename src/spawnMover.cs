/*
 * Places the six spawn markers in the editor. The slider picks a marker (1 to 6 for Spawns[0] to
 * Spawns[5], 0 for none), and a left click inside the map moves that marker to the cursor. Any
 * slider value above 0 sets builder.block to 3, so the builder places no platform on the same
 * click, and the title names the selected spawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class spawnMover : MonoBehaviour {
    public GameObject[] Spawns;
    public Slider slider;
    public builder builderScript;
    public Text title;

    void Update () {
        if (Input.GetMouseButtonDown(0) && builderScript.mouseInMap == true) {
            // Each check uses exact equality, so only whole slider values select a marker; a
            // fractional value matches none.
            if (slider.value == 1) {
                Spawns[0].transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // ScreenToWorldPoint keeps the camera's z, so z is reset to 0 to keep the marker
                // on the 2D plane.
                Spawns[0].transform.position = new Vector3(Spawns[0].transform.position.x, Spawns[0].transform.position.y, 0);
            }

            else if (slider.value == 2) {
                Spawns[1].transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Spawns[1].transform.position = new Vector3(Spawns[1].transform.position.x, Spawns[1].transform.position.y, 0);
            }

            else if (slider.value == 3) {
                Spawns[2].transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Spawns[2].transform.position = new Vector3(Spawns[2].transform.position.x, Spawns[2].transform.position.y, 0);
            }

            else if (slider.value == 4) {
                Spawns[3].transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Spawns[3].transform.position = new Vector3(Spawns[3].transform.position.x, Spawns[3].transform.position.y, 0);
            }

            else if (slider.value == 5) {
                Spawns[4].transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Spawns[4].transform.position = new Vector3(Spawns[4].transform.position.x, Spawns[4].transform.position.y, 0);
            }

            else if (slider.value == 6) {
                Spawns[5].transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Spawns[5].transform.position = new Vector3(Spawns[5].transform.position.x, Spawns[5].transform.position.y, 0);
            }
        }

        // block is not restored when the slider returns to 0; the blockUIUpdater buttons set it
        // again.
        if (slider.value > 0) {
            builderScript.block = 3;
        }
        if (slider.value == 0) {
            title.text = "Spawns";
        }

        else if (slider.value == 1) {
            title.text = "Spawn 1";
        }

        else if (slider.value == 2) {
            title.text = "Spawn 2";
        }

        else if (slider.value == 3) {
            title.text = "Spawn 3";
        }

        else if (slider.value == 4) {
            title.text = "Spawn 4";
        }

        else if (slider.value == 5) {
            title.text = "Spawn 5";
        }

        else if (slider.value == 6) {
            title.text = "Spawn 6";
        }
    }
}
