/*
 * When the offline spawner holds a custom map name, fills the label with that map's name and
 * author; otherwise it clears the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomMapInfo : MonoBehaviour {
    public PlayerSpawning_Offline info;
    public Text text;

    void Start () {
        if (info.mapName != string.Empty) {
            text.text = "Custom Map" + "\nName: " + info.mapName + "\nAuthor: " + info.mapAuthor;
        }

        else {
            text.text = string.Empty;
        }
    }
}
