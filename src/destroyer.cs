using UnityEngine;


//Destroys objects.

public class destroyer : MonoBehaviour {
    //Destorys Object.
    public void DestroyGameObject(GameObject ObjectToDestroy) {
        // Meant to be called from UI events with the target passed in as the argument.
        Destroy(ObjectToDestroy);
    }
}
