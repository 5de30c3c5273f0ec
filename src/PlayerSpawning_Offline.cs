using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//This script Handles What Maps Spawns in and where players Spawn in. 
public class PlayerSpawning_Offline : MonoBehaviour {
    public Transform player;
    //Spawn Points
    public GameObject spawn0;
    public GameObject spawn1;
    public GameObject spawn2;
    public GameObject spawn3;
    public GameObject spawn4;
    public GameObject spawn5;
    public GameObject spawn6;
    //End Spawn Points
    public Settings_Offline settings; //Offline Settings
    public GameObject TestPlayer; //Prefab of Players
    public GameObject SpawnPlayer; //Players Spawning
    //Spawning Maps
    public GameObject Map;
    public SelectingInfected_Offline selectingInfected; //Selects First Infected

    //Strings
    public string mapName;
    public string mapAuthor;
    public string mapPassword;
    //Floats
    //Playes Spawns
    public float spawn0x;
    public float spawn0y;
    public float spawn1x;
    public float spawn1y;
    public float spawn2x;
    public float spawn2y;
    public float spawn3x;
    public float spawn3y;
    public float spawn4x;
    public float spawn4y;
    public float spawn5x;
    public float spawn5y;
    //End Player Spawns
    public float tempx; //Temp position Of Block in X.
    public float tempy; //Temp position Of Block In Y
    public float tempRotation; //Temp possition Of Block In Rotation
    public string tempName; //Temp Name of Block
    public GameObject tempGam; //Temp GameObject To Set Position
    //Bools
    public bool keepReading = true ; //Keeps reading until cant read anymore.





    //Instaniate Players And Gets Map Selected
    private void Start() {
        // Every scene script looks up this object by the exact name "Settings_Offline", so it must
        // exist under that name before Start runs.
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>();//Gets the offline settigs
        spawn0 = GameObject.Find("Spawn0");

        //Loads in playes into the map
        for (int x = 0; x < settings.amountOfPlayers; x++) {
            Instantiate(Resources.Load("TESTPLAYER"));
            // Find returns the clone that still has the default "(Clone)" name. Renaming it on the
            // next line is what stops the next pass finding the same object again.
            TestPlayer = GameObject.Find("TESTPLAYER(Clone)");
            TestPlayer.name = "Player" + x;

            // The map is loaded only after the last player is created, so every "PlayerN" exists
            // before it is placed. With zero players the loop never runs and no map loads.
            if(x == settings.amountOfPlayers - 1) {
                FindSpawns();
            }
        }
    }

    /// <summary>
    /// The map value 0 to 2 picks a prefab of that name from Resources. The value 3 reads a custom
    /// map file instead.
    /// </summary>
    private void FindSpawns() {
        //Loads in the premade maps 
        if (settings.map == 0) {
            Instantiate(Resources.Load("0"));
            Map = GameObject.Find("0(Clone)");
            Map.name = "0";
        }
        else if (settings.map == 1) {
            Instantiate(Resources.Load("1"));
            Map = GameObject.Find("1(Clone)");
            Map.name = "1";
        }
        else if (settings.map == 2) {
            Instantiate(Resources.Load("2"));
            Map = GameObject.Find("2(Clone)");
            Map.name = "2";
        }
        else if (settings.map == 3) {
            CustomMapLoad();
            // The custom loader finds its own spawns and calls SetSpawns itself, so the shared
            // spawn lookup below is skipped.
            return;
        }

        //Finds the spawns that the maps set
        spawn0 = GameObject.Find("spawn0");
        spawn1 = GameObject.Find("spawn1");
        spawn2 = GameObject.Find("spawn2");
        spawn3 = GameObject.Find("spawn3");
        spawn4 = GameObject.Find("spawn4");
        spawn5 = GameObject.Find("spawn5");
        spawn6 = GameObject.Find("spawn6");

        SetSpawns();
    }

    /// <summary>
    /// Players 0 to 5 go to spawn0 to spawn5 in order. Only the x and y are copied, so z always
    /// becomes 0.
    /// </summary>
    private void SetSpawns() {
    
        //Spawns player on the premade map spawns
        for (int x = 0; x < settings.amountOfPlayers;x++){
            SpawnPlayer = GameObject.Find("Player" + x);

            if (x == 0) {
                SpawnPlayer.transform.position = new Vector2(spawn0.transform.position.x, spawn0.transform.position.y);

            }
            else if(x == 1) {
                SpawnPlayer.transform.position = new Vector2(spawn1.transform.position.x, spawn1.transform.position.y);

            }
            else if (x == 2) {
                SpawnPlayer.transform.position = new Vector2(spawn2.transform.position.x, spawn2.transform.position.y);

            }
            else if (x == 3) {
                SpawnPlayer.transform.position = new Vector2(spawn3.transform.position.x, spawn3.transform.position.y);

            }
            else if (x == 4) {
                SpawnPlayer.transform.position = new Vector2(spawn4.transform.position.x, spawn4.transform.position.y);

            }
            else if (x == 5) {
                SpawnPlayer.transform.position = new Vector2(spawn5.transform.position.x, spawn5.transform.position.y);
            }
        }
        // The coroutine is started by name, so renaming Findobjects breaks this call without any
        // compile error.
        selectingInfected.StartCoroutine("Findobjects"); //Starts the timer for the first infected
    }

