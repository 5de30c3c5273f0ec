// Stand-in for the Unity engine: the host's part, which the example drives. One frame is FixedUpdate (as
// many times as fixed steps are due), the contacts' collision messages, Update, then the waiting
// coroutines; a scene load takes effect at its end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        internal static List<GameObject> roots = new List<GameObject>();
        // Builds each scene by build index, and each prefab by its Resources path.
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        public static Action<string> log = Console.WriteLine;
        public static Action<UI.Text> textChanged;
        public static bool quit;

        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
            public WWW download;
        }

        internal class Contact {
            public GameObject a, b;
            public bool entered, parted;
        }

        static List<Routine> routines = new List<Routine>();
        static List<Contact> contacts = new List<Contact>();
        static Collider2D underPointer;
        internal static int sceneToLoad = -1;
        static float fixedDue;

        public static void Reset() {
            roots.Clear();
            routines.Clear();
            contacts.Clear();
            underPointer = null;
            sceneToLoad = -1;
            quit = false;
            Time.time = 0;
            Time.fixedDeltaTime = 0.02f;
            fixedDue = 0;
            Input.Reset();
        }

        public static List<GameObject> All() {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) {
                AddTree(root.transform, all);
            }
            return all;
        }

        static void AddTree(Transform t, List<GameObject> all) {
            all.Add(t.gameObject);
            foreach (Transform child in t.children) {
                AddTree(child, all);
            }
        }

        public static void Frame() {
            Time.time += Time.deltaTime;
            // Only OnMouseEnter is sent, when the pointer moves onto a different collider. Unlike
            // in Unity, no OnMouseOver or OnMouseExit ever arrives.
            Collider2D hit = Physics2D.Raycast(Input.mousePosition, Vector2.zero).collider;
            if (hit != null && hit != underPointer) {
                Send(hit.gameObject, "OnMouseEnter", null);
            }
            underPointer = hit;
            for (fixedDue += Time.deltaTime; fixedDue >= Time.fixedDeltaTime; fixedDue -= Time.fixedDeltaTime) {
                Broadcast("FixedUpdate");
            }
            // Collision messages come only from pairs set by Touch and Part, for any two objects
            // with or without colliders. Unity derives them from physics contacts, which need a
            // Rigidbody2D.
            foreach (Contact contact in contacts.ToArray()) {
                if (contact.a.destroyed || contact.b.destroyed) {
                    contacts.Remove(contact);
                    continue;
                }
                string message = contact.parted ? "OnCollisionExit2D" : contact.entered ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                contact.entered = true;
                if (contact.parted) {
                    contacts.Remove(contact);
                }
                Send(contact.a, message, new Collision2D { gameObject = contact.b });
                Send(contact.b, message, new Collision2D { gameObject = contact.a });
            }
            Broadcast("Update");
            foreach (Routine routine in routines.ToArray()) {
                if (routine.download != null) {
                    routine.download.task.Wait(); // the frame waits for a download its coroutine yielded
                }
                if (Time.time >= routine.wakeAt) {
                    routines.Remove(routine);
                    Step(routine);
                }
            }
            Input.EndFrame();
            if (sceneToLoad >= 0) {
                int index = sceneToLoad;
                sceneToLoad = -1;
                foreach (GameObject root in roots.ToArray()) {
                    if (!root.keep) {
                        Object.Destroy(root);
                    }
                }
                scenes[index]();
                StartPending(); // a scene's Starts run before anything can be typed in it
            }
        }

        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++) {
                Frame();
            }
        }

        public static void Touch(GameObject a, GameObject b) {
            if (Contacting(a, b) == null) {
                contacts.Add(new Contact { a = a, b = b });
            }
        }

        public static void Part(GameObject a, GameObject b) {
            Contact contact = Contacting(a, b);
            if (contact != null) {
                contact.parted = true;
            }
        }

        internal static Contact Contacting(GameObject a, GameObject b) {
            return contacts.Find(c => c.a == a && c.b == b || c.a == b && c.b == a);
        }

        // Start runs once before a behaviour's first FixedUpdate or Update, also on objects made meanwhile.
        static void Broadcast(string message) {
            StartPending();
            foreach (MonoBehaviour behaviour in Behaviours(b => b.started)) {
                Call(behaviour, message, null);
            }
        }

        static void StartPending() {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours(b => !b.started)).Count > 0) {
                foreach (MonoBehaviour behaviour in waiting) {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
        }

        static List<MonoBehaviour> Behaviours(Predicate<MonoBehaviour> match) {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject gameObject in All()) {
                foreach (Component component in gameObject.components) {
                    if (component is MonoBehaviour behaviour && gameObject.activeInHierarchy && match(behaviour)) {
                        found.Add(behaviour);
                    }
                }
            }
            return found;
        }

        static void Send(GameObject target, string message, object argument) {
            if (target.activeInHierarchy) {
                foreach (Component component in target.components.ToArray()) {
                    if (component is MonoBehaviour behaviour) {
                        Call(behaviour, message, argument);
                    }
                }
            }
        }

        // Messages are found by name, private ones too; an exception is logged and the frame goes on.
        static void Call(MonoBehaviour behaviour, string message, object argument) {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.gameObject.activeInHierarchy) {
                try {
                    method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
                }
                catch (TargetInvocationException e) {
                    LogException(e.InnerException);
                }
            }
        }

        static void LogException(Exception e) {
            log(e.GetType().Name + ": " + e.Message);
        }

        // Runs a coroutine to its next yield; one that throws, or whose object is gone or inactive, ends.
        internal static void Step(Routine routine) {
            if (!routine.owner.gameObject.activeInHierarchy) {
                return;
            }
            try {
                if (!routine.body.MoveNext()) {
                    return;
                }
            }
            catch (Exception e) {
                LogException(e);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wakeAt = Time.time + (wait == null ? Time.deltaTime / 2 : wait.seconds);
            routine.download = routine.body.Current as WWW;
            routines.Add(routine);
        }
    }
}
