/*
 * Once at Start, it compares the Updater's current and updated version values and decides which
 * canvas to show. If the game is online and the versions differ, the update canvas shows both
 * versions and the changelog. Otherwise the main canvas says whether the game is up to date or in
 * offline mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowUpdate : MonoBehaviour {
    public GameObject canvasMain, canvasUpdate;
    public Text textVersion, textVersion2, textChangeLog;
    public Updater versionCheckerScript;

    void Start () {
        // Needs a GameObject named UpdateChecker with an Updater. The check runs only once, so
        // later changes to those fields are not shown.
        versionCheckerScript = GameObject.Find("UpdateChecker").GetComponent<Updater>();
        UpdateUI();
    }

    void UpdateUI () {
        // Offline mode always takes the else branch, so a version mismatch is only shown when
        // isOnline is true.
        if (versionCheckerScript.updatedVersion != versionCheckerScript.currentVersion && 
            versionCheckerScript.isOnline == true) {
            canvasMain.SetActive(false);
            canvasUpdate.SetActive(true);

            textVersion.text = "Your Version: " + versionCheckerScript.currentVersion + 
                               "\nUpdated Version: " + versionCheckerScript.updatedVersion +
                               "\n You need to download the newest version to play the game";

            textChangeLog.text = versionCheckerScript.changelog;
        }

        else {
            canvasMain.SetActive(true);
            canvasUpdate.SetActive(false);
            
            if (versionCheckerScript.isOnline == true) {
                textVersion2.text = "You game is uptodate" +
                                    "\nYour Version: " + versionCheckerScript.currentVersion;
            }

            else {
                textVersion2.text = "You are in offline mode" +
                                    "\nYour Version: " + versionCheckerScript.currentVersion;
            }
        }
    }
}
