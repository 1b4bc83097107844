/*
 * Each job plays the game through Game.Command and checks its screen text, PlayerPrefs or the
 * captured console output. xUnit builds a new instance for each test. The constructor points
 * PlayerPrefs at a fresh empty file, resets the static time scale, captures console output and
 * loads the play scene directly. Catch and Play shape commands the way a player would issue them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs, played through the host's commands; one at a time, as the engine's state is shared.
public class GameTests
{
    /// <summary>
    /// The Game constructor registers the scenes and loads "Start". The constructor below then
    /// replaces it with "fruit catch".
    /// </summary>
    readonly Game game = new Game();
    readonly StringWriter log = new StringWriter();
    GameObject item;

    public GameTests()
    {
        // The temp file is empty, so PlayerPrefs reads no lines and every key starts absent, with
        // GetInt returning 0.
        PlayerPrefs.path = Path.GetTempFileName();
        // A test that pauses leaves the static scale at 0, so it is reset here.
        Time.timeScale = 1;
        // The log catches sound names from AudioSource.Play and any exception text from
        // MonoBehaviour.Send.
        Console.SetOut(log);
        Engine.Load("fruit catch");
    }

    string Play(string scene, params string[] commands)
    {
        Engine.Load(scene);
        // ToList runs every command in order before Last picks the final screen.
        return commands.Select(game.Command).ToList().Last();
    }

    // Drops an item with G or B, drags the catcher under it and waits, as a player would.
    string Catch(string key, string tag, string wait = "1.7")
    {
        game.Command("press " + key);
        // Instantiate appends to Engine.objects, so Last is the copy just dropped.
        item = GameObject.FindGameObjectsWithTag(tag).Last();
        // This inverts the camera mapping: an item at x 2.5 gives 960 + 270 = 1230.
        game.Command("drag " + (960 + item.transform.position.x * 108));
        // An item at y 7 meets the catcher once it is within 1 unit of −4.5, after falling 10.5
        // units. That takes √(2 × 10.5 / 9.81) ≈ 1.46 s, within the default 1.7.
        return game.Command("wait " + wait);
    }

    [Fact]
    public void StartScreenOpensAndClosesTheRulesAndStarts()
    {
        Assert.Equal("Start; rule_panel: ", Play("Start", "click rules"));
        Assert.Equal("Start", game.Command("click close_rules"));
        Assert.StartsWith("loding", game.Command("click start"));
    }

    [Fact]
    public void CountdownGoesOneASecondThenPlays()
    {
        Assert.Equal("loding; 2: 2; 1: 1", Play("loding", "wait 1.1"));
        Assert.Equal("loding; 1: 1", game.Command("wait 1"));
        Assert.StartsWith("fruit catch", game.Command("wait 1"));
    }

    [Fact]
    public void SpawnerDropsOneASecondAndOnGAndB()
    {
        var shown = Play("fruit catch", "press G", "press B", "wait 1.05");
        // The last object listed is the newest, made by the one-a-second drop at y 7.0.
        Assert.Matches(@"; good\d \(.*; bad\d \(.*; (good|bad)\d \(-?\d\.\d, 7\.0\)$", shown);
    }

    [Fact]
    public void CatcherMovesByKeysAndPointerWithinEight()
    {
        // Moving 5 units in 0.5 s is 10 units/s. Later, 1 − 15 clamps to −8, −8 + 20 clamps to 8,
        // and drag 0 maps to −8.9, which clamps to −8.
        Assert.Contains("catcher (5.0, -4.5)", game.Command("hold D 0.5"));
        Assert.Contains("catcher (1.0, -4.5)", game.Command("drag 1068"));
        Assert.Contains("catcher (-8.0, -4.5)", game.Command("hold LeftArrow 1.5"));
        Assert.Contains("catcher (8.0, -4.5)", game.Command("hold RightArrow 2"));
        Assert.Contains("catcher (-8.0, -4.5)", game.Command("drag 0"));
        Assert.Contains("catcher (8.0, -4.5)", game.Command("drag 1920"));
    }

    [Fact]
    public void GoodCatchScoresAndBadCatchTakesAHeart()
    {
        Assert.Contains("score: 1", Catch("G", "good"));
        Assert.Equal(1, PlayerPrefs.GetInt("playerScore"));
        Assert.Contains("good_sound", log.ToString());
        Engine.Load("fruit catch");
        Catch("B", "bad");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("heart").Length);
        Assert.Equal(0, PlayerPrefs.GetInt("playerScore"));
        Assert.Contains("bad_sound", log.ToString());
    }

    [Fact]
    public void ItemGoesAtTheFloorOrJustAfterACatch()
    {
        game.Command("press G");
        item = GameObject.FindGameObjectsWithTag("good").Last();
        // The catcher goes to the far side, so the item misses and reaches the floor at y −10.
        game.Command(item.transform.position.x > 0 ? "drag 0" : "drag 1920");
        game.Command("wait 2");
        Assert.DoesNotContain(item, Engine.objects);
        // Caught at 1.47 s, the item stays 0.2 s in the catcher.
        Engine.Load("fruit catch");
        Assert.Contains("score: 1", Catch("G", "good", "1.5"));
        Assert.Contains(item, Engine.objects);
        game.Command("wait 0.2");
        Assert.DoesNotContain(item, Engine.objects);
    }

    [Fact]
    public void BestScoreIsSavedAndSurvivesARestart()
    {
        Assert.Contains("best: 1", Catch("G", "good"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestScore"));
        Assert.Contains("best: 1", Play("fruit catch", "wait 0"));
    }

    [Fact]
    public void NoHeartLeftEndsTheGame()
    {
        // The loop stops once the scene changes, because Catch then finds no bad items.
        for (int i = 0; i < 3 && SceneManager.activeScene == "fruit catch"; i++)
            Catch("B", "bad");
        Assert.Equal("over", SceneManager.activeScene);
    }

    [Fact]
    public void GameOverShowsLastAndBestScore()
    {
        // With no saved keys, the score reads 0 and the best shows its fixed text.
        Assert.Equal("over; this_score: 0; high_score: 暫無紀錄", Play("over", "wait 0"));
        PlayerPrefs.SetInt("playerScore", 4);
        PlayerPrefs.SetInt("HighestScore", 9);
        Assert.Equal("over; this_score: 4; high_score: 9", Play("over", "wait 0"));
    }

    [Fact]
    public void GameOverMenuGoesHomeRetriesAndCloses()
    {
        Assert.StartsWith("Start", Play("over", "click home"));
        Assert.StartsWith("loding", Play("over", "click retry"));
        Play("over", "click close");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void PKeyPausesAndResumes()
    {
        Assert.Contains("pause_screen: ; Pause_btn_Text: 繼續", game.Command("press P"));
        Assert.Equal(0, Time.timeScale);
        Assert.EndsWith("; Pause_btn_Text: 暫停", game.Command("press P"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseButtonPausesAndResumes()
    {
        Assert.Contains("pause_screen: ; Pause_btn_Text: 播放", game.Command("click pause"));
        Assert.EndsWith("; Pause_btn_Text: || 暫停", game.Command("click pause"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheSpawnerAndTheCountdown()
    {
        Assert.DoesNotMatch("good|bad", Play("fruit catch", "press P", "wait 2"));
        // Engine.Load leaves timeScale at 0 from the pause, so the countdown still shows 3.
        Assert.StartsWith("loding; 3: 3", Play("loding", "wait 2"));
    }
}
