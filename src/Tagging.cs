using UnityEngine;

//Player script for tagging
public class Tagging : MonoBehaviour {
    //Bool For Tagging
    public bool isTagged;

    //Sprite To enable and disable
    public GameObject infectedSprite;

    //This makes the players able to tag eachother
    //Checks if the player has hit another player
    public Settings_Offline offlinesettings;
  
    private void Start() {
            offlinesettings = GameObject.Find("Settings_Offline").GetComponent<Settings_Offline>();
    }

    /// <summary>
    /// Infection passes on touch only while canTag is true. The shared flag is cleared at once so
    /// the receiving player cannot pass it straight back during the same contact.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col) {
       
          // The CompareTag method would give the same result as this string comparison.
          if (col.gameObject.tag == "Player" && isTagged && offlinesettings.canTag == true) {
              offlinesettings.canTag = false;
              col.gameObject.GetComponent<Tagging>().isTagged = true;
              isTagged = false;
          }
        
    }

   
    
    /// <summary>
    /// canTag is set again only by the infected player leaving a collision. That contact can be
    /// with any object, not only the player it just tagged.
    /// </summary>
    private void OnCollisionExit2D(Collision2D col) {
        if(isTagged) {
            offlinesettings.canTag = true;
        }
        
    }


    //Checks if the player is infected and enables and disables the sprite
    private void FixedUpdate() {
        // The sprite follows isTagged on every physics step, so other scripts only need to set the
        // flag.
        if(isTagged) {
            infectedSprite.SetActive(true);
        } else {
            infectedSprite.SetActive(false);
        }
    }
    
}
