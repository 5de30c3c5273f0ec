/*
 * Keeps this GameObject alive across scene loads, starting from its first Start.
 */
using UnityEngine;

public class DDOL : MonoBehaviour {
    void Start () {
        DontDestroyOnLoad(gameObject);
    }
}
