using UnityEngine;
using UnityEngine.SceneManagement;
//Loads scenes base off build Id
public class toScene : MonoBehaviour {

    public void ToScene(int SceneNumber) {
        // Loads by build index, so reordering scenes in the build settings changes where each call
        // leads.
        SceneManager.LoadScene(SceneNumber);
    }


}
