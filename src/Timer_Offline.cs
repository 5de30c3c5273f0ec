using UnityEngine;
using UnityEngine.UI;


//Timer For Offline 
public class Timer_Offline : MonoBehaviour {

    public int TimeTillNext; //Time between infected

    public float timerFloat; //Time as a float

    public int timerInt; //Time converted to an int

    
    public bool isStartCountdownFinished; //Bool for the start countdown

  
    public Text TimerText; //Text Readout for game
    public Settings_Offline settings; //Offline Settings
    public SelectingInfected_Offline selectingInfected; //Selects and destroys infected

    private void Start() {
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>(); //THIS IS FOR THE OFFLINE
        TimeTillNext = settings.timeTillNextInfected;
        // The first countdown is always 10 seconds, no matter what is in the settings.
        timerFloat = 10;
    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate returns the fixed timestep, so the countdown follows
    /// physics steps.
    /// </summary>
    private void FixedUpdate() {

        //if the start countdown is finished it will start the game
        if (!isStartCountdownFinished) {
            StartCountdown();
        }
        else {
            Timer();
        }
    }



    private void StartCountdown() {
       
        timerFloat -= Time.deltaTime;
        // Floor gives the whole seconds left. For example, 9.7 shows 9, and 0.4 shows 0 while the
        // timer still runs.
        timerInt = Mathf.FloorToInt(timerFloat);
        TimerText.text = timerInt + " Seconds till first infected!";//Readout
        //When timer gets to 0
        if (timerFloat <= 0) {
            isStartCountdownFinished = true;
           timerFloat = TimeTillNext;
            selectingInfected.UpdateInfected(); // Starts the infected
        }

    }


    //The game countdown
    private void Timer() {
        timerFloat -= Time.deltaTime;
        timerInt = Mathf.FloorToInt(timerFloat);
        TimerText.text = timerInt + " Till Next Infected!";//Readout
        //When timer gets to 0
        if (timerFloat <= 0) {
            // On each expiry the tagged player is removed first and then a new one is picked.
            // Reversing this order would remove the newly picked player instead.
            timerFloat = TimeTillNext; //Set back time
            selectingInfected.DestroyInfected(); //Deletes Infected Player
            selectingInfected.UpdateInfected(); //Selects a new infected Player
          
        }

    }
}
