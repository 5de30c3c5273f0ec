/*
 * Shows the winner message stored in Settings_Offline. While Space is held, it turns tagging back
 * on, clears the message and loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinishingScene : MonoBehaviour {
    public Text text;
    public Settings_Offline settings;

    void Start () {
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>();
        text.text = settings.WinnerString + " Press Space to Continue";
    }

    void FixedUpdate () {
        if (Input.GetKey(KeyCode.Space)) {
            settings.canTag = true;
            settings.WinnerString = string.Empty;

            SceneManager.LoadScene(1);
        }
    }
}
