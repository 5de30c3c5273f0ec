/*
 * Drives the map editor, and the quickplay players, through Play's text commands, then checks
 * object positions, angles, texts and button states. Each test starts the game afresh, and
 * OpenEditor reaches an empty editor through three menu clicks. SaveMap builds a fixed two-block
 * map and saves it into a new temporary folder. It switches the working directory only around the
 * Save click, so the file lands there. The save and load tests read that file back, or reopen it
 * from the editor's start screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests {
    static void OpenEditor() {
        Play.Start();
        Play.Do("click Play", "click MapEditor", "click New");
    }

    static float Angle(string name) {
        return GameObject.Find(name).transform.localEulerAngles.z;
    }

    // Builds a map with two blocks (the second turned 180 degrees) and a moved spawn, saves it in a new
    // folder and returns the file.
    static string SaveMap() {
        // The working directory is kept so the finally block can restore it even if a command
        // throws; otherwise later tests would run inside the temporary folder.
        string folder = Directory.CreateTempSubdirectory().FullName, working = Directory.GetCurrentDirectory();
        OpenEditor();
        Directory.SetCurrentDirectory(folder);
        try {
            // Traced: a Normal block goes to (2,1,0). Two R press/release pairs turn the next
            // block to 180 degrees, since one pair gives 90 as the first test shows. The Bounce
            // block goes to (-3,2,0), slider value 1 selects spawn 1, and the next click moves
            // that spawn to (-7,-3).
            Play.Do("mouse 2 1 0", "press R", "release R", "press R", "release R", "click Bounce", "mouse -3 2 0", "slide SpawnSlider 1", "mouse -7 -3 0",
                "type MapName Hills", "type Author Ann", "type Password pw", "click Save");
        }
        finally {
            Directory.SetCurrentDirectory(working);
        }
        // Single throws unless the Save click wrote exactly one file into the fresh folder.
        return Directory.GetFiles(folder).Single();
    }

    [Fact]
    public void ClicksPlaceTurnAndDeleteBlocksInsideTheMapOnly() {
        OpenEditor();
        Play.Do("mouse 2 1 0");
        Assert.Equal(new Vector3(2, 1, 0), Play.Position("platform_Normal"));
        Assert.Equal(0, Angle("platform_Normal"));
        Assert.Equal(new Vector3(2, 1, 0), Play.Position("MouseFollower"));
        // One R press/release turns the next block by 90 degrees, and the rotation image shows the
        // same angle.
        Play.Do("press R", "release R", "click Bounce", "mouse -3 2 0");
        Assert.Equal(new Vector3(-3, 2, 0), Play.Position("platform_Bounce"));
        Assert.Equal(90, Angle("platform_Bounce"));
        Assert.Equal(90, Angle("RotationImage"));
        // A third number of 1 removes the block under the pointer, where 0 placed one.
        Play.Do("mouse -3 2 1");
        Assert.Null(GameObject.Find("platform_Bounce"));
        // With Bounce still selected, a left click at x 15 lies outside the map and places
        // nothing.
        Play.Do("mouse 15 0 0");
        Assert.Null(GameObject.Find("platform_Bounce"));
        // Right-clicking where no collider is, straight from the map, deletes nothing and throws nothing.
        Play.Do("mouse 0 0", "mouse 25 0 1");
        Assert.NotNull(GameObject.Find("platform_Normal"));
        Assert.DoesNotContain(Play.log, line => line.StartsWith("NullReferenceException"));
    }

    [Fact]
    public void EachClickCountsOnceWhenTheFixedStepIsLongerThanAFrame() {
        OpenEditor();
        // A fixed step of 0.04 s is longer than a frame, so frames and fixed steps no longer pair
        // up; exactly two platforms shows neither click was counted twice or lost.
        Time.fixedDeltaTime = 0.04f;
        Play.Do("mouse 2 1 0", "mouse 4 1 0");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("platform").Length);
        Play.Do("slide SpawnSlider 2", "mouse -4 -3 0");
        Assert.Equal(new Vector3(-4, -3, 0), Play.Position("Spawn2"));
        // A second click must move Spawn2 again rather than be swallowed, whatever the step
        // timing.
        Play.Do("mouse -5 -3 0");
        Assert.Equal(new Vector3(-5, -3, 0), Play.Position("Spawn2"));
    }

    [Fact]
    public void SpawnSliderMovesTheChosenSpawnAndBlockButtonsResetIt() {
        OpenEditor();
        Play.Do("slide SpawnSlider 3", "mouse 4 -2 0");
        Assert.Equal("Spawn 3", Play.Text("SpawnTitle"));
        Assert.Equal(new Vector3(4, -2, 0), Play.Position("Spawn3"));
        // While a spawn is chosen on the slider, a click moves that spawn and places no block.
        Assert.Null(GameObject.Find("platform_Normal"));

        // Choosing a block button resets the slider to 0 and the title to "Spawns". It sets the
        // builder's block to 2 for Speed, highlights only the Speed button and gives the other two
        // the default colours.
        Play.Do("click Speed");
        blockUIUpdater blocks = Play.Get<blockUIUpdater>("Editor");
        Assert.Equal(0, Play.Get<Slider>("SpawnSlider").value);
        Assert.Equal("Spawns", Play.Text("SpawnTitle"));
        Assert.Equal(2, Play.Get<builder>("Builder").block);
        Assert.Equal(blocks.colourblock, blocks.speedButton.colors);
        Assert.Equal(blocks.defaultColourblock, blocks.normalButton.colors);
        Assert.Equal(blocks.defaultColourblock, blocks.bounceButton.colors);
    }

    [Fact]
    public void TestModeAddsAPlayerAtSpawnOneAndRemovesIt() {
        OpenEditor();
        // Test mode puts TESTPLAYER on Spawn1, and D gives it the walking speed of 5.
        Play.Do("click Test", "press D");
        Assert.Equal("Stop", Play.Text("TestText"));
        Assert.Equal(Play.Position("Spawn1"), Play.Position("TESTPLAYER"));
        Assert.Equal(5, Play.Get<Rigidbody2D>("TESTPLAYER").velocity.x);
        Play.Do("click Test");
        Assert.Equal("Test", Play.Text("TestText"));
        Assert.Null(GameObject.Find("TESTPLAYER"));
    }

    [Fact]
    public void SaveWritesHeaderSpawnsAndBlocks() {
        string[] lines = File.ReadAllLines(SaveMap());
        // The header is name, author and password, then six x,y spawn pairs on 12 lines. Spawn1 is
        // (-7,-3) and the second pair (-2,-3) is left where the editor put it.
        Assert.Equal(new[] { "Hills", "Ann", "pw", "-7", "-3", "-2", "-3" }, lines.Take(7));
        // Blocks start after 3 + 12 = 15 header lines, four lines each: name, x, y and angle.
        Assert.Equal(new[] { "platform_Normal", "2", "1", "0", "platform_Bounce", "-3", "2" }, lines.Skip(15).Take(7));
        Assert.Equal("180", lines[22]);
        // 15 header lines plus 2 blocks of 4 lines give 23.
        Assert.Equal(23, lines.Length);
    }

    [Fact]
    public void SavedMapLoadsBackAndPlaysAsACustomMap() {
        string file = SaveMap();
        Play.Do("click Back", "click MapEditor", "type Path " + file, "type LoadPassword pw", "click Load");
        Assert.Null(GameObject.Find("Starting"));
        Assert.NotNull(GameObject.Find("Editor"));
        Assert.Equal(new Vector3(-7, -3, 0), Play.Position("Spawn1"));
        Assert.Equal(new Vector3(2, 1, 0), Play.Position("platform_Normal"));
        Assert.Equal(180, Angle("platform_Bounce"));

        // Map 3 is the custom-map choice; the wait lets the MapPath field appear before it is
        // typed into, as the setup tests show.
        Play.Do("click Back", "click Offline", "type Time 5", "choose Map 3", "wait 0.1", "type MapPath " + file, "click Play");
        Assert.Equal(new Vector3(-7, -3, 0), Play.Position("Player0"));
        Assert.Equal(180, Angle("platform_Bounce"));
    }

    [Fact]
    public void WrongPasswordShowsAnErrorAndPlacesNothing() {
        string file = SaveMap();
        // A wrong password keeps the editor's start screen up and shows the error instead of
        // opening the map.
        Play.Do("click Back", "click MapEditor", "type Path " + file, "type LoadPassword nope", "click Load");
        Assert.Equal("Incorrect Password", Play.Text("ErrorText"));
        Assert.Null(GameObject.Find("platform_Normal"));
        Assert.NotNull(GameObject.Find("Starting"));
    }

    [Fact]
    public void SaveAndLoadNeedEveryFieldFilled() {
        OpenEditor();
        Button save = Play.Get<Button>("Save");
        Play.Do("type MapName Hills", "type Author Ann");
        // Save stays off until name, author and password are all filled; typing an empty Author
        // turns it off again.
        Assert.False(save.interactable);
        Play.Do("type Password pw");
        Assert.True(save.interactable);
        Play.Do("type Author");
        Assert.False(save.interactable);
    }

    [Fact]
    public void QuickplayPlayersMoveStopAndJump() {
        Play.Start();
        Play.Do("click Play", "click Quickplay", "press A");
        Rigidbody2D first = Play.Get<Rigidbody2D>("player1"), second = Play.Get<Rigidbody2D>("player2");
        Assert.Equal(-5, first.velocity.x);
        Assert.Equal(-5, second.velocity.x);
        // After A is released player2 stops but player1 keeps -5, and only a D press/release
        // brings player1 to zero.
        Play.Do("release A");
        Assert.Equal(-5, first.velocity.x);
        Assert.Equal(0, second.velocity.x);
        Play.Do("press D", "release D");
        Assert.Equal(0, first.velocity.x);
        // Jumping needs contact with a platform; both players then get an upward speed of 7.
        Play.Do("touch player1 NormalPlatform", "touch player2 NormalPlatform", "press W");
        Assert.Equal(7, first.velocity.y);
        Assert.Equal(7, second.velocity.y);
    }

    [Fact]
    public void QuickplayBounceSpeedAndPauseRules() {
        Play.Start();
        // The bounce contact has already ended when W is pressed, yet the jump still gives 7 and
        // leaves isJumped false.
        Play.Do("click Play", "click Quickplay", "touch player2 BouncePlatform", "part player2 BouncePlatform", "press W");
        Rigidbody2D second = Play.Get<Rigidbody2D>("player2");
        quickplay_Player1_Movement player = Play.Get<quickplay_Player1_Movement>("player2");
        Assert.Equal(7, second.velocity.y);
        Assert.False(player.isJumped);

        Play.Do("release W", "touch player2 SpeedPlatform", "press D");
        // The speed platform doubles the walking speed from 5 to 10.
        Assert.Equal(10, second.velocity.x);
        Play.Do("release D");
        // With the level paused directly, pressing D leaves player2 standing.
        Play.Get<quickplay_LevelManager>("LevelManager").isPaused = true;
        Play.Do("press D");
        Assert.Equal(0, second.velocity.x);
    }
}
