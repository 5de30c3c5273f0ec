/*
 * Quits the application, but only when called with update set to false.
 */
using UnityEngine;

public class ClosingAppliaction : MonoBehaviour {
    public void Quit (bool update) {
        if (update == false) {
            Application.Quit();
        }

        else {
        }
    }
}
