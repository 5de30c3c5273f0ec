using UnityEngine;

//Enables and disables objects if user presses the button.
public class objectEnabler : MonoBehaviour {

    //Enable object
    public void Enable(GameObject objectToEnable) {
        // Both methods take their target as a parameter so they can be wired directly to UI button
        // events.
        objectToEnable.SetActive(true);
    }

    //Disable Objects
    public void Disable(GameObject objectToDisable){
        objectToDisable.SetActive(false);
    }

}
