/*
 * Plays offline matches end to end. StartMatch goes from the launch menu through the setup screen
 * into a match, seeding the random generator so the infection order repeats. The tests check
 * spawns on built-in and custom maps, timed rounds that infect and then remove players, infection
 * passing by touch, each player's controls and platform effects, and the winner screen. HandMap
 * writes a custom map file in the layout the editor saves: three header lines, six x,y spawn
 * pairs, then four lines per block.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests {
    /// <summary>
    /// Looked up afresh on every use, since the object is found by name.
    /// </summary>
    static Settings_Offline Settings { get { return Play.Get<Settings_Offline>("Settings_Offline"); } }

    // From the launch through the offline setup into the match.
    static void StartMatch(int players, int map = 0, string time = "30", string path = null) {
        Play.Start();
        // A fixed seed of 7 makes the choice of infected player repeat from run to run.
        Random.InitState(7);
        // The Players dropdown starts at two players, so index players - 2 is chosen: index 1
        // gives 3 players, as the setup test asserts. The wait gives the setup time to read the
        // fields before Play is clicked.
        Play.Do("click Play", "click Offline", "type Time " + time, "choose Players " + (players - 2), "choose Map " + map, "wait 0.1");
        if (path != null) {
            Play.Do("type MapPath " + path);
        }
        Play.Do("click Play");
    }

    // The one living infected player, by number.
    static int Infected() {
        // Six names are tried because a match has at most six players; Single throws unless
        // exactly one living player is tagged.
        return Enumerable.Range(0, 6).Single(k => GameObject.Find("Player" + k) != null && Play.Get<Tagging>("Player" + k).isTagged);
    }

    static string HandMap() {
        string path = Path.GetTempFileName();
        // Spawns run from x -5 to 5 at y -2, so Player0 goes to (-5,-2) and Player1 to (-3,-2).
        // Two blocks follow: a Normal at (0,-3) turned 0 and a Bounce at (4,1) turned 90.
        File.WriteAllLines(path, new[] { "Hand Map", "Sam", "secret", "-5", "-2", "-3", "-2", "-1", "-2", "1", "-2", "3", "-2", "5", "-2",
            "platform_Normal", "0", "-3", "0", "platform_Bounce", "4", "1", "90" });
        return path;
    }

    [Fact]
    public void SetupReachesTheSettingsAndPlayLoadsTheMatch() {
        Play.Start();
        Play.Do("click Play", "click Offline", "type Time 5", "choose Players 1", "choose Map 2", "wait 0.1");
        Assert.Equal(5, Settings.timeTillNextInfected);
        Assert.Equal(3, Settings.amountOfPlayers);
        Assert.Equal(2, Settings.map);
        Play.Do("click Play");
        Assert.NotNull(GameObject.Find("Match"));
    }

    [Fact]
    public void SetupKeepsTheLastValidTimeAndFlipsANegativeOne() {
        Play.Start();
        // Clicking Play with no time typed keeps the setup screen up.
        Play.Do("click Play", "click Offline", "click Play");
        Assert.NotNull(GameObject.Find("SetupCanvas"));
        // "-4" is taken and "four" is ignored, so the last valid value -4 stays; the assert at the
        // end shows Play flips it to 4.
        Play.Do("type Time -4", "type Time four", "wait 0.1");
        Assert.Equal(-4, Settings.timeTillNextInfected);
        // The path field exists only once map 3, the custom map, has been chosen.
        Assert.Null(GameObject.Find("MapPath"));
        Play.Do("choose Map 3", "wait 0.1", "type MapPath maps/a.map", "click Play");
        Assert.Equal(4, Settings.timeTillNextInfected);
        Assert.Equal("maps/a.map", Settings.mapPath);
    }

    [Theory]
    [InlineData(2, 0)]
    [InlineData(6, 2)]
    public void BuiltInMapPutsEachPlayerOnItsSpawn(int players, int map) {
        StartMatch(players, map);
        // A leading "/" matches only a root object, here the one named after the map number; each
        // spawn is its child "spawnK".
        Assert.NotNull(GameObject.Find("/" + map));
        for (int k = 0; k < players; k++) {
            Assert.Equal(Play.Position(map + "/spawn" + k), Play.Position("Player" + k));
        }
        // No player beyond the chosen count is created.
        Assert.Null(GameObject.Find("Player" + players));
        Assert.Equal("", Play.Text("MapInfo"));
    }

    [Fact]
    public void CustomMapFilePlacesSpawnsBlocksAndFloor() {
        StartMatch(2, 3, path: HandMap());
        Assert.Equal(new Vector3(-5, -2, 0), Play.Position("Player0"));
        Assert.Equal(new Vector3(-3, -2, 0), Play.Position("Player1"));
        Assert.Equal(new Vector3(4, 1, 0), Play.Position("platform_Bounce"));
        Assert.Equal(90, GameObject.Find("platform_Bounce").transform.localEulerAngles.z);
        Assert.Equal(0, GameObject.Find("platform_Normal").transform.localEulerAngles.z);
        // The custom map's floor is placed at y -4.9.
        Assert.Equal(new Vector3(0, -4.9f, 0), Play.Position("Floor(Clone)"));
        Assert.Equal("Custom Map\nName: Hand Map\nAuthor: Sam", Play.Text("MapInfo"));
    }

    [Fact]
    public void MissingCustomMapGoesBackToSetupWithAnError() {
        StartMatch(2, 3, path: "/no/such.map");
        Play.Do("wait 0.1");
        Assert.NotNull(GameObject.Find("SetupCanvas"));
        Assert.Equal("Can't find map", Play.Text("ErrorText"));
    }

    [Fact]
    public void RoundsInfectAndRemovePlayersUntilOneWins() {
        StartMatch(3, time: "2");
        Play.Do("wait 0.02");
        // The first infection waits about 10 s, so 9 whole seconds show just after the start.
        Assert.Equal("9 Seconds till first infected!", Play.Text("Timer"));
        Play.Do("wait 10");
        int first = Infected();
        Assert.True(Play.Get<Tagging>("Player" + first).infectedSprite.activeSelf);
        // With a round time of 2, the timer counts the next infection down from that, showing 1
        // here.
        Assert.Equal("1 Till Next Infected!", Play.Text("Timer"));
        Play.Do("wait 2");
        // At the end of a round the infected player is removed, and the selector picks a new one
        // from the two still alive.
        Assert.Null(GameObject.Find("Player" + first));
        SelectingInfected_Offline selecting = Play.Get<SelectingInfected_Offline>("Match");
        Assert.Equal(2, selecting.amountAlive);
        Assert.NotEqual(first, Infected());
        Assert.Contains(Play.log, line => line.StartsWith("NullReferenceException"));
        Play.Do("wait 2.1");
        // Substring(13) skips "Player N Won!", which is 13 characters long, so the asserted text
        // does not depend on which player won.
        Assert.Equal(" Press Space to Continue", Play.Text("Winner").Substring(13));
    }

    [Fact]
    public void DeadPlayersAreNeverPicked() {
        StartMatch(6);
        Play.Do("wait 1");
        SelectingInfected_Offline selecting = Play.Get<SelectingInfected_Offline>("Match");
        // With players 0 to 4 marked dead, all 20 picks must land on Player5.
        selecting.isPlayer0Dead = selecting.isPlayer1Dead = selecting.isPlayer2Dead = selecting.isPlayer3Dead = selecting.isPlayer4Dead = true;
        for (int i = 0; i < 20; i++) {
            selecting.UpdateInfected();
            Assert.True(selecting.Player5Infected.isTagged);
        }
    }

    [Fact]
    public void InfectionPassesOnTouchButNotOnUntilTheInfectedLeavesAContact() {
        StartMatch(3);
        Play.Do("wait 10");
        // Traced: if Player2 is infected, next is Player0 and last is Player1.
        int infected = Infected(), next = (infected + 1) % 3, last = (infected + 2) % 3;
        Play.Do("touch Player" + infected + " Player" + next);
        Assert.Equal(next, Infected());
        // The new infected may not pass it on through a contact that was already there. It must
        // part and touch again; the old carrier's infected sprite turns off.
        Play.Do("touch Player" + next + " Player" + last);
        Assert.Equal(next, Infected());
        Assert.False(Play.Get<Tagging>("Player" + infected).infectedSprite.activeSelf);
        Play.Do("part Player" + next + " Player" + last, "touch Player" + next + " Player" + last);
        Assert.Equal(last, Infected());
    }

    [Fact]
    public void PlayersMoveWithTheirOwnKeysAndPads() {
        StartMatch(6);
        // Keys and pads map to players: D steers Player0, the arrows Player1, pad 1 Player2 and
        // pad 4 Player5, so pad n steers Player n+1.
        Play.Do("press D", "press LeftArrow", "axis Controller1LeftThumbX 1", "axis Controller4LeftThumbX -1");
        Assert.Equal(5, Play.Get<Rigidbody2D>("Player0").velocity.x);
        Assert.Equal(-5, Play.Get<Rigidbody2D>("Player1").velocity.x);
        Assert.Equal(5, Play.Get<Rigidbody2D>("Player2").velocity.x);
        Assert.Equal(-5, Play.Get<Rigidbody2D>("Player5").velocity.x);
        Play.Do("release D");
        Assert.Equal(0, Play.Get<Rigidbody2D>("Player0").velocity.x);
        // A jump counts only on touching a platform's Ground child.
        Play.Do("touch Player1 platform_Normal/Ground", "press UpArrow");
        Assert.Equal(7, Play.Get<Rigidbody2D>("Player1").velocity.y);
    }

    [Fact]
    public void JumpsNeedAPlatformAndSpeedPlatformsDoubleTheSpeed() {
        StartMatch(2);
        PlayerMovement_Offline player = Play.Get<PlayerMovement_Offline>("Player0");
        // Pressing W with no platform contact gives no upward speed.
        Play.Do("press W");
        Assert.Equal(0, player.playerRig.velocity.y);
        Play.Do("touch Player0 platform_Normal/Ground", "wait 0.1", "part Player0 platform_Normal/Ground", "release W");
        Assert.Equal(7, player.playerRig.velocity.y);
        player.playerRig.velocity = Vector2.zero;
        // After the contact has ended and 0.2 s have passed, W still gives 7 and leaves isJumped
        // false.
        Play.Do("wait 0.2", "press W");
        Assert.Equal(7, player.playerRig.velocity.y);
        Assert.False(player.isJumped);

        // Touching a bounce platform's Ground sets isJumped.
        Play.Do("release W", "touch Player0 platform_Bounce/Ground", "wait 0.1", "part Player0 platform_Bounce/Ground");
        Assert.True(player.isJumped);
        Play.Do("touch Player0 platform_Speed/Ground", "wait 0.1", "part Player0 platform_Speed/Ground");
        Assert.Equal(10, player.movementSpeed);
        // A speed platform raises the speed to 10, and touching the other player sets it back to
        // 5.
        Play.Do("touch Player0 Player1", "wait 0.1");
        Assert.Equal(5, player.movementSpeed);
    }

    [Fact]
    public void WinnerIsShownAndSpaceGoesBackToTheMenu() {
        StartMatch(2, time: "1");
        Play.Do("wait 10");
        // With players 0 and 1 shown as 1 and 2, the other player's shown number is 2 - k. If
        // Player0 is infected, the text names Player 2.
        int winner = 2 - Infected();
        Play.Do("wait 1.2");
        Assert.Equal("Player " + winner + " Won! Press Space to Continue", Play.Text("Winner"));
        // canTag is cleared by hand so the assert shows that Space sets it back.
        Settings.canTag = false;
        Play.Do("press Space");
        Assert.True(Settings.canTag);
        Assert.Equal("", Settings.WinnerString);
        Assert.NotNull(GameObject.Find("MainCanvas"));
    }

    [Fact]
    public void SecondCustomMapMatchPlacesPlayersLikeTheFirst() {
        string map = HandMap();
        StartMatch(2, 3, "1", map);
        // As in the winner test, 11.2 s with a round time of 1 covers the first infection and the
        // round that ends the match. The same map is then started a second time.
        Play.Do("wait 11.2", "press Space", "release Space", "click Offline", "type Time 1", "choose Map 3", "wait 0.1", "type MapPath " + map, "click Play");
        // Player1 must again land on the second spawn pair, (-3,-2).
        Assert.Equal(new Vector3(-3, -2, 0), Play.Position("Player1"));
    }
}
