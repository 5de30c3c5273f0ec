using UnityEngine;
using System.Diagnostics;
//Open Web Links
public class OpenURL : MonoBehaviour {

    //Open URL
    public void OpenWebsite(string URL) {
        // Process.Start hands the string to the operating system to open.
        Process.Start(new ProcessStartInfo(URL) { UseShellExecute = true });
    }
   
}
