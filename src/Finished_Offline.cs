/*
 * Each frame it checks the offline match, and once exactly one player is left alive it writes that
 * player's win message into the shared Settings_Offline object and loads scene 4. The settings
 * object is found by name at Start, so a GameObject named Settings_Offline must exist when this
 * starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finished_Offline : MonoBehaviour {
    public SelectingInfected_Offline selectingInfected;
    public Settings_Offline settings;

    void Start () {
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>();
    }

    void Update () {
        if (selectingInfected.amountAlive == 1) {
            // Players are checked in order 0 to 5, and the first one not flagged dead is reported
            // with its index plus one, so player 0 shows as "Player 1". If every flag reads dead,
            // WinnerString keeps its previous value.
            if (selectingInfected.isPlayer0Dead == false) {
                settings.WinnerString = "Player 1 Won!";
            }

            else if (selectingInfected.isPlayer1Dead == false) {
                settings.WinnerString = "Player 2 Won!";
            }

            else if (selectingInfected.isPlayer2Dead == false) {
                settings.WinnerString = "Player 3 Won!";
            }

            else if (selectingInfected.isPlayer3Dead == false) {
                settings.WinnerString = "Player 4 Won!";
            }

            else if (selectingInfected.isPlayer4Dead == false) {
                settings.WinnerString = "Player 5 Won!";
            }

            else if (selectingInfected.isPlayer5Dead == false) {
                settings.WinnerString = "Player 6 Won!";
            }

            SceneManager.LoadScene(4);
        }
    }
}
