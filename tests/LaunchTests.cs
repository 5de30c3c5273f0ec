/*
 * Covers launch and menu behaviour. The Lift_0 mover is driven frame by frame with no game
 * started. The update checker talks to a local HTTP server reached through host=address pairs
 * given to Play.Start. The tests also check the choice between update and main canvas, the music
 * player, the menu buttons that load scenes, the error pop-up and the website button. Serve
 * answers from a path-to-body dictionary on a background loop. The using blocks dispose each
 * server as soon as Play.Start returns, and only after that are the results read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LaunchTests {
    /// <summary>
    /// Paths under which the served dictionaries place the version and changelog bodies.
    /// </summary>
    const string Version = "/raw/ZVdRakkq", Changelog = "/raw/RBRsG5B1";

    // Serves the given paths on this machine; any other path is a 404.
    static HttpListener Serve(Dictionary<string, string> files, out string address) {
        // Port 0 lets the system pick a free port; the probe is stopped straight away so the
        // HttpListener can bind that same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(address + "/");
        listener.Start();
        // Each request gets its mapped body with status 200, or the text "missing" with 404, until
        // the listener stops listening.
        Task.Run(() => {
            while (listener.IsListening) {
                HttpListenerContext context = listener.GetContext();
                string body;
                context.Response.StatusCode = files.TryGetValue(context.Request.Url.AbsolutePath, out body) ? 200 : 404;
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body ?? "missing"));
                context.Response.Close();
            }
        });
        return listener;
    }

    static void StartServed(string version) {
        string address;
        // Both documents are served here, so the only thing that changes between callers is the
        // version text.
        using (Serve(new Dictionary<string, string> { ["/"] = "home", [Version] = version, [Changelog] = "Fixed tagging" }, out address)) {
            Play.Start("pastebin.com=" + address);
        }
    }

    [Fact]
    public void LiftGoesDownTurnsAtTheBottomAndClimbsToTheTop() {
        // No game is started; the lift and its three points are built directly on a reset engine.
        Engine.Reset();
        Lift_0 lift = new GameObject("Lift").AddComponent<Lift_0>();
        lift.lift = new GameObject("Platform").transform;
        lift.liftBottom = new GameObject("Bottom").transform;
        lift.liftTop = new GameObject("Top").transform;
        lift.liftBottom.position = new Vector2(0, -1);
        lift.liftTop.position = new Vector2(0, 1);

        // The asserted heights fit one unit a second from y 0. At 0.5 s it is at -0.5. It reaches
        // -1 at 1 s and turns, so at 1.5 s it is climbing at -0.5. It reaches +1 at 3 s and turns
        // again, so at 3.5 s it is falling at 0.5.
        Engine.Run(0.5f);
        Assert.Equal(-0.5f, lift.lift.position.y, 0.1f);
        Engine.Run(1f);
        Assert.Equal(-0.5f, lift.lift.position.y, 0.1f);
        Assert.True(lift.isMovingUp);
        Engine.Run(2f);
        Assert.Equal(0.5f, lift.lift.position.y, 0.1f);
        Assert.False(lift.isMovingUp);
    }

    [Fact]
    public void UpdateCheckWithNoInternetGoesOfflineAndPlayOpensTheMenu() {
        // Play.Start is given no host mapping here, so the checks end in offline mode.
        Play.Start();
        Assert.StartsWith("There is no internet connect.", Play.Text("Info"));
        Assert.Equal("Offline Mode", Play.Text("PlayText"));
        Updater updater = Play.Get<Updater>("UpdateChecker");
        Assert.False(updater.isOnline);
        Assert.Equal("1.0", updater.currentVersion);

        Play.Do("click Play");
        Assert.NotNull(GameObject.Find("MainCanvas"));
    }

    [Theory]
    [InlineData(true, true, false, "Found Connection to internet. Please Check your internet for pastebin.com")]
    [InlineData(false, true, true, "Connected to update servers")]
    [InlineData(false, false, true, "There has been an error reseaving the version")]
    [InlineData(false, true, false, "There has been an error reseaving the changelog")]
    public void UpdateCheckBranches(bool pastebinDown, bool versionServed, bool changelogServed, string info) {
        Dictionary<string, string> files = new Dictionary<string, string> { ["/"] = "home" };
        if (versionServed) {
            files[Version] = "2.0";
        }
        if (changelogServed) {
            files[Changelog] = "Fixed tagging";
        }
        string address;
        using (Serve(files, out address)) {
            // Nothing normally listens on loopback port 1, so requests mapped there fail while the
            // other host is still served.
            Play.Start((pastebinDown ? "pastebin.com=http://127.0.0.1:1" : "pastebin.com=" + address) + ";www.google.com=" + address);
        }
        Assert.Equal(info, Play.Text("Info"));
        Updater updater = Play.Get<Updater>("UpdateChecker");
        // The checker counts as online only when both version and changelog were fetched, so the
        // first row stays offline even with the version served.
        bool online = versionServed && changelogServed;
        Assert.Equal(online, updater.isOnline);
        Assert.Equal(online ? "Play" : "Offline Mode", Play.Text("PlayText"));
        Assert.Equal("1.0", updater.currentVersion);
        if (online) {
            Assert.Equal("2.0", updater.updatedVersion);
            Assert.Equal("Fixed tagging", updater.changelog);
        }
    }

    [Fact]
    public void AnotherVersionOnlineShowsTheUpdateCanvas() {
        // A served version of 2.0 differs from the built-in 1.0, so Play leads to the update
        // canvas.
        StartServed("2.0");
        Play.Do("click Play");
        Assert.Null(GameObject.Find("MainCanvas"));
        Assert.StartsWith("Your Version: 1.0\nUpdated Version: 2.0", Play.Text("Version"));
        Assert.Equal("Fixed tagging", Play.Text("ChangeLog"));
    }

    [Fact]
    public void SameVersionOrOfflineShowsTheMainCanvas() {
        StartServed("1.0");
        Play.Do("click Play");
        Assert.Null(GameObject.Find("UpdateCanvas"));
        Assert.StartsWith("You game is uptodate", Play.Text("Version2"));

        // A second start with no host mapping checks the offline path in the same test.
        Play.Start();
        Play.Do("click Play");
        Assert.Null(GameObject.Find("UpdateCanvas"));
        Assert.StartsWith("You are in offline mode", Play.Text("Version2"));
    }

    [Fact]
    public void MusicShowsTheSongPlaysOnAndFollowsTheVolumeSlider() {
        Play.Start();
        Play.Do("click Play", "wait 0.1");
        SoundManager sound = Play.Get<SoundManager>("Music");
        Assert.Equal("Song: First Song", Play.Text("Song"));
        // The asserts show the track moving to the second song after 91 s and back to the first
        // after a further 60, so the list wraps around.
        Play.Do("wait 91");
        Assert.Equal("Song: Second Song", Play.Text("Song"));
        Assert.True(sound.soundTrack[1].isPlaying);
        Play.Do("wait 60");
        Assert.Equal("Song: First Song", Play.Text("Song"));

        // A slider value of 30 shows as the whole number 30 and becomes an audio volume of 30 /
        // 100 = 0.3.
        Play.Do("slide Volume 30");
        Assert.Equal(0.3f, sound.soundTrack[0].volume, 0.001f);
        Assert.Equal(30, sound.voloume);
        Assert.Equal("Volume: 30", Play.Text("VolumeText"));
    }

    [Fact]
    public void MenuButtonsLoadScenesShowPanelsAndQuit() {
        Play.Start();
        // These objects are captured before any scene change; the Same asserts show each survives
        // every scene load as the very same object.
        GameObject music = GameObject.Find("Music"), settings = GameObject.Find("Settings_Offline"), updater = GameObject.Find("UpdateChecker");
        Play.Do("click Play", "click ShowPanel");
        Assert.NotNull(GameObject.Find("Panel"));
        Play.Do("click HidePanel");
        Assert.Null(GameObject.Find("Panel"));

        foreach (string[] path in new[] { new[] { "Offline", "SetupCanvas" }, new[] { "MapEditor", "Starting" }, new[] { "Quickplay", "LevelManager" } }) {
            Play.Do("click " + path[0]);
            Assert.NotNull(GameObject.Find(path[1]));
            Assert.Same(music, GameObject.Find("Music"));
            Assert.Same(settings, GameObject.Find("Settings_Offline"));
            Assert.Same(updater, GameObject.Find("UpdateChecker"));
            // LoadScene only records the index and Engine.Frame applies it, which is what makes
            // the next pass's click available.
            SceneManager.LoadScene(1);
            Engine.Frame();
        }

        // Quit(true) leaves the engine running, while the Quit button does end it.
        Play.Get<ClosingAppliaction>("MainCanvas").Quit(true);
        Assert.False(Engine.quit);
        Play.Do("click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ErrorPopUpCloseButtonDestroysThePopUp() {
        Play.Start();
        Play.Do("click Play", "click MapEditor");
        GameObject.Find("Starting").GetComponent<errorPopUp>().Error("Something broke");
        Assert.Equal("Something broke", Play.Text("ErrorText"));
        Play.Do("click Close");
        // The pop-up is an instantiated prefab, hence the "(Clone)" name.
        Assert.Null(GameObject.Find("ErrorPopUp(Clone)"));
    }

    [Fact]
    public void WebsiteButtonHandsTheAddressToTheSystemOpener() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // A fake xdg-open placed first on PATH writes its first argument to the file "opened". The
        // address the button hands out can then be read back.
        File.WriteAllText(folder + "/xdg-open", "#!/bin/sh\necho \"$1\" > \"" + folder + "/opened\"\n");
        File.SetUnixFileMode(folder + "/xdg-open", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
        try {
            Play.Start();
            Play.Do("click Play", "click Website");
            // The file is polled for up to 100 × 50 ms = 5 s; the extra sleep gives the echo time
            // to finish writing before it is read.
            for (int i = 0; i < 100 && !File.Exists(folder + "/opened"); i++) {
                Thread.Sleep(50);
            }
            Thread.Sleep(50);
            Assert.Equal(Scenes.Website, File.ReadAllText(folder + "/opened").Trim());
        }
        finally {
            // PATH is put back even if the test fails, so later tests find the real programs.
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }
}
