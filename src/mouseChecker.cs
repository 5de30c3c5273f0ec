/*
 * Sets the builder's mouseInMap flag when the cursor enters the object named Map (true) or the one
 * named Outside (false).
 */
using UnityEngine;

public class mouseChecker : MonoBehaviour {
    public builder builderScript;

    void OnMouseEnter () {
        if (name == "Map") {
            builderScript.mouseInMap = true;
        }

        else if (name == "Outside") {
            builderScript.mouseInMap = false;
        }
    }
}
