using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

//Level manager for quickplay
public class quickplay_LevelManager : MonoBehaviour {
    public bool isPaused;
    public bool isfinished;

    //if 0 that means Player 1 (Offline) Player 1 is controled with wasd keys.
    //if 1 that means Player 2 (Offline) Player 2 is controled with the arrow keys.
    //if -1 that means No one is tagged.

    public int playerTagged = -1;
    public int amountOfPlayers = 1; //How many players are in the game.
}
