/*
 * Highlights the editor button for the selected block type by giving it colourblock and the other
 * buttons defaultColourblock, based on builder.block. The three button handlers set block (0
 * normal, 1 bounce, 2 speed), reset the spawn slider and refresh at once. A timed refresh also
 * picks up changes made elsewhere, such as spawnMover setting block to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class blockUIUpdater : MonoBehaviour {
	[Header("Colourblock")]
    public ColorBlock colourblock;

    [Header("defaultColourblock")]
    [Space]
    public ColorBlock defaultColourblock;

    [Space]
    public Button normalButton, speedButton, bounceButton;

    public builder builderScript;

    float nextActionTime = 0.0f;
    public Slider spawnSlider;
	float period = 0.1f;

    void Start () {
        UpdateUI();
    }

    void FixedUpdate () {
        // nextActionTime advances by period each time, so refreshes run about every 0.1 s of game
        // time. After a stall it catches up by one step per FixedUpdate.
        if (Time.time > nextActionTime) {
            nextActionTime += period;
            UpdateUI();
        }
    }

    void UpdateUI () {
        if (builderScript.block == 0) {
            normalButton.colors = colourblock;
            speedButton.colors = defaultColourblock;
            bounceButton.colors = defaultColourblock;
        }

        else if (builderScript.block == 1) {
            bounceButton.colors = colourblock;
            normalButton.colors = defaultColourblock;
            speedButton.colors = defaultColourblock;
        }

        else if (builderScript.block == 2) {
            speedButton.colors = colourblock;
            normalButton.colors = defaultColourblock;
            bounceButton.colors = defaultColourblock;
        }

        else {
            normalButton.colors = defaultColourblock;
            bounceButton.colors = defaultColourblock;
            speedButton.colors = defaultColourblock;
        }
    }

    public void Normal () {
        // Zeroing the slider leaves spawn placement mode; otherwise spawnMover would set block
        // back to 3 on its next Update.
        spawnSlider.value = 0f;
        builderScript.block = 0;
        UpdateUI();
    }

    public void Bounce () {
        spawnSlider.value = 0f;
        builderScript.block = 1;
        UpdateUI();
    }

    public void Speed () {
        spawnSlider.value = 0f;
        builderScript.block = 2;
        UpdateUI();
    }
}
