using UnityEngine;

//Sound Manager for mainMenu
//Plays Songs
public class SoundManager : MonoBehaviour {
    public bool isMusicOn;
    public bool isEffectsOn;
    public int currentSong;

    public int voloume;

    public string[] songList;

    //Takes the songs from the gameObject
    public AudioSource[] soundTrack;
    

    private void FixedUpdate() {
        //Stops loop for playing songs and breaking the game
        if (currentSong > soundTrack.Length - 1) {
            currentSong = 0;
        }
    }

    //Plays the new song
    public void NextSong() {
        soundTrack[currentSong].Stop();
        currentSong = currentSong + 1;
        if (currentSong > soundTrack.Length - 1) {
            currentSong = 0;
        }
        soundTrack[currentSong].Play();
    }
}
