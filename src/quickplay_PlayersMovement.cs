/*
 * Drives a 2D player body from keyboard input by setting Rigidbody2D velocity directly, and tracks
 * whether it stands on a platform. Ground state comes from two places: OnCollisionEnter2D sets it
 * from platform tags, then every Update overwrites it by testing the player collider against three
 * assigned platform colliders. Speed platforms double the horizontal speed until the next
 * collision with an object of another tag. Update runs the WASD handler only for certain object
 * names.
 */
using UnityEngine;

//The Original Script that has movement.
public class quickplay_PlayersMovement : MonoBehaviour {

    #region changeable variables
    public float jumpHeight;
    public float movementSpeed;
    public bool isGrounded;
    public bool isOnSpeed;
    public bool isJumped;
    #endregion
    #region defualt variables

    public quickplay_LevelManager levelManager;

    public Rigidbody2D playerRig;
    public BoxCollider2D playerCol;



    #region platformVariables
    public BoxCollider2D platform_Bounce;
    public BoxCollider2D platform_Normal;
    public BoxCollider2D platform_Speed;
    #endregion

    #endregion

    #region collisions

    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag == "platform_Speed" && !isOnSpeed) {
            // isOnSpeed stops repeated speed-platform contacts from compounding, so a speed of 5
            // becomes 10 once and drops back to 5 on the next collision with a differently tagged
            // object.
            movementSpeed = movementSpeed * 2;
            isOnSpeed = true;
        }
        else if (collision.gameObject.tag != "platform_Speed" && isOnSpeed) {
            movementSpeed = movementSpeed / 2;
            isOnSpeed = false;
        }

        if (collision.gameObject.tag == "platform_Speed" || collision.gameObject.tag == "platform_Bounce" || collision.gameObject.tag == "platform_Normal") {
            isGrounded = true;
        }
        if(collision.gameObject.tag == "platform_Bounce") {
            isJumped = true;
        }
    }

    #endregion


    private void Update() {
        // This runs every frame, so the value set in OnCollisionEnter2D lasts only until the next
        // Update; all three platform colliders must be assigned for IsTouching to work.
        if (playerCol.IsTouching(platform_Bounce)) {
            isGrounded = true;
        }
        else if (playerCol.IsTouching(platform_Normal)) {
            isGrounded = true;
        }
        else if (playerCol.IsTouching(platform_Speed)) {
            isGrounded = true;
        }
        else {
            isGrounded = false;
        }

        // Only objects with exactly one of these names respond to input.
        if (gameObject.name == "player1" || gameObject.name == "TESTPLAYER") {
            Player1Movement();
        }
    }
    #region player1

    void Player1Movement() {
        // GetKey rather than GetKeyDown, so holding W keeps resetting upward velocity for as long
        // as the player touches a platform.
        if (Input.GetKey(KeyCode.W) && isGrounded) {
            playerRig.velocity = new Vector2(playerRig.velocity.x, jumpHeight);
        }
        if (Input.GetKey(KeyCode.A)) {
            playerRig.velocity = new Vector2(-movementSpeed, playerRig.velocity.y);
        }
        if (Input.GetKey(KeyCode.D)) {
            playerRig.velocity = new Vector2(movementSpeed, playerRig.velocity.y);
        }
        if (Input.GetKeyUp(KeyCode.D)) {
            playerRig.velocity = new Vector2(0, playerRig.velocity.y);
        }
    }
    #endregion

    #region player2

    void Player2Movement() {
        if (Input.GetKey(KeyCode.UpArrow) && isGrounded) {
            playerRig.velocity = new Vector2(playerRig.velocity.x, jumpHeight);
        }
        if (Input.GetKey(KeyCode.LeftArrow)) {
            playerRig.velocity = new Vector2(-movementSpeed, playerRig.velocity.y);
        }
        if (Input.GetKey(KeyCode.RightArrow)) {
            playerRig.velocity = new Vector2(movementSpeed, playerRig.velocity.y);
        }
        if (Input.GetKeyUp(KeyCode.RightArrow)) {
            playerRig.velocity = new Vector2(0, playerRig.velocity.y);
        }
    }
    #endregion
}
