/*
 * Loads a custom map file from the path typed into an input field, but only if the file's third
 * line matches the typed password. The file begins with name, author and password lines, then
 * twelve x and y lines for six spawn points in order, then repeated four-line groups of prefab
 * name, x, y and z rotation until the end of the file. Spawns are moved onto spawnMover's Spawns
 * array, and each block is made from Prefabs/Blocks/ plus its name. On success the editor and
 * spawn panels are shown and the starting panel is hidden; on a mismatch errorPopUp reports it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class mapLoading : MonoBehaviour {
    public string mapName, mapAuthor, mapPassword;
    
    public float spawn0x, spawn0y, spawn1x, spawn1y, spawn2x, spawn2y, spawn3x, spawn3y, spawn4x, spawn4y, spawn5x, spawn5y;
    public float tempx, tempy, tempRotation;
    
    public string tempName;
    public bool keepReading = true;

    public GameObject tempGam;

    public InputField filepath, password;

    public GameObject Starting, Editor, Spawns;

    public spawnMover spawns;

    public errorPopUp error;

    public void LoadMap () {
        // A missing file makes OpenText throw. A line that is not a number makes float.Parse
        // throw, after any earlier steps have already run.
        FileInfo theSourceFile = new FileInfo(filepath.text);
        using StreamReader reader = theSourceFile.OpenText();

        mapName = reader.ReadLine();
        mapAuthor = reader.ReadLine();
        mapPassword = reader.ReadLine();

        if (mapPassword == password.text) {
        Editor.SetActive(true);
        Spawns.SetActive(true);

        spawn0x = float.Parse(reader.ReadLine());
        spawn0y = float.Parse(reader.ReadLine());

        spawn1x = float.Parse(reader.ReadLine());
        spawn1y = float.Parse(reader.ReadLine());
        
        spawn2x = float.Parse(reader.ReadLine());
        spawn2y = float.Parse(reader.ReadLine());
        
        spawn3x = float.Parse(reader.ReadLine());
        spawn3y = float.Parse(reader.ReadLine());
        
        spawn4x = float.Parse(reader.ReadLine());
        spawn4y = float.Parse(reader.ReadLine());
        
        spawn5x = float.Parse(reader.ReadLine());
        spawn5y = float.Parse(reader.ReadLine());

        spawns.Spawns[0].transform.position = new Vector2(spawn0x, spawn0y);
        spawns.Spawns[1].transform.position = new Vector2(spawn1x, spawn1y);
        spawns.Spawns[2].transform.position = new Vector2(spawn2x, spawn2y);
        spawns.Spawns[3].transform.position = new Vector2(spawn3x, spawn3y);
        spawns.Spawns[4].transform.position = new Vector2(spawn4x, spawn4y);
        spawns.Spawns[5].transform.position = new Vector2(spawn5x, spawn5y);

        // A null line at the end of the file ends the loop. A file that ends part-way through a
        // group passes null to float.Parse, which throws.
        keepReading = true;
        while (keepReading == true) {
            tempName = reader.ReadLine();
            
            if (tempName == null) {
                keepReading = false;
                break;
            }

            tempx = float.Parse(reader.ReadLine());
            tempy = float.Parse(reader.ReadLine());
            tempRotation = float.Parse(reader.ReadLine());

            Instantiate(Resources.Load("Prefabs/Blocks/" + tempName));
            // The block is found by its "(Clone)" name and renamed at the end of each pass, so the
            // next lookup for the same name finds only the new block.
            tempGam = GameObject.Find(tempName + "(Clone)");
            tempGam.transform.position = new Vector2(tempx, tempy);

            // The stored value is the block's z angle in degrees.
            if (tempRotation != 0) {
                tempGam.transform.localEulerAngles = new Vector3(0, 0, tempRotation);
            }

            else {
                tempGam.transform.localEulerAngles = new Vector3(0, 0, 0);
            }

            tempGam.name = tempName;
        }

        Starting.SetActive(false);
        }

        else {
            error.Error("Incorrect Password");
        }

        reader.Close();
    }
}
