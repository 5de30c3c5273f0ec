// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        // Only prefabs from Resources.Load are copied; the copy is named "<name>(Clone)".
        public static Object Instantiate(Object original) {
            Prefab prefab = original as Prefab;
            if (prefab == null) {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject copy = prefab.build();
            copy.name = prefab.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Passing a component does nothing in this stub, unlike Unity, which removes that
        /// component. A GameObject is marked and detached at once here, while Unity destroys after
        /// the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null) {
                gameObject.MarkDestroyed();
                gameObject.transform.parent = null;
            }
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.keep = true;
        }
    }

    // What Resources.Load hands back: instantiating it builds a fresh copy.
    class Prefab : Object {
        public Func<GameObject> build;
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool keep, destroyed;
        bool active = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value) {
            active = value;
        }

        public T GetComponent<T>() {
            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return default(T);
        }

        // Public string fields start as "", as the engine's serializer leaves them.
        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            foreach (FieldInfo field in typeof(T).GetFields()) {
                if (field.FieldType == typeof(string) && field.GetValue(component) == null) {
                    field.SetValue(component, string.Empty);
                }
            }
            components.Add(component);
            return component;
        }

        internal void MarkDestroyed() {
            destroyed = true;
            foreach (Transform child in transform.children) {
                child.gameObject.MarkDestroyed();
            }
        }

        // A name with "/" is a path down from an object of its first name ("/Name": a root only); active objects only.
        public static GameObject Find(string name) {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject start in Engine.All()) {
                if (start.name != parts[0] || name.StartsWith("/") && start.transform.parent != null) {
                    continue;
                }
                Transform found = start.transform;
                for (int i = 1; i < parts.Length && found != null; i++) {
                    found = found.children.Find(c => c.name == parts[i]);
                }
                if (found != null && found.gameObject.activeInHierarchy) {
                    return found.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Engine.All().FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        // Runs the named IEnumerator method at once up to its first yield.
        public void StartCoroutine(string methodName) {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Engine.Step(new Engine.Routine { owner = this, body = (System.Collections.IEnumerator)method.Invoke(this, null) });
        }
    }

    // Position is world space; a child keeps its offset from its parent. Only the z angle turns.
    public class Transform : Component {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 local;
        float angle;

        public Vector3 position {
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 localEulerAngles {
            get { return new Vector3(0, 0, (angle % 360 + 360) % 360); }
            set { angle = value.z; }
        }

        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException here, unlike Unity, which
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(float xAngle, float yAngle, float zAngle) {
            angle += zAngle;
        }

        public Transform parent {
            get { return parentTransform; }
            set {
                Vector3 world = position;
                if (parentTransform != null) {
                    parentTransform.children.Remove(this);
                }
                else {
                    Engine.roots.Remove(gameObject);
                }
                parentTransform = value;
                if (value != null) {
                    value.children.Add(this);
                }
                else if (!gameObject.destroyed) {
                    Engine.roots.Add(gameObject);
                }
                position = world;
            }
        }
    }
}
