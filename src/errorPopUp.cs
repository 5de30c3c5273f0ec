using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//A Error PopUP
public class errorPopUp : MonoBehaviour {


    //Calls the error PopUp Prefab which is in the resources
    public void Error(string Error) {
        Instantiate(Resources.Load("Prefabs/ErrorPopUp"));
        // Find picks the first active "ErrorText", so with several popups open only one of them
        // gets the text.
        Text ErrorText = GameObject.Find("ErrorText").GetComponent<Text>();

        ErrorText.text = Error;
    }
}
