// Stand-in for the Unity engine's UI, UI events and scene loading.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);

    public class UnityEvent {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { listeners.ForEach(call => call()); }
    }

    public class UnityEvent<T> {
        List<UnityAction<T>> listeners = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) { listeners.Add(call); }
        public void Invoke(T arg) { listeners.ForEach(call => call(arg)); }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        string content = "";

        public string text {
            get { return content; }
            set {
                if (value != content) {
                    content = value;
                    Engine.textChanged?.Invoke(this);
                }
            }
        }
    }

    public class InputField : Component {
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        string content = "";

        public string text {
            get { return content; }
            set {
                if (value != content) {
                    content = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Dropdown : Component {
        public List<OptionData> options = new List<OptionData>();
        int index;

        /// <summary>
        /// Setting a value here only clamps it: no onValueChanged listeners are told, unlike
        /// Unity's Dropdown and Slider. With no options the range is 0 to -1, which Math.Clamp
        /// rejects by throwing.
        /// </summary>
        public int value { get { return index; } set { index = System.Math.Clamp(value, 0, options.Count - 1); } }

        public class OptionData {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
    }

    public class Slider : Component {
        public float minValue, maxValue = 1;
        float current;

        public float value { get { return current; } set { current = System.Math.Clamp(value, minValue, maxValue); } }
    }

    public struct ColorBlock {
        public Color normalColor;
    }

    public class Button : Component {
        public bool interactable = true;
        public ColorBlock colors;
        public UnityEvent onClick = new UnityEvent();

        // Stands in for a pointer click: an inactive or not interactable button does nothing.
        public void Press() {
            if (interactable && gameObject.activeInHierarchy) {
                onClick.Invoke();
            }
        }
    }
}
