using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class AppyingSettings : MonoBehaviour {
    //Grab the input fileds in the Unity Inspector
    public InputField timeInput; //Time Input
    public InputField mapPathInput; //Map Input
    public Dropdown amoutOfPlayersDrop; //Amount of players
    public Dropdown mapDrop; //Map Selection
    public Settings_Offline settings;
    //Grab the Custom Map
    public GameObject CustomMap;


    //Gets the offline settings
    private void Start() {
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>();
    }


    //Set the settings offline
    private void FixedUpdate() {
        // The settings are copied from the UI every physics step. Text that is not a number keeps
        // the last valid time.
        int time;
        if (int.TryParse(timeInput.text, out time)) {
            settings.timeTillNextInfected = time;
        }
        // Dropdown index 0 gives 2 players, so indexes 0 to 4 cover 2 to 6 players, matching the
        // six spawns.
        settings.amountOfPlayers = amoutOfPlayersDrop.value + 2;//Why plus 2? Becuase there are only premade spawns for 6 players. I'm lazy It's offline mode right. They not there to play anyway.
        settings.map = mapDrop.value;
    
        //If custom map is selected open up input field for the map path
        if(mapDrop.value == 3) {
            CustomMap.SetActive(true);
        }
        else {
            CustomMap.SetActive(false);
        }

    }



    //Load the settings in offline mode.
    public void PlayMatch(){
        // Negative times are flipped to positive. Zero is kept as it is.
        if(settings.timeTillNextInfected < 0) {
            settings.timeTillNextInfected = settings.timeTillNextInfected * -1;
        }
        if (mapDrop.value == 3) {
            settings.mapPath = mapPathInput.text;
        }
        //Load Offline Mode
        SceneManager.LoadScene(3);
    }



}
