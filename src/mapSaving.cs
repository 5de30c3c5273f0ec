using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class mapSaving : MonoBehaviour {
    public string fileName;

    public InputField nameOfMap, authorName, passsword;
    public GameObject[] platforms;
    public GameObject[] spawns;

    /// <summary>
    /// Writes the text format that mapLoading.LoadMap reads back.
    /// </summary>
    public void SaveMap () {
        platforms = GameObject.FindGameObjectsWithTag("platform");
        spawns = GameObject.FindGameObjectsWithTag("SpawnPoint");
        // FindGameObjectsWithTag gives no set order, so the spawns are sorted by name to match
        // the Spawns[0..5] order the loader expects.
        Array.Sort(spawns, (a, b) => string.CompareOrdinal(a.name, b.name));

        // The file goes to the working directory, named after the map with the
        // .Infected2DCustomMap extension.
        StreamWriter writer = new StreamWriter(Environment.CurrentDirectory + "/" + nameOfMap.text + ".Infected2DCustomMap");
        writer.WriteLine(nameOfMap.text);
        writer.WriteLine(authorName.text);
        writer.WriteLine(passsword.text);

        // The loader expects exactly six spawns in Spawns[0..5] order.
        foreach (GameObject spawn in spawns) {
            writer.WriteLine(spawn.transform.position.x);
            writer.WriteLine(spawn.transform.position.y);
        }

        foreach (GameObject platform in platforms) {
            writer.WriteLine(platform.name);

            writer.WriteLine(platform.transform.position.x);
            writer.WriteLine(platform.transform.position.y);
            // The z angle in degrees, which the loaders turn the block back to.
            writer.WriteLine(platform.transform.localEulerAngles.z);
        }

        writer.Close();
    }
}
