using UnityEngine;
using UnityEngine.UI;
//This script holds the version variables for the game
/// <summary>
/// A holder for version data that CheckForUpdates fills in. It has no behaviour of its own.
/// </summary>
public class Updater : MonoBehaviour {

    public bool isOnline;
    public string currentVersion;
    public string updatedVersion;
    public string changelog;
}
