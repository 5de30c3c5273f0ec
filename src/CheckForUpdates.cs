using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//Checks the update servers for the latest version and changelog
public class CheckForUpdates : MonoBehaviour {
    public Text info; // What The game is getting
    public Updater updater; 

    public Button playButton; 
    public Text playButtonText;
    public GameObject playButtonGame;

    /// <summary>
    /// This value is only copied into Updater. Nothing here compares it with the fetched version.
    /// </summary>
    public string currentVersion = "1.0";

    private void Start() {
        info.text = "Checking connection to update servers"; // just sets
        StartCoroutine("CheckUpdateServers"); // Starts checking the update servers
    }

   
    //Checks the connection to the update servers
    IEnumerator CheckUpdateServers() {
        // The first request only tests whether the update host can be reached. Any error falls
        // back to a general internet check.
        WWW pastebin = new WWW("https://pastebin.com/");
        yield return pastebin;
        if (pastebin.error != null) {
            info.text = "Could not connect to update servers";
            StartCoroutine("CheckInternet");
        }
        else {
            info.text = "Checking for update";
            StartCoroutine("CheckForUpdate");
        }
    }


    //Checks the internet
    IEnumerator CheckInternet() {
        // Both results end in offline mode. Only the message changes, telling a blocked host apart
        // from no connection.
        WWW google = new WWW("https://www.google.com");
        yield return google;
        if (google.error == null) {
            //if google is good
            info.text = "Found Connection to internet. Please Check your internet for pastebin.com";
            OfflineMode();
        }
        else {
            //if google has errors
            info.text = "There is no internet connect. Please connect to internet to get latest features and bug fixes";
            OfflineMode();
        }
    }


    
    IEnumerator CheckForUpdate() {
        //Gets latest version
        WWW version = new WWW("https://pastebin.com/raw/ZVdRakkq");
        //Gets the Changelog Of the game
        WWW changeLog = new WWW("https://pastebin.com/raw/RBRsG5B1");
        // Both requests were started before the first yield, so they download at the same time.
        // The second yield waits for whatever is left.
        yield return version;
        yield return changeLog;
        Debug.Log(version.text);
        Debug.Log(currentVersion);
        Debug.Log(changeLog.text);

        //If there is no version and changelog errors
        if(version.error == null && changeLog.error == null) {
            updater.updatedVersion = version.text;
            updater.changelog = changeLog.text;
            updater.isOnline = true;
            updater.currentVersion = currentVersion;
            //Finds the Update as yea we are online and getting the latest version
            info.text = "Connected to update servers";
            playButtonText.text = "Play";
            playButtonGame.SetActive(true); //Enable Play Button
        }
        //checks to make see if there is a version error
        else if(version.error != null && changeLog.error == null) {
            Debug.Log("Version Error");
            Debug.LogError(version.error);

            //Sets if there is a connection error
            info.text = "There has been an error reseaving the version";
            OfflineMode();
        }
        //If there is a changelog error run this
        else {
            Debug.Log("Changelog Error");
            Debug.LogError(changeLog.error);

            //Sets if there is a connection error
            info.text = "There has been an error reseaving the changelog";
            OfflineMode();
        }
    }


    //Offline mode
    void OfflineMode() {
        // Every failed path ends here, so the play button always appears, just labelled for
        // offline play.
        updater.isOnline = false;
        updater.currentVersion = currentVersion;
        playButtonText.text = "Offline Mode";
        playButtonGame.SetActive(true);//Sets play button active when you have no connection
    }

    public void ToMainMenu() {
        // Scene build index 1 is the main menu.
        SceneManager.LoadScene(1); //Load MainMenu
    }
}
