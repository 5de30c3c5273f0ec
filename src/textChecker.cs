using UnityEngine;
using UnityEngine.UI;
//This Script Checks input fields if they are empty and sets the button to not be pressed. Example with a login if the username and password fields are empty then disable the button.
public class textChecker : MonoBehaviour {
    /// <summary>
    /// Counted once in Start, so input fields added to the array later are not counted.
    /// </summary>
    public int numberOfTexts; //Number of input fields
    public int numberOfTextFilled; //Number that has been filled In

    public InputField[] TextToCheck; //Array for input fields
    public Button[] ButtonToEnable; // Array for buttons


    private void Start() {
        numberOfTexts = TextToCheck.Length;
    }

    
    /// <summary>
    /// The buttons are enabled only when every field has some text. With an empty array, 0 equals
    /// 0, so the buttons are enabled.
    /// </summary>
    public void CheckTextboxs() {
        numberOfTextFilled = 0;

        //Cheeks each iput fields if there is nothing in them
        for (int x = 0; x < TextToCheck.Length; x++) {
            if (TextToCheck[x].text != string.Empty) {
                
                numberOfTextFilled++;
            }
        }

        //if all the input fields are filled in it will enable all the buttons
        if(numberOfTextFilled == numberOfTexts) {
            foreach (Button button in ButtonToEnable) {
                button.interactable = true;
            }
        }
        else {

            //if there is one input field empty it will disable the buttons and set the number of text filled in to 0
            foreach (Button button in ButtonToEnable) {
                button.interactable = false;
            }
            numberOfTextFilled = 0;
        }

    }
}
