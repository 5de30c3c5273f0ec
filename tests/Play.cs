using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example does: from scene 0, with typed commands.
static class Play {
    public static List<string> log = new List<string>();

    // The update hosts go to a closed port on this machine unless a test serves them.
    public static void Start(string hosts = "pastebin.com=http://127.0.0.1:1;www.google.com=http://127.0.0.1:1") {
        Environment.SetEnvironmentVariable("WWW_HOSTS", hosts);
        log.Clear();
        Engine.log = log.Add;
        Program.Start();
        Do("wait 0.1");
    }

    public static void Do(params string[] lines) {
        foreach (string line in lines) {
            Program.Do(line);
        }
    }

    public static T Get<T>(string name) {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Vector3 Position(string name) {
        return GameObject.Find(name).transform.position;
    }

    public static string Text(string name) {
        return Get<Text>(name).text;
    }
}
