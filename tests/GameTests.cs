// One test a job of the game, played through the scenes that the start program builds and the
// input lines it takes, read where a player would see the result.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests drive one static engine (objects, input, Time, the loaded scene) that keeps running
/// from test to test. That is why the assembly turns parallel runs off, and why each test loads
/// scene 0 before it plays.
/// </summary>
public class GameTests
{
    static void Play(params string[] lines)
    {
        foreach (var line in lines) Scenes.Play(line);
    }

    /// <summary>
    /// This finds hidden objects too, unlike GameObject.Find. A destroyed object has left
    /// Engine.objects, so looking it up gives null.
    /// </summary>
    static GameObject Get(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    static string Text(string label) => Get(label).GetComponent<TextMeshProUGUI>().text;
    static Vector3 At(string name) => Get(name).transform.position;
    /// <summary>
    /// This throws KeyNotFoundException if the script has never set that value.
    /// </summary>
    static object Anim(string player, string value) => Get(player).GetComponent<Animator>().values[value];
    static bool Shown(string name) => Get(name).activeSelf;

    /// <summary>From the main menu into the game; player 1 takes the given role after the coin toss.</summary>
    static void StartGame(string player1 = "Chaser")
    {
        // Play runs no frame while hasQuit is set, so a quit left over from an earlier test is
        // cleared first.
        Application.hasQuit = false;
        Scenes.Open(0);
        // The click's frame loads the game scene at its end, and the next 20 frames (0.4 s) run
        // Awake, Start and the coin toss. The tags set next override the toss, so the test knows
        // who chases.
        Play("click Menu Game", "x20");
        Get("Player1").tag = player1;
        Get("Player2").tag = player1 == "Chaser" ? "Runner" : "Chaser";
    }

    [Fact]
    public void MenusLoadScenesAndQuit()
    {
        Scenes.Open(0);
        // Starting the game has to put the time scale back to 1.
        Time.timeScale = 0;
        Play("click Menu Game");
        Assert.Equal("GameScene", UnityEngine.SceneManagement.SceneManager.loaded);
        Assert.Equal(1, Time.timeScale);
        Play("click Canvas GoToMenu");
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.loaded);
        Play("click Menu Game");
        var before = Get("Player1");
        Play("click Canvas Replay");
        Assert.Equal("GameScene", UnityEngine.SceneManagement.SceneManager.loaded);
        // Replay rebuilds the scene, so Player1 is a new object.
        Assert.NotSame(before, Get("Player1"));
        Application.hasQuit = false;
        Play("click Canvas QuitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void CoinTossSetsRolesAndSpaceHidesIt()
    {
        Application.hasQuit = false;
        Scenes.Open(0);
        // The click loads the scene. The empty line is the scene's first frame, by the end of
        // which exactly one coin face is shown.
        Play("click Menu Game", "");
        Assert.NotEqual(Shown("Heads"), Shown("Tails"));
        Assert.Equal(Shown("Heads") ? "Runner" : "Chaser", Get("Player1").tag);
        Assert.Equal(Shown("Heads") ? "Chaser" : "Runner", Get("Player2").tag);
        // The role labels are compared one frame later.
        Play("");
        Assert.Equal(Get("Player1").tag, Text("P1Role"));
        Assert.Equal(Get("Player2").tag, Text("P2Role"));
        Play("Space");
        Assert.False(Shown("Heads") || Shown("Tails"));
    }

    /// <summary>One player's controls: turn, walk 5 a second, run 10, prone stops, crouch, jump on the ground only.</summary>
    static void WalksRunsGoesProneCrouchesAndJumps(string player, string walk, float way, string run, string prone, string crouch, string jump)
    {
        StartGame();
        // Ten frames turn the player toward the walk: yaw 90 for +x and 270 for -x, since
        // eulerAngles stay in 0 to 360.
        Play("x10 " + walk);
        Assert.Equal(way > 0 ? 90 : 270, Get(player).transform.eulerAngles.y);
        float x = At(player).x;
        // 25 frames of 0.02 s make 0.5 s, so walking at 5 a second covers 2.5. 25 more frames
        // running at 10 add 5, for 7.5 from the same start x. Precision 2 compares to two
        // decimals.
        Play("x25 " + walk);
        Assert.Equal(x + 2.5f * way, At(player).x, 2);
        Assert.Equal(1f, Anim(player, "Speed"));
        Play($"x25 {walk} {run}");
        Assert.Equal(x + 7.5f * way, At(player).x, 2);
        Assert.Equal(true, Anim(player, "isRunning"));
        // Two frames to go prone; walking for the next ten frames must then not move the player.
        Play("x2 " + prone);
        x = At(player).x;
        Play($"x10 {prone} {walk}");
        Assert.Equal(x, At(player).x, 2);
        Assert.Equal(true, Anim(player, "isProne"));
        // The empty frame releases prone, so the crouch key is a fresh press.
        Play("", crouch);
        Assert.Equal(false, Anim(player, "isProne"));
        Assert.Equal(true, Anim(player, "isCrouched"));
        Play("x2 " + jump);
        Assert.Equal(true, Anim(player, "jumped"));
        Play("x20");
        // After 0.4 s the centre is above 1.5, having started at 1 on the ground.
        Assert.True(At(player).y > 1.5f);
        // The second jump comes while the player is still in the air, followed by 1.2 s to land. y
        // is back at about 1, compared to one decimal.
        Play(jump, "x60");
        Assert.Equal(1, At(player).y, 1);
    }

    [Fact]
    public void Player1Moves() => WalksRunsGoesProneCrouchesAndJumps("Player1", "Hor2=1", 1, "LeftShift", "X", "LeftControl", "Space");

    [Fact]
    public void Player2Moves() => WalksRunsGoesProneCrouchesAndJumps("Player2", "Horizontal=-1", -1, "Run", "Prone", "Crouch", "Jump");

    [Fact]
    public void PlayersSpawnAndComeBackAfterFallingOff()
    {
        Scenes.Open(0);
        Play("click Menu Game", "");
        Assert.Equal(At("Spawn1").x, At("Player1").x);
        Assert.True(At("Player1").y > At("Spawn1").y + 1);
        Assert.Equal(At("Spawn2").x, At("Player2").x);
        Assert.True(At("Player2").y > At("Spawn2").y + 1.5f);
        // Each player walks outward for 2 s, which is up to 10 units at 5 a second from ±3, past
        // the ground's edge at 10.5. Then 1.2 s lets each fall and return to its spawn's x and z.
        Play("x100 Hor2=-1 Horizontal=1", "x60");
        foreach (var (player, spawn) in new[] { ("Player1", "Spawn1"), ("Player2", "Spawn2") })
        {
            Assert.Equal(At(spawn).x, At(player).x);
            Assert.Equal(At(spawn).z, At(player).z);
            Assert.InRange(At(player).y, 0.9f, 2f);
        }
    }

    [Fact]
    public void ChaserInRangeTagsWithJOrTag2()
    {
        StartGame();
        // At 6 apart, J is out of the range of 2 and changes nothing.
        Play("J", "");
        Assert.Equal("Chaser", Get("Player1").tag);
        // 0.9 s of walking toward Player2 brings Player1 within the range of 2, and then J tags.
        Play("x45 Hor2=1", "J", "");
        Assert.Equal("Runner", Get("Player1").tag);
        Assert.Equal("Chaser", Get("Player2").tag);
        Assert.Equal("1", Text("P1Score"));
        Assert.True(Get("TimerBar").GetComponent<Image>().fillAmount > 0.999f);
        Assert.Equal(At("Spawn1").x, At("Player1").x);
        Assert.Equal(At("Spawn2").x, At("Player2").x);
        Assert.Contains("tag", Get("Player1").GetComponent<AudioSource>().played);
        // Player2 is now Chaser, but after the respawn the players are 6 apart again, so Tag2
        // fails and the score stays 0.
        Play("Return", "Tag2", "");
        Assert.Equal("Runner", Get("Player1").tag);
        Assert.Equal("0", Text("P2Score"));
        Play("x45 Horizontal=-1", "Tag2", "");
        Assert.Equal("Chaser", Get("Player1").tag);
        Assert.Equal("1", Text("P2Score"));
    }

    [Fact]
    public void RunnerScoresAfterARoundAndPauseStopsTheRoundClock()
    {
        StartGame("Runner");
        // 6000 frames make 120 s of game time.
        Play("x6000");
        Assert.Equal("1", Text("P1Score"));
        Assert.Equal("0", Text("P2Score"));
        Assert.True(Get("TimerBar").GetComponent<Image>().fillAmount > 0.99f);
        // Pause, then wait 1.2 s, by which time the time scale has reached 0 (see the pause test).
        // The 100 frames after that must leave the bar where it was.
        Play("Escape", "x60");
        float bar = Get("TimerBar").GetComponent<Image>().fillAmount;
        Play("x100");
        Assert.Equal(bar, Get("TimerBar").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void FivePointsShowTheWinnerAndATieShowsNone()
    {
        StartGame();
        var manager = Get("Manager").GetComponent<TaggingAndScoringManager>();
        // The points are given directly, five times, followed by one frame for the scripts to
        // react.
        for (int i = 0; i < 5; i++) manager.playerTwoScore();
        Play("");
        Assert.True(Shown("GameOver"));
        Assert.Equal("2", Text("Winner"));
        Assert.False(Shown("Music"));
        // Two more minutes add no points and no second sound: the manager's source has played only
        // once.
        Play("x6000");
        Assert.Equal("5", Text("P2Score"));
        Assert.Single(Get("Manager").GetComponent<AudioSource>().played);
        StartGame();
        manager = Get("Manager").GetComponent<TaggingAndScoringManager>();
        // Five points each makes a tie: no winner and no game-over screen, though the music still
        // stops.
        for (int i = 0; i < 5; i++) { manager.playerOneScore(); manager.playerTwoScore(); }
        Play("");
        Assert.False(Shown("GameOver"));
        Assert.Equal("", Text("Winner"));
        Assert.False(Shown("Music"));
    }

    [Fact]
    public void RoundScoringLabelsCountTheRunnersRounds()
    {
        StartGame("Runner");
        // 6010 frames make 120.2 s, just past the 120 s used in the round test above.
        Play("x6010");
        Assert.Equal("1", Text("P1Round"));
        Assert.Equal("0", Text("P2Round"));
    }

    [Fact]
    public void ChaserTouchingTheRunnerTakesTheRunnerRoleWithQ()
    {
        StartGame();
        Play("Q");
        Assert.Equal("Chaser", Get("Player1").tag);
        // Walking in and back out before pressing Q leaves the roles unchanged; only Q pressed
        // while touching swaps them.
        Play("x50 Hor2=1", "x50 Hor2=-1", "Q", "");
        Assert.Equal("Chaser", Get("Player1").tag);
        Play("x50 Hor2=1", "Q", "");
        Assert.Equal("Runner", Get("Player1").tag);
        Assert.Equal("Chaser", Get("Player2").tag);
        Assert.Equal("Runner", Text("P1Role"));
    }

    [Fact]
    public void PortalSendsThePlayerToTheExit()
    {
        StartGame();
        // 42 frames (0.84 s) of walking +z from z 0 bring Player1 to the portal at z 5. The player
        // lands on the exit's x, up to 0.5 beyond its z, and the portal's source plays the
        // teleport clip.
        Play("x42 Vert2=1");
        Assert.Equal(At("PortalExit").x, At("Player1").x);
        Assert.InRange(At("Player1").z, At("PortalExit").z, At("PortalExit").z + 0.5f);
        Assert.Contains("teleport", Get("Portal").GetComponent<AudioSource>().played);
    }

    [Fact]
    public void PauseHidesPlayersAndTimerThenFreezesAndResumes()
    {
        StartGame();
        // Escape hides the players and the timer at once, but the time scale drops to 0 only
        // within the next 50 frames.
        Play("Escape");
        Assert.True(Shown("PausePanel") && Shown("PauseBackground"));
        Assert.False(Shown("Player1") || Shown("Player2") || Shown("Timer"));
        Assert.Equal(1, Time.timeScale);
        Play("x50");
        Assert.Equal(0, Time.timeScale);
        Play("Escape");
        Assert.False(Shown("PausePanel") || Shown("PauseBackground"));
        Assert.True(Shown("Player1") && Shown("Player2") && Shown("Timer"));
        Assert.Equal(1, Time.timeScale);
        Play("Escape", "click PauseMenu Resume");
        Assert.True(Shown("Player1") && !Shown("PausePanel"));
        // Quitting from the pause menu loads the menu and sets the time scale back to 1.
        Play("Escape", "x60", "click PauseMenu QuitGame");
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.loaded);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GamepadMenuMovesTheHighlightAndSubmits()
    {
        StartGame();
        Play("Options");
        Assert.True(Shown("GamepadMenu"));
        Play("DPadY=-1");
        Assert.True(Shown("Entry1"));
        Play("Submit");
        Assert.False(Shown("GamepadMenu") || Shown("PauseBackground") || Shown("PausePanel"));
        Assert.True(Shown("Player1"));
        // The console is captured to look for the Options! line. The empty lines put DPadY back to
        // 0, so each move is a new press.
        var log = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(log);
        Play("Options", "DPadY=-1", "", "DPadY=-1", "Submit", "", "DPadY=1", "", "DPadY=1");
        System.Console.SetOut(console);
        Assert.Contains("Options!", log.ToString());
        Assert.True(Shown("Entry3") && !Shown("Entry1"));
        Play("Submit");
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.loaded);
    }

    [Fact]
    public void MatchTimerEndsTheGameOrShowsThePauseWhenStillPaused()
    {
        StartGame("Runner");
        // 30000 frames make 600 s. Once time is up the scale is 0, so time no longer advances and
        // the round labels stop changing.
        Play("x30000");
        Assert.True(Shown("TimesUp") && Shown("TimesUpBackground"));
        Assert.Equal(0, Time.timeScale);
        string rounds = Text("P1Round") + Text("P2Round");
        Play("x6000");
        Assert.Equal(rounds, Text("P1Round") + Text("P2Round"));
        StartGame();
        // With the pause flag still set when the match time ends, the pause panel shows instead of
        // the time-up screen.
        PauseMenu.GameIsPaused = true;
        Play("x30000");
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("TimesUp"));
    }

    [Fact]
    public void CamerasFollowTheirPlayers()
    {
        StartGame();
        // Each camera's offset from its player has to stay within 1e-4 while both players move.
        // Player2 walking on z checks a second axis.
        var offsets = new[] { At("Camera1") - At("Player1"), At("Camera2") - At("Player2") };
        Play("x30 Hor2=1 Vertical=-1");
        Assert.True(Vector3.Distance(offsets[0], At("Camera1") - At("Player1")) < 1e-4);
        Assert.True(Vector3.Distance(offsets[1], At("Camera2") - At("Player2")) < 1e-4);
        Assert.NotEqual(0, At("Player2").z);
    }

    [Fact]
    public void PropsMoveAndATouchedBarrelGoes()
    {
        StartGame();
        // Right after the start, the chest has triggered open and the water's offset is exactly
        // half of Time.time.
        Assert.Equal("open", Get("Chest").GetComponent<Animator>().trigger);
        Assert.Equal(Time.time * 0.5f, Get("Water").GetComponent<Renderer>().material.mainTextureOffset.y);
        float pickup = Get("Pickup").transform.eulerAngles.y, wheel = Get("Wheel").transform.eulerAngles.x;
        // Player2 walks +z into the barrel that stands on its x.
        Play("x45 Vertical=1");
        Assert.NotEqual(pickup, Get("Pickup").transform.eulerAngles.y);
        Assert.NotEqual(wheel, Get("Wheel").transform.eulerAngles.x);
        // The chest closes after more frames and opens again later. Barrel is gone by then, while
        // the untouched Barrel2 remains.
        Play("x55");
        Assert.Equal("close", Get("Chest").GetComponent<Animator>().trigger);
        Play("x100");
        Assert.Equal("open", Get("Chest").GetComponent<Animator>().trigger);
        Assert.Null(Get("Barrel"));
        Assert.NotNull(Get("Barrel2"));
    }
}
