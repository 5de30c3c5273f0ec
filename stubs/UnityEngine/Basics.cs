// Stand-in for the Unity engine: maths, time, input, logging, resources, the camera, sound and downloads.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    // Frames of 0.02 s; FixedUpdate runs once per fixedDeltaTime of game time.
    public static class Time {
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public static class Debug {
        public static void Log(object message) { Engine.log(message + ""); }
        /// <summary>
        /// LogError writes to the same log as Log, with nothing marking it as an error, unlike
        /// Unity, which records it as an error entry.
        /// </summary>
        public static void LogError(object message) { Engine.log(message + ""); }
    }

    public static class Application {
        /// <summary>
        /// This only sets Engine.quit, which the example's loops stop on, whereas Unity closes a
        /// built player.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class Resources {
        // The prefab registered under the path, named after its last part; null for none.
        public static Object Load(string path) {
            Func<GameObject> build;
            if (!Engine.prefabs.TryGetValue(path, out build)) {
                return null;
            }
            return new Prefab { build = build, name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    // One screen unit is one world unit.
    public class Camera : Component {
        public static Camera main {
            get {
                GameObject found = Engine.All().Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            // The input's z is dropped in favour of the camera's own z, unlike Unity, which reads
            // z as the distance in front of the camera.
            return new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public enum KeyCode { A, D, R, W, Space, UpArrow, LeftArrow, RightArrow }

    // Keys, axes and the pointer are set by the example; Down and Up hold for the one frame after a change.
    public static class Input {
        public static Vector3 mousePosition;
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static int mouseButton = -1;

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return mouseButton == button; }

        public static float GetAxis(string axisName) {
            float value;
            // An axis that was never set gives 0 in this stub, unlike Unity, which throws for an
            // axis name that is not set up.
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static void SetKey(KeyCode key, bool down) {
            if (down) {
                held.Add(key);
            }
            else {
                held.Remove(key);
            }
        }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void PressMouseButton(int button) { mouseButton = button; }

        internal static void EndFrame() {
            before = new HashSet<KeyCode>(held);
            mouseButton = -1;
        }

        internal static void Reset() {
            held.Clear();
            before.Clear();
            axes.Clear();
            mouseButton = -1;
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public class HeaderAttribute : Attribute {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute { }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A real GET in the background. WWW_HOSTS ("host=base;host=base") sends a listed host to that base, path kept.
    public class WWW {
        static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string text, error;
        internal Task task;

        public WWW(string url) {
            Uri uri = new Uri(url);
            foreach (string entry in (Environment.GetEnvironmentVariable("WWW_HOSTS") ?? "").Split(';')) {
                string[] pair = entry.Split('=', 2);
                if (pair.Length == 2 && pair[0] == uri.Host) {
                    url = pair[1].TrimEnd('/') + uri.PathAndQuery;
                }
            }
            task = Task.Run(async () => {
                try {
                    HttpResponseMessage response = await client.GetAsync(url);
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e) {
                    error = e.Message;
                }
            });
        }
    }

    public class AudioClip {
        public float length;
    }

    // Stops by itself once its clip's length has passed.
    public class AudioSource : Component {
        public AudioClip clip;
        public float volume = 1;
        bool playing;
        float startedAt;

        public bool isPlaying { get { return playing && Time.time - startedAt < clip.length; } }

        public void Play() {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() { playing = false; }
    }
}
