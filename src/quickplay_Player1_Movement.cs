using UnityEngine;
//Players Movement
public class quickplay_Player1_Movement : MonoBehaviour {
    //Movement Settings
    [Header("Movement Settings")]//Title in Unity
    public float jumpHeight;//Jump Height
    public float movementSpeed;//Walking Speed

    //Checks
    public bool isGrounded;//Checks if the players are on the ground
    public bool isOnSpeed;//Checks if the player is on the speed platform
    public bool isJumped;//Checks if the players is going up

    //Comps
    //Players Components
    [Header("Players Componets")]
    [Space]
    public BoxCollider2D playerCol;
    public Rigidbody2D playerRig;

    //Just some things
    [Header("Other Items")]
    [Space]
    public quickplay_LevelManager levelManager;//The Level Manager
 

    //When Touching Things
    private void OnCollisionEnter2D(Collision2D collision) {
        //Checks if the player is on the platform with the speed tag
        if (collision.gameObject.tag == "platform_Speed" && !isOnSpeed) {
            movementSpeed = movementSpeed * 2; //Doubes there speed
            isOnSpeed = true;//Bool checker for when they are on platform
        }
        else if (collision.gameObject.tag != "platform_Speed" && isOnSpeed) {
            movementSpeed = movementSpeed / 2; //back to normal.
            isOnSpeed = false;//Sets The bool so this portion won't occur again
        }

        //Checks whiuch platform are they touching with  bools
        if (collision.gameObject.tag == "platform_Speed" || collision.gameObject.tag == "platform_Bounce" || collision.gameObject.tag == "platform_Normal") {
            isGrounded = true;
        }
        // A bounce platform counts as a jump, which allows one extra jump in the air.
        if(collision.gameObject.tag == "platform_Bounce") {
            isJumped = true;
        }
    }

    //When ther players is not touching the ground is Grounded = false
    private void OnCollisionExit2D(Collision2D collision) {
        if (collision.gameObject.tag == "platform_Speed" || collision.gameObject.tag == "platform_Bounce" || collision.gameObject.tag == "platform_Normal") {
            isGrounded = false;
        }
    }
    //Movement
    private void Update() {
        // A jump from the ground sets isJumped, so one more W press in the air gives a second jump
        // of the same height.
        if (Input.GetKeyDown(KeyCode.W) && isGrounded) {
            playerRig.velocity = new Vector2(playerRig.velocity.x, jumpHeight);//Jump
            isJumped = true;//Sets the bool isJumped to true
        }
        else if (Input.GetKeyDown(KeyCode.W) && !isGrounded && isJumped) {
                isJumped = false;
                playerRig.velocity = new Vector2(playerRig.velocity.x, jumpHeight);//sets the velocity of y to the jump height
        }
        // Movement is ignored while the level manager is paused or finished. Releasing a key stops
        // the player in either state.
        if (Input.GetKey(KeyCode.A) && !levelManager.isPaused && !levelManager.isfinished) {
            playerRig.velocity = new Vector2(-movementSpeed, playerRig.velocity.y); //Changes playerRig To Go Left
        }
        if (Input.GetKey(KeyCode.D) && !levelManager.isPaused && !levelManager.isfinished) {
            playerRig.velocity = new Vector2(movementSpeed, playerRig.velocity.y);//Changes playerRig To Go Right
        }
        if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.A)) {
            playerRig.velocity = new Vector2(0, playerRig.velocity.y);//Allows for sudden stop when you let go of the key
        }
    }

}
