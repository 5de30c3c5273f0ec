/*
 * Drives a 2D player from keyboard or controller input, and the GameObject's name picks the
 * control scheme: Player0 or TESTPLAYER use W/A/D, Player1 uses the arrow keys, and Player2 to
 * Player5 use controller axes 1 to 4. The collision callbacks keep isGrounded, isOnSpeed and
 * isJumped current, and the movement coroutines read these flags to allow jumps. Horizontal input
 * sets the x velocity outright and a jump sets the y velocity to jumpHeight, with the other axis
 * kept as it was.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement_Offline : MonoBehaviour {
    /// <summary>
    /// jumpHeight is used directly as the upward velocity. movementSpeed becomes the x velocity and
    /// is doubled while the player stands on a speed platform.
    /// </summary>
    public float jumpHeight, movementSpeed;

    /// <summary>
    /// isGrounded means the player is touching a platform-tagged collider, isOnSpeed means
    /// movementSpeed is currently doubled, and isJumped means one air jump is available.
    /// </summary>
    public bool isGrounded, isOnSpeed, isJumped;

    public Rigidbody2D playerRig;
    public BoxCollider2D playerCol;

    /// <summary>
    /// Both components are fetched from this GameObject, which replaces anything assigned in the
    /// Inspector.
    /// </summary>
    void Start () {
        playerRig = this.GetComponent<Rigidbody2D>();
        playerCol = this.GetComponent<BoxCollider2D>();
    }

    /// <summary>
    /// Runs every physics step for each touching collider. The isOnSpeed guard means speed is
    /// doubled once on a speed platform and halved once on contact with any collider of another
    /// tag, including non-platforms: for example 5 becomes 10, then goes back to 5.
    /// </summary>
    void OnCollisionStay2D (Collision2D collision) {
        if (collision.gameObject.tag == "platform_Speed" && isOnSpeed == false) {
            movementSpeed = movementSpeed * 2f;

            isOnSpeed = true;
        }
        
        else if (collision.gameObject.tag != "platform_Speed" && isOnSpeed == true) {
            movementSpeed = movementSpeed / 2f;

            isOnSpeed = false;
        }
        
        // Any of the three platform tags counts as ground.
        if (collision.gameObject.tag == "platform_Speed" || collision.gameObject.tag == "platform_Bounce" || collision.gameObject.tag == "platform_Normal") {
            isGrounded = true;
        }

        // A bounce platform grants the air jump, so the player can jump again after leaving it.
        if (collision.gameObject.tag == "platform_Bounce") {
            isJumped = true;
        }
    }

    void OnCollisionExit2D (Collision2D collision) {
        // Only leaving one of the three platform tags clears grounded.
        if ( collision.gameObject.tag == "platform_Speed" || collision.gameObject.tag == "platform_Bounce" || collision.gameObject.tag == "platform_Normal") {
            isGrounded = false;
        }
    }

    /// <summary>
    /// Each frame starts a new coroutine instance by name. A name not listed here gets no movement
    /// at all.
    /// </summary>
    void Update () {
        if (this.gameObject.name == "Player0" || this.gameObject.name == "TESTPLAYER") {
            StartCoroutine("Player1Movement");
        }

        else if (this.gameObject.name == "Player1") {
            StartCoroutine("Player2Movement");
        }

        else if (this.gameObject.name == "Player2") {
            StartCoroutine("Player3Movement");
        }

        else if (this.gameObject.name == "Player3") {
            StartCoroutine("Player4Movement");
        }

        else if (this.gameObject.name == "Player4") {
            StartCoroutine("Player5Movement");
        }

        else if (this.gameObject.name == "Player5") {
            StartCoroutine("Player6Movement");
        }
    }

    /// <summary>
    /// Code after the yield, including this instance's A/D handling, runs only after the 0.2 s
    /// wait, while later frames' instances handle input in the meantime. Because isJumped is set
    /// 0.2 s after a ground jump, still holding W once airborne also fires the air jump.
    /// </summary>
    IEnumerator Player1Movement () {
        if (Input.GetKey(KeyCode.W) && isGrounded == true) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);

            yield return new WaitForSeconds(0.2f);

            isJumped = true;
        }

        else if (Input.GetKey(KeyCode.W) && isJumped == true && isGrounded == false) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);
            isJumped = false;
        }

        // If A and D are both held, D wins because it is applied last.
        if (Input.GetKey(KeyCode.A)) {
            playerRig.velocity = new Vector2 (-movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetKey(KeyCode.D)) {
            playerRig.velocity = new Vector2 (movementSpeed, playerRig.velocity.y);
        }

        // GetKeyUp is true only in the frame a key is released, so x velocity is zeroed once at
        // that moment. While no key is held after that, x is left to physics.
        if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.A)) {
            playerRig.velocity = new Vector2 (0f, playerRig.velocity.y);
        }
    }

    /// <summary>
    /// Same as Player1Movement, using the arrow keys.
    /// </summary>
    IEnumerator Player2Movement () {
        if (Input.GetKey(KeyCode.UpArrow) && isGrounded == true) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);

            yield return new WaitForSeconds(0.2f);

            isJumped = true;
        }

        else if (Input.GetKey(KeyCode.UpArrow) && isJumped == true && isGrounded == false) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);
            isJumped = false;
        }

        if (Input.GetKey(KeyCode.LeftArrow)) {
            playerRig.velocity = new Vector2 (-movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetKey(KeyCode.RightArrow)) {
            playerRig.velocity = new Vector2 (movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow)) {
            playerRig.velocity = new Vector2 (0f, playerRig.velocity.y);
        }
    }

    /// <summary>
    /// On a controller, a negative Controller1LeftThumbY value jumps and the sign of the X axis
    /// picks the direction. An X value of exactly zero stops horizontal motion on every frame it is
    /// read, unlike the keyboard schemes.
    /// </summary>
    IEnumerator Player3Movement () {
        if (Input.GetAxis("Controller1LeftThumbY") < 0 && isGrounded == true) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);

            yield return new WaitForSeconds(0.2f);

            isJumped = true;
        }

        else if (Input.GetAxis("Controller1LeftThumbY") < 0 && isJumped == true && isGrounded == false) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);
            isJumped = false;
        }

        if (Input.GetAxis("Controller1LeftThumbX") < 0) {
            playerRig.velocity = new Vector2 (-movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller1LeftThumbX") > 0) {
            playerRig.velocity = new Vector2 (movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller1LeftThumbX") == 0) {
            playerRig.velocity = new Vector2 (0f, playerRig.velocity.y);
        }
    }
    
    /// <summary>
    /// Same as Player3Movement, using the Controller2 axes.
    /// </summary>
    IEnumerator Player4Movement () {
        if (Input.GetAxis("Controller2LeftThumbY") < 0 && isGrounded == true) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);

            yield return new WaitForSeconds(0.2f);

            isJumped = true;
        }

        else if (Input.GetAxis("Controller2LeftThumbY") < 0 && isJumped == true && isGrounded == false) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);
            isJumped = false;
        }

        if (Input.GetAxis("Controller2LeftThumbX") < 0) {
            playerRig.velocity = new Vector2 (-movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller2LeftThumbX") > 0) {
            playerRig.velocity = new Vector2 (movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller2LeftThumbX") == 0) {
            playerRig.velocity = new Vector2 (0f, playerRig.velocity.y);
        }
    }
    
    /// <summary>
    /// Same as Player3Movement, using the Controller3 axes.
    /// </summary>
    IEnumerator Player5Movement () {
        if (Input.GetAxis("Controller3LeftThumbY") < 0 && isGrounded == true) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);

            yield return new WaitForSeconds(0.2f);

            isJumped = true;
        }

        else if (Input.GetAxis("Controller3LeftThumbY") < 0 && isJumped == true && isGrounded == false) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);
            isJumped = false;
        }

        if (Input.GetAxis("Controller3LeftThumbX") < 0) {
            playerRig.velocity = new Vector2 (-movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller3LeftThumbX") > 0) {
            playerRig.velocity = new Vector2 (movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller3LeftThumbX") == 0) {
            playerRig.velocity = new Vector2 (0f, playerRig.velocity.y);
        }
    }

    /// <summary>
    /// Same as Player3Movement, using the Controller4 axes.
    /// </summary>
    IEnumerator Player6Movement () {
        if (Input.GetAxis("Controller4LeftThumbY") < 0 && isGrounded == true) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);

            yield return new WaitForSeconds(0.2f);

            isJumped = true;
        }

        else if (Input.GetAxis("Controller4LeftThumbY") < 0 && isJumped == true && isGrounded == false) {
            playerRig.velocity = new Vector2 (playerRig.velocity.x, jumpHeight);
            isJumped = false;
        }

        if (Input.GetAxis("Controller4LeftThumbX") < 0) {
            playerRig.velocity = new Vector2 (-movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller4LeftThumbX") > 0) {
            playerRig.velocity = new Vector2 (movementSpeed, playerRig.velocity.y);
        }

        if (Input.GetAxis("Controller4LeftThumbX") == 0) {
            playerRig.velocity = new Vector2 (0f, playerRig.velocity.y);
        }
    }
}
