using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//This script selects the infected for the round and destroys the infected
/// <summary>
/// Tracks infection and removal for exactly six players, held in fixed fields Player0 to
/// Player5.
/// </summary>
public class SelectingInfected_Offline : MonoBehaviour {
    public int infectedNumber; //Number For who shoould be infected

    public int amountAlive;//Amount of players left in game
    //Players Dead or Alive
    //Can probebly get this to an FOREACH Loop But i'm lazy and the game is small.so performance won't cause much effort.
    public bool isPlayer0Dead;
    public bool isPlayer1Dead;
    public bool isPlayer2Dead;
    public bool isPlayer3Dead;
    public bool isPlayer4Dead;
    public bool isPlayer5Dead;
    //End 
    public Settings_Offline settings; //OFfline Settings

    public Tagging Player0Infected; 
    public Tagging Player1Infected;
    public Tagging Player2Infected;
    public Tagging Player3Infected;
    public Tagging Player4Infected;
    public Tagging Player5Infected;

    private void Start() {
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>(); //THIS IS FOR THE OFFLINE
        amountAlive = settings.amountOfPlayers;
    }

    //Finds the players Scripts that will selected as infected
    IEnumerator Findobjects() {
        //Wait 0.5 seconds to make sure the the players spawned into the game
        yield return new WaitForSeconds(0.5f);
        //Finds each players scripts using there names
        Player0Infected = GameObject.Find("/Player0").GetComponent<Tagging>();
        Player1Infected = GameObject.Find("/Player1").GetComponent<Tagging>();
        Player2Infected = GameObject.Find("/Player2").GetComponent<Tagging>();
        Player3Infected = GameObject.Find("/Player3").GetComponent<Tagging>();
        Player4Infected = GameObject.Find("/Player4").GetComponent<Tagging>();
        Player5Infected = GameObject.Find("/Player5").GetComponent<Tagging>();

        //Sets the players bool to to false to make sure there are not two infected
        Player0Infected.isTagged = false;
        Player1Infected.isTagged = false;
        Player2Infected.isTagged = false;
        Player3Infected.isTagged = false;
        Player4Infected.isTagged = false;
        Player5Infected.isTagged = false;
    }

    


    /// <summary>
    /// Picks a random index from 0 to amountOfPlayers - 1, since Random.Range with ints excludes
    /// the max. If that player is dead, it calls itself again to draw a new index.
    /// </summary>
    public void UpdateInfected() {
        //Get the random infected
        //Player0 1 2 3 4 5
        infectedNumber = Random.Range(0, settings.amountOfPlayers);

        //Players!!!!!
        //Gets the Random Number and sends it to each player. 
        //Player 0
        if (infectedNumber == 0 && !isPlayer0Dead) {

            Player0Infected.isTagged = true;
            Player1Infected.isTagged = false;
            Player2Infected.isTagged = false;
            Player3Infected.isTagged = false;
            Player4Infected.isTagged = false;
            Player5Infected.isTagged = false;
        }
        else if(infectedNumber == 0 && isPlayer0Dead) {
            infectedNumber = Random.Range(0, settings.amountOfPlayers);
            UpdateInfected();
        }
        //Player 1
        if (infectedNumber == 1 && !isPlayer1Dead) {

            Player0Infected.isTagged = false;
            Player1Infected.isTagged = true;
            Player2Infected.isTagged = false;
            Player3Infected.isTagged = false;
            Player4Infected.isTagged = false;
            Player5Infected.isTagged = false;
        }
        else if (infectedNumber == 1 && isPlayer1Dead) {
            infectedNumber = Random.Range(0, settings.amountOfPlayers);
            UpdateInfected();
        }
        //Player 2
        if (infectedNumber == 2 && !isPlayer2Dead) {

            Player0Infected.isTagged = false;
            Player1Infected.isTagged = false;
            Player2Infected.isTagged = true;
            Player3Infected.isTagged = false;
            Player4Infected.isTagged = false;
            Player5Infected.isTagged = false;
        }
        else if (infectedNumber == 2 && isPlayer2Dead) {
            infectedNumber = Random.Range(0, settings.amountOfPlayers);
            UpdateInfected();
        }
        //Player 3
        if (infectedNumber == 3 && !isPlayer3Dead) {

            Player0Infected.isTagged = false;
            Player1Infected.isTagged = false;
            Player2Infected.isTagged = false;
            Player3Infected.isTagged = true;
            Player4Infected.isTagged = false;
            Player5Infected.isTagged = false;
        }
        else if (infectedNumber == 3 && isPlayer3Dead) {
            infectedNumber = Random.Range(0, settings.amountOfPlayers);
            UpdateInfected();
        }
        //Player 4
        if (infectedNumber == 4 && !isPlayer4Dead) {

            Player0Infected.isTagged = false;
            Player1Infected.isTagged = false;
            Player2Infected.isTagged = false;
            Player3Infected.isTagged = false;
            Player4Infected.isTagged = true;
            Player5Infected.isTagged = false;
        }
        else if (infectedNumber == 4 && isPlayer4Dead) {
            infectedNumber = Random.Range(0, settings.amountOfPlayers);
            UpdateInfected();
        }
        //Player 5
        if (infectedNumber == 5 && !isPlayer5Dead) {

            Player0Infected.isTagged = false;
            Player1Infected.isTagged = false;
            Player2Infected.isTagged = false;
            Player3Infected.isTagged = false;
            Player4Infected.isTagged = false;
            Player5Infected.isTagged = true;
        }
        else if (infectedNumber == 5 && isPlayer5Dead) {
            infectedNumber = Random.Range(0, settings.amountOfPlayers);
            UpdateInfected();
        }

    }
    //Destroys The one which is tagged in the loop
    public void DestroyInfected() {
        if(Player0Infected.isTagged) {
            isPlayer0Dead = true;
            // Find only returns active objects, so this must run before the player is disabled.
            GameObject.Find("Player0").SetActive(false);
            amountAlive = amountAlive - 1;
            return;
        }
        else if (Player1Infected.isTagged) {
            isPlayer1Dead = true;
            GameObject.Find("Player1").SetActive(false);
            amountAlive = amountAlive - 1;

            return;
        }
        else if (Player2Infected.isTagged) {
            isPlayer2Dead = true;
            GameObject.Find("Player2").SetActive(false);
            amountAlive = amountAlive - 1;

            return;
        }
        else if (Player3Infected.isTagged) {
            isPlayer3Dead = true;
            GameObject.Find("Player3").SetActive(false);
            amountAlive = amountAlive - 1;

            return;
        }
        else if (Player4Infected.isTagged) {
            isPlayer4Dead = true;
            GameObject.Find("Player4").SetActive(false);
            amountAlive = amountAlive - 1;

            return;
        }
        else if (Player5Infected.isTagged) {
            isPlayer5Dead = true;
            GameObject.Find("Player5").SetActive(false);
            amountAlive = amountAlive - 1;

            return;
        }
    }

}
