/*
 * Moves the lift up and down between a bottom and a top marker at one world unit per second of
 * frame time.
 */
using UnityEngine;

public class Lift_0 : MonoBehaviour {
    public Transform lift, liftBottom, liftTop;
    public bool isMovingUp = false;

    void Update () {
        if (lift.position.y < liftBottom.position.y) {
            isMovingUp = true;
            Debug.Log("Bottom");
        }
        else if (lift.position.y > liftTop.position.y) {
            isMovingUp = false;
            Debug.Log("Top");
        }

        // Direction flips only once the lift has passed a marker, so it overshoots each end by up
        // to one frame's movement.
        if (isMovingUp == false) {
            lift.position = new Vector2 (lift.position.x, lift.position.y - Time.deltaTime);
        }
        else if (isMovingUp == true) {
            lift.position = new Vector2 (lift.position.x, lift.position.y + Time.deltaTime);
        }
    }
}
