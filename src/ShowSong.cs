/*
 * Connects a volume slider and a song label to the SoundManager on the GameObject named Music.
 * When the current track stops, it advances to the next song.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSong : MonoBehaviour {
	public Text songInfoText;

    public Slider voloumeSlider;

    public SoundManager manager;

	void Start () {
        manager = GameObject.Find("Music").GetComponent<SoundManager>();

        voloumeSlider.value = manager.voloume;
	}

	void FixedUpdate () {
        if (manager.soundTrack[manager.currentSong].isPlaying != true) {
            UpdateSongInfoText();
		}
        
        // The slider value is divided by 100, so a value of 75 gives an AudioSource volume of
        // 0.75. The integer copy written back is kept on the manager.
        manager.soundTrack[manager.currentSong].volume = (voloumeSlider.value  / 100f);
        manager.voloume = (int)voloumeSlider.value;

        songInfoText.text = "Song: " + manager.songList[manager.currentSong];
	}

	public void UpdateSongInfoText () {
        manager.NextSong();
	}
}