    /// <summary>
    /// File layout is one value per line: name, author, password, then twelve spawn floats (x then
    /// y for spawns 0 to 5). After that come repeating groups of block name, x, y and rotation
    /// until the end of the file.
    /// </summary>
    private void CustomMapLoad() {
        //Loads what ever custom map the player selected
        if (!File.Exists(settings.mapPath)) {
            settings.error = "Can't find map";
            // Scene build index 2 is loaded when the file is missing. The error text stays in
            // settings for that scene to read.
            SceneManager.LoadScene(2); //Loads back to main
            return;
        }

        FileInfo file = new FileInfo(settings.mapPath);
        using StreamReader FileRead = file.OpenText();

        //Name of map
        mapName = FileRead.ReadLine(); 
        mapAuthor = FileRead.ReadLine();
        mapPassword = FileRead.ReadLine();
        // The password line must still be read to keep the following lines aligned, but its value
        // is discarded.
        mapPassword = string.Empty; //Don't need a passowrd. But this.

        //Playes Spawns
        spawn0x = float.Parse(FileRead.ReadLine());
        spawn0y = float.Parse(FileRead.ReadLine());
        spawn1x = float.Parse(FileRead.ReadLine());
        spawn1y = float.Parse(FileRead.ReadLine());
        spawn2x = float.Parse(FileRead.ReadLine());
        spawn2y = float.Parse(FileRead.ReadLine());
        spawn3x = float.Parse(FileRead.ReadLine());
        spawn3y = float.Parse(FileRead.ReadLine());
        spawn4x = float.Parse(FileRead.ReadLine());
        spawn4y = float.Parse(FileRead.ReadLine());
        spawn5x = float.Parse(FileRead.ReadLine());
        spawn5y = float.Parse(FileRead.ReadLine());

        // The spawn prefab is created and moved only while WinnerString is empty. Otherwise the
        // spawns must already be in the scene for the lookups below.
        if (settings.WinnerString == string.Empty) {
             Instantiate(Resources.Load("Prefabs/Spawns"));
        }

       

        spawn0 = GameObject.Find("spawn0");
        spawn1 = GameObject.Find("spawn1");
        spawn2 = GameObject.Find("spawn2");
        spawn3 = GameObject.Find("spawn3");
        spawn4 = GameObject.Find("spawn4");
        spawn5 = GameObject.Find("spawn5");
        spawn6 = GameObject.Find("spawn6");

        if(settings.WinnerString == string.Empty) {
            spawn0.transform.position = new Vector2(spawn0x, spawn0y);
            spawn1.transform.position = new Vector2(spawn1x, spawn1y);
            spawn2.transform.position = new Vector2(spawn2x, spawn2y);
            spawn3.transform.position = new Vector2(spawn3x, spawn3y);
            spawn4.transform.position = new Vector2(spawn4x, spawn4y);
            spawn5.transform.position = new Vector2(spawn5x, spawn5y);
        }
        
        //While loop that will until the level is finished loading in objects
        while (keepReading) {
            tempName = FileRead.ReadLine();
            // A null line means the end of the file. A block name followed by fewer than three
            // lines makes the next Parse throw.
            if(tempName== null) {
                keepReading = false;
                break;
            }
         
            //Positon of the objects
            tempx = float.Parse(FileRead.ReadLine());
            tempy  = float.Parse(FileRead.ReadLine());
            tempRotation = float.Parse(FileRead.ReadLine());

            //Loads the object in and sets it's position
            Instantiate(Resources.Load("Prefabs/Blocks/" + tempName));
            tempGam = GameObject.Find(tempName + "(Clone)");
            tempGam.transform.position = new Vector2(tempx, tempy);
            // The rotation value is the block's z angle in degrees, as the map editor saves it.
            if(tempRotation != 0) {
                tempGam.transform.localEulerAngles = new Vector3(0,0,tempRotation); //Rotates The object
            }
            else {
                tempGam.transform.localEulerAngles = new Vector3(0, 0, 0); //Reset Rotation
            }
            tempGam.name = tempName;
            }
        FileRead.Close();

        // The floor is always placed at (0, -4.9), whatever the file contains.
        Instantiate(Resources.Load("Prefabs/Floor")); //Floor that never changes
        GameObject floor = GameObject.Find("Floor(Clone)");
        floor.transform.position = new Vector2(0, -4.9f);
        //Sets the old spawns to the custom map spawns
        SetSpawns();
    }
}
