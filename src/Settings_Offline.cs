/*
 * Shared match options that the menu, spawning, timer and tagging scripts find by object name and
 * read or write.
 */
using UnityEngine;

public class Settings_Offline : MonoBehaviour {

    public int timeTillNextInfected;

    public int amountOfPlayers;
    public int map;
    public bool canTag;

    //Custom Paths
    public string mapPath;
    
    [Space]
    public string WinnerString;
    [Space]
    public string error;
    
}
