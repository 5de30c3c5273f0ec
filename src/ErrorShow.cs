using UnityEngine;
using UnityEngine.UI;

public class ErrorShow : MonoBehaviour {
    public Settings_Offline settings;
    public errorPopUp error;

	// Use this for initialization
	void Start(){
        // Find returns null if no object has this name, so Update would then throw.
        settings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>();

	}
	
	// Update is called once per frame
    public void Update()
    {
        if(settings.error != string.Empty){
            error.Error(settings.error);
            // Clearing after showing means each message is shown once rather than reopening the
            // popup every frame.
            settings.error = string.Empty;
        }
	}
}
