/*
 * Toggles a test run in the editor. The first press spawns the TESTPLAYER prefab at the first
 * spawn marker and relabels the button Stop, and the next press finds and destroys that player and
 * restores the Test label.
 */
using UnityEngine;
using UnityEngine.UI;

public class testMode : MonoBehaviour {
    public spawnMover spawns;
    public bool isTesting = false;
    
    public Text buttonText;

    public void Test () {
        if (isTesting == false) {
            isTesting = true;
            buttonText.text = "Stop";

            Instantiate(Resources.Load("TESTPLAYER"));
            GameObject testPlayer = GameObject.Find("TESTPLAYER(Clone)");
            // The clone is renamed so the stop branch can find it by this name. The same name also
            // selects the W/A/D scheme in PlayerMovement_Offline.
            testPlayer.name = "TESTPLAYER";
            testPlayer.transform.position = spawns.Spawns[0].transform.position;
        }

        else {
            isTesting = false;
            buttonText.text = "Test";

            GameObject testPlayer = GameObject.Find("TESTPLAYER");
            Destroy(testPlayer);
        }
    }
}
