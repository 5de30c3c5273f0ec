// The example: starts the game at scene 0 and drives the frame loop with typed commands, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    public static void Main() {
        // Each Text the engine reports through textChanged is printed as "name: text", so what the
        // scripts write shows up as it changes.
        Engine.textChanged = text => Console.WriteLine(text.name + ": " + text.text);
        Start();
        string line;
        // The loop ends when a script calls Application.Quit, which sets Engine.quit, or when
        // standard input runs out.
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            // A failing command, such as one missing a word or naming an object that cannot be
            // found, only prints its message. Because Do throws before its closing Engine.Frame,
            // no frame runs for that command.
            try {
                Do(line);
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
            }
        }
    }

    public static void Start() {
        // Reset comes first so that objects, coroutines, contacts, time and input left from an
        // earlier run are cleared before the scenes are registered and scene 0 is loaded.
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    // Runs one command, then at least one frame.
    public static void Do(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        // wait returns before the closing Frame and runs Math.Round(seconds / 0.02) frames
        // instead, so "wait 1" runs 50 frames and "wait 0" runs none.
        if (command == "wait") {
            Engine.Run(Number(words[1]));
            return;
        }
        if (command == "press" || command == "release") {
            // Key names must match KeyCode exactly, as in "press Space", and the key stays held
            // until a matching release.
            Input.SetKey(Enum.Parse<KeyCode>(words[1]), command == "press");
        }
        else if (command == "axis") {
            Input.SetAxis(words[1], Number(words[2]));
        }
        else if (command == "click") {
            GameObject.Find(words[1]).GetComponent<Button>().Press();
        }
        else if (command == "type") {
            // The line is split again into at most three parts so the typed text keeps its inner
            // spaces. For example, "type Name a b" sets "a b", and "type Name" sets an empty
            // string.
            string[] parts = line.Trim().Split(' ', 3);
            GameObject.Find(words[1]).GetComponent<InputField>().text = parts.Length > 2 ? parts[2] : "";
        }
        else if (command == "choose") {
            GameObject.Find(words[1]).GetComponent<Dropdown>().value = int.Parse(words[2]);
        }
        else if (command == "slide") {
            GameObject.Find(words[1]).GetComponent<Slider>().value = Number(words[2]);
        }
        else if (command == "mouse") {
            // The optional third number presses that mouse button for this command's frame only,
            // because Input.EndFrame clears it.
            Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            if (words.Length > 3) {
                Input.PressMouseButton(int.Parse(words[3]));
            }
        }
        else if (command == "touch") {
            Engine.Touch(GameObject.Find(words[1]), GameObject.Find(words[2]));
        }
        else if (command == "part") {
            Engine.Part(GameObject.Find(words[1]), GameObject.Find(words[2]));
        }
        else if (command == "show") {
            Console.WriteLine(words.Length > 1 ? Show(words[1]) : Texts());
        }
        else if (command != "") {
            Console.WriteLine("Unknown command: " + command);
        }
        // Every command except wait, including an empty line or an unknown one, advances exactly
        // one frame.
        Engine.Frame();
    }

    static float Number(string word) {
        // Invariant culture keeps "0.5" meaning one half whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Texts() {
        string texts = "";
        foreach (GameObject gameObject in Engine.All()) {
            // Only objects active in the hierarchy that carry a Text are listed, one "name: text"
            // per line. When there are none, the result is an empty string.
            if (gameObject.activeInHierarchy && gameObject.GetComponent<Text>() != null) {
                texts += gameObject.name + ": " + gameObject.GetComponent<Text>().text + "\n";
            }
        }
        return texts.TrimEnd();
    }

    // Position, z angle, active flag, velocity if any, and the children with their active flags.
    static string Show(string name) {
        // The fallback searches every object under the engine's roots whatever its active state,
        // so hidden objects can be shown too. A name found nowhere leaves shown null, the next
        // line throws, and Main prints the message.
        GameObject shown = GameObject.Find(name) ?? Engine.All().Find(g => g.name == name);
        Transform t = shown.transform;
        string text = shown.name + " at " + t.position + " angle " + t.localEulerAngles.z + " active " + shown.activeInHierarchy;
        if (shown.GetComponent<Rigidbody2D>() != null) {
            text += " velocity " + shown.GetComponent<Rigidbody2D>().velocity;
        }
        for (int i = 0; i < t.childCount; i++) {
            text += "\n  " + t.GetChild(i).name + " active " + t.GetChild(i).gameObject.activeSelf;
        }
        return text;
    }
}
