/*
 * Moves mouseTra to the cursor's world position every frame, with z set to 0.
 */
using UnityEngine;

public class mouseFollower : MonoBehaviour {
    public Transform mouseTra;

    void Update () {
        Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mouseTra.position = pos;
    }
}
