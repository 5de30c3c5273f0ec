using UnityEngine;
using UnityEngine.UI;
//Converts Slider To Text if you move them with your mouse.
public class SliderToText : MonoBehaviour {

    //Text To add before the numbers
    public string textBeforeNumber;

    public Slider slider;
    public Text text;

    //Convert the slider to text
    private void FixedUpdate() {
        // Refreshed every physics step, so the text follows the slider however its value changed.
        text.text = textBeforeNumber + slider.value;
    }

}
