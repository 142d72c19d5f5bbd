/*
 * Plays the game end to end: each test loads a scene, taps screen pixels, steps frames, then
 * checks texts, tags, sprite names and the per-test PlayerPrefs file. A pixel maps to world units
 * as (pixel - 160) / 32 from the camera, so the tap at (160, 64) lands on world (0, -3), the
 * player's row. Time.deltaTime is timeScale / 60, so Engine.Run(60) is one second of game time at
 * scale 1. Some tests write the game's static fields, such as plusmovement.score, to reach a case
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The menu, the run, coins, crash and game over, shields, power-ups
/// and the screen helpers; then the rules they rest on.</summary>
public class RunTests : Play
{
    [Fact]
    public void TheProgramOpensOnTheMenuAndExitEndsIt()
    {
        // Pixel (160, 80) is where the first look places the exit button.
        Console.SetIn(new StringReader("look\nwait 10\ntap 160 80\nlook\n"));
        Program.Main();
        Assert.Contains("taptext [Untagged] at 160 272 text \"Tap to play\"", Printed);
        Assert.Contains("start [start] at 160 208 text \"Start\"", Printed);
        Assert.Contains("store [store] at 160 144 text \"Store\"", Printed);
        // Exactly one exit line: the exit tap sets Engine.QuitRequested, which ends the command
        // loop, so the second look is never read.
        Assert.Single(Printed.Split('\n'), line => line == "exit [exit] at 160 80 text \"Exit\"");
        Assert.True(Engine.QuitRequested);
        Assert.True(Find("taptext").transform.localScale.x < 1);
    }

    [Fact]
    public void StartLoadsARunThatWaitsForATapOnThePlayer()
    {
        Load("mainmenu");
        // Pixel (160, 208) is where the menu's look output places Start.
        Tap(160, 208);
        Assert.Equal("main", Scene);
        // A second without the tap spawns no hurdles and scores nothing: the run waits for the
        // player to be touched.
        Engine.Run(60);
        Assert.Empty(Tagged("minusenemy"));
        Assert.Equal("Score:0", Text("score"));
        Tap(160, 64);
        Assert.Null(Find("taptext"));
        Assert.True(spawninghurdles.gamestart);
        Assert.Equal(5, Tagged("minusenemy").Count);
    }

    [Fact]
    public void ARunScoresTwoASecondSpawnsAndFollowsTheTouch()
    {
        StartRun(calm: false);
        // The first batch of five hurdles and twenty coins is out on the frame of the starting
        // tap.
        Assert.Equal(5, Tagged("minusenemy").Count);
        Assert.Equal(20, Tagged("coin").Count);
        Assert.Single(Engine.Objects, thing => thing.name.StartsWith("bg"));
        // Sixty frames are one second, so Score:2 means two points a second.
        Engine.Run(60);
        Assert.Equal("Score:2", Text("score"));
        // Pixel x 288 is world x (288 - 160) / 32 = 4; twenty touches there pull the player past
        // 3.5.
        for (int i = 0; i < 20; i++) Engine.Touch(288, 64);
        Assert.True(Player.transform.position.x > 3.5f);
    }

    [Fact]
    public void ACoinThatTouchesThePlayerCounts()
    {
        StartRun(calm: true);
        // Chase steers the player under the lowest coin for up to 1200 frames, twenty seconds.
        Assert.True(Chase("coin", () => plusmovement.coin > 0, 1200));
        int counted = plusmovement.coin;
        // The coins text lags the counter by one frame, hence the extra frame; note its leading
        // space.
        Engine.Run(1);
        Assert.Equal(" Coin:" + counted, Text("coins"));
    }

    [Fact]
    public void AHurdleHitShowsTheExplosionThenGameOverSavesTheRun()
    {
        StartRun(calm: false);
        // The starting shield takes the first hurdle, so the chase runs until a second one sets
        // off the explosion.
        Assert.True(Chase("minusenemy", () => Runner.explosion1.activeInHierarchy, 3000));
        GameObject explosion = Runner.explosion1;
        int coinsAtCrash = plusmovement.coin;
        Assert.Null(Player.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(1);
        Assert.Equal("2", explosion.GetComponent<Renderer>().sortingLayerName);
        Assert.Equal("main", Scene);
        // Game over must load within ten seconds; one frame in it fills the texts.
        Assert.True(RunUntil(() => Scene == "gameover", 600));
        Engine.Run(1);
        int score = (int)plusmovement.score;
        Assert.Equal("Score: " + score, Text("score"));
        // The prefs file starts empty, so this run's score becomes the high score.
        Assert.Equal("High Score: " + score, Text("hiscore"));
        Assert.Equal(score, PlayerPrefs.GetInt("hiscore"));
        // A coin may still touch the player in the frame after the total was saved.
        int saved = PlayerPrefs.GetInt("remainingcoins");
        Assert.InRange(saved, coinsAtCrash, plusmovement.coin);
        Assert.Equal("Total Coins: " + saved, Text("totalcoins"));
    }

    [Fact]
    public void RetryStartsANewRunFromZeroAndMenuGoesToTheMainMenu()
    {
        plusmovement.score = 42;
        // At timeScale 0, deltaTime is 0; Score:2 after sixty frames of the retried run shows the
        // scale is back to 1.
        Time.timeScale = 0;
        Load("gameover");
        Assert.Equal("Score: 42", Text("score"));
        // Pixel (96, 80) is world (-2, -2.5), retry; (224, 80) is world (2, -2.5), menu.
        Tap(96, 80);
        Assert.Equal("main", Scene);
        Tap(160, 64);
        Engine.Run(60);
        Assert.Equal("Score:2", Text("score"));
        Load("gameover");
        Tap(224, 80);
        Assert.Equal("mainmenu", Scene);
    }

    [Fact]
    public void TheBoughtAndTheStartingBubbleEachAbsorbOneHurdle()
    {
        StartRun(calm: true);
        Drop(Spawner.bonuses[0]);
        Assert.True(RunUntil(() => Runner.newbubblechild.activeInHierarchy, 30));
        GameObject first = Drop(Hurdle);
        Assert.True(RunUntil(() => !Runner.newbubblechild.activeInHierarchy, 30));
        // The first hurdle is gone while the starting bubble is still up: the bought bubble took
        // it.
        Assert.True(first == null && Runner.bubblechild.activeInHierarchy);
        GameObject second = Drop(Hurdle);
        Assert.True(RunUntil(() => !Runner.bubblechild.activeInHierarchy, 30));
        Assert.True(second == null);
        Assert.False(Runner.explosion1.activeInHierarchy);
        Drop(Hurdle);
        Assert.True(RunUntil(() => Runner.explosion1.activeInHierarchy, 30));
    }

    [Fact]
    public void ABoughtPowerUpFallsEveryTwentySecondsAndLastsItsTier()
    {
        // Tier 1 of generic items scene2, the Magnet category in StoreTests, makes magnets fall
        // without buying in the run.
        PlayerPrefs.SetInt("Buy 1 generic items scene2", 1);
        StartRun(calm: true);
        Engine.Run(19 * 60);
        Assert.Empty(Tagged("megnet"));
        Assert.True(RunUntil(() => Tagged("megnet").Count == 1, 120));
        Assert.True(Chase("megnet", () => plusmovement.megnet1 == 1, 600));
        plusmovement.score = 0;
        Engine.Run(1);
        Assert.Equal("player magnet look", Player.GetComponent<SpriteRenderer>().sprite.name);
        // Timed from the frame after pickup, tier 1 is still on at 14 s and off by 16 s.
        Engine.Run(14 * 60);
        Assert.Equal(1, plusmovement.megnet1);
        Engine.Run(2 * 60);
        Assert.Equal(0, plusmovement.megnet1);
        Assert.Equal("player look 2", Player.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void LandscapeTurnsTheScreenOnlyForAWord360AndTheScoreSorts()
    {
        // In 3600, 360 is only part of a longer number, so the screen stays portrait; in "Watch
        // 360,LTE" it stands alone and turns the screen to LandscapeLeft.
        Environment.SetEnvironmentVariable("DEVICE_MODEL", "Watch 3600");
        Load("main");
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal(5, Find("score").GetComponent<MeshRenderer>().sortingOrder);
        Environment.SetEnvironmentVariable("DEVICE_MODEL", "Watch 360,LTE");
        Console.SetIn(new StringReader("look\n"));
        Program.Main();
        Assert.Contains("screen: LandscapeLeft", Printed);
    }

    [Fact]
    public void HurdlesFallFasterAndComeMoreOftenByTheSteps()
    {
        StartRun(calm: false);
        // With the starting shield off and layers 0 and 9 ignored in Physics2D.SendTriggers, their
        // objects send each other no OnTriggerEnter2D while frames are counted.
        Runner.bubblechild.SetActive(false);
        Physics2D.IgnoreLayerCollision(0, 9, true);
        HashSet<GameObject> seen = new HashSet<GameObject>();
        // Runs the frames and returns how many hurdles were seen for the first time.
        Func<int, int> spawned = frames =>
        {
            int before = seen.Count;
            for (int i = 0; i < frames; i++)
            {
                Engine.Run(1);
                seen.UnionWith(Tagged("minusenemy"));
            }
            return seen.Count - before;
        };
        Assert.Equal(0.08f, spawninghurdles.hurdlesspeed);
        // The first 120 frames take in the opening batch; the next 540, nine seconds, bring 10 new
        // hurdles.
        spawned(120);
        Assert.Equal(10, spawned(540));
        // 17 * 60 - 660 = 360 frames bring the clock to 17 s, where fall speed has stepped from
        // 0.08 to 0.1.
        spawned(17 * 60 - 660);
        Assert.Equal(0.1f, spawninghurdles.hurdlesspeed);
        // The next nine seconds, split 240 + 300 to read bgspeed at 21 s and 0.2 at 26 s, bring 20
        // hurdles, twice the earlier rate.
        int faster = spawned(240);
        Assert.Equal(0.15f, spawninghurdles.bgspeed);
        faster += spawned(300);
        Assert.Equal(0.2f, spawninghurdles.hurdlesspeed);
        Assert.Equal(20, faster);
    }

    [Fact]
    public void EveryFiftyPointsThePlayerAndTheHurdlesSwapLooks()
    {
        StartRun(calm: false);
        // Kept from before the change, to show hurdles already on screen are reskinned too.
        SpriteRenderer hurdle = Tagged("minusenemy")[0].GetComponent<SpriteRenderer>();
        plusmovement.score = 50;
        Engine.Run(1);
        Assert.Equal("player look 1", Player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("hurdle look 1", hurdle.sprite.name);
        plusmovement.score = 100;
        Engine.Run(1);
        Assert.Equal("player look 2", Player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("hurdle look 2", hurdle.sprite.name);
    }

    [Fact]
    public void CoinsDriftFromThreeUnitsOrFromTheMagnetTiersRange()
    {
        PlayerPrefs.SetInt("Buy 1 generic items scene2", 1);
        StartRun(calm: true);
        GameObject near = Drop(Coin, 2.5f, 0), far = Drop(Coin, -5.5f, 0);
        Engine.Run(1);
        // In one frame the near coin, 2.5 units right, drifts in; the far one, 5.5 units left,
        // stays until the magnet from bonuses[1] is on.
        Assert.True(near.transform.position.x < 2.5f);
        Assert.Equal(-5.5f, far.transform.position.x);
        Drop(Spawner.bonuses[1]);
        Assert.True(RunUntil(() => plusmovement.megnet1 == 1, 30));
        Engine.Run(1);
        Assert.True(far.transform.position.x > -5.5f);
    }

    [Fact]
    public void TheHighestBoughtTierOfAKindCounts()
    {
        PlayerPrefs.SetInt("Buy 0 generic items scene", 1);
        PlayerPrefs.SetInt("Buy 3 generic items scene", 1);
        StartRun(calm: true);
        Assert.True(RunUntil(() => Tagged("bubble").Count == 1, 21 * 60));
        // Tiers 0 and 3 are both saved; the test expects 25, the value it ties to the higher tier.
        Assert.Equal(25, Runner.instantiatetimer);
    }

    [Fact]
    public void InvincibilityLetsHurdlesThroughUntilTwoSecondsAfterItEnds()
    {
        StartRun(calm: true);
        Drop(Hurdle);
        // The first hurdle pops the starting shield, so later hurdles test invincibility alone.
        Assert.True(RunUntil(() => !Runner.bubblechild.activeInHierarchy, 30));
        Drop(Spawner.bonuses[2]);
        Assert.True(RunUntil(() => plusmovement.invincibleactive, 30));
        Engine.Run(1);
        Assert.Equal("invincible look 3", Runner.invinciblechild.GetComponent<SpriteRenderer>().sprite.name);
        Drop(Hurdle);
        Engine.Run(10 * 60 + 30);
        Assert.False(Runner.invinciblechild.activeInHierarchy);
        // Dropped once the shield is gone, a hurdle still passes within 100 frames; the next one
        // ends the run.
        Drop(Hurdle);
        Engine.Run(100);
        Assert.False(Runner.explosion1.activeInHierarchy);
        Drop(Hurdle);
        Assert.True(RunUntil(() => Runner.explosion1.activeInHierarchy, 30));
    }

    [Fact]
    public void GameOverComesThreeTenthsOfASecondAfterTheLastTrigger()
    {
        StartRun(calm: true);
        // 0.3 s is 18 frames, so without another trigger game over would follow 6 frames into the
        // second wait.
        Crash();
        Engine.Run(12);
        // The coin's trigger within the next 12 frames restarts the wait, so main is still loaded
        // after 24 frames.
        Drop(Coin, 0, 0.6f);
        Engine.Run(12);
        Assert.Equal("main", Scene);
        Assert.True(RunUntil(() => Scene == "gameover", 20));
    }

    [Fact]
    public void TheHighScoreIsSavedOnlyWhenBeatenAndTheRunsCoinsAddToTheTotal()
    {
        PlayerPrefs.SetInt("hiscore", 1000);
        PlayerPrefs.SetInt("remainingcoins", 50);
        StartRun(calm: true);
        // The coin is collected before the crash: 50 + 1 = 51, while 1000 stays unbeaten.
        Drop(Coin, 0, 0.6f);
        Crash();
        Assert.True(RunUntil(() => Scene == "gameover", 60));
        Engine.Run(1);
        Assert.Equal(1000, PlayerPrefs.GetInt("hiscore"));
        Assert.Equal("High Score: 1000", Text("hiscore"));
        Assert.Equal(51, PlayerPrefs.GetInt("remainingcoins"));
        Assert.Equal("Total Coins: 51", Text("totalcoins"));
    }
}
