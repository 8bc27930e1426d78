/*
 * Tests the game end to end under xUnit by building and starting the scene, feeding it typed
 * engine commands, then checking Main's fields, saved preferences, which objects GameObject.Find
 * sees and the console text. Launch runs Engine.Clear, Scene.Build and Engine.StartScene in that
 * order. Run sends one batch of commands and returns only that batch's output. Points and OnScreen
 * shorten the commands and checks used most often. Parallel runs are turned off because the
 * engine's object list, the static plug-in classes, Console output and the PlayerPrefs file are
 * shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the example's scene with fresh PlayerPrefs and a fixed seed, and plays it with the
// engine's typed commands (';' between them).
public class GameTests
{
    /// <summary>
    /// The constructor points Console here, so Debug.Log lines from the game and the plug-in
    /// classes become searchable text; Run clears it before each batch, but Launch does not.
    /// </summary>
    private StringWriter _log = new StringWriter();
    /// <summary>
    /// Replaced on every Launch, so a reference taken before a relaunch still points at the old
    /// scene's Main.
    /// </summary>
    private Main _main;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test; DeleteAll empties
    /// both the in-memory values and the file, and seed 1 makes the Random.Range draws repeat from
    /// run to run.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
        Console.SetOut(_log);
    }

    /// <summary>
    /// PlayerPrefs are left alone here, so values set between two launches are what the second
    /// launch reads, as the first test relies on.
    /// </summary>
    private void Launch()
    {
        Engine.Clear();
        _main = Scene.Build();
        Engine.StartScene();
    }

    /// <summary>
    /// With isGuide3 saved as 0 the game skips the guide, whereas a fresh launch has needGuide
    /// true; after the 1.6-second wait enemy1 is on screen, as the start-button test checks.
    /// </summary>
    private void StartScoredGame()
    {
        PlayerPrefs.SetInt("isGuide3", 0);
        Launch();
        Run("click startButton;wait 1.6");
    }

    /// <summary>
    /// The log is cleared first so the returned text holds only this batch's output; ';' becomes a
    /// line break for Engine.Run, which reads the commands from the reader.
    /// </summary>
    private string Run(string commands)
    {
        _log.GetStringBuilder().Clear();
        Engine.Run(new StringReader(commands.Replace(';', '\n')));
        return _log.ToString();
    }

    /// <summary>
    /// Each repetition makes playerCube hit enemy1's trigger once, and the tests count one point
    /// per repetition, e.g. Points(5) gives an over-score label of "5".
    /// </summary>
    private static string Points(int count)
    {
        return string.Concat(Enumerable.Repeat("trigger playerCube enemy1;", count));
    }

    /// <summary>
    /// Find skips objects that are inactive themselves or under an inactive parent, so a hidden
    /// object counts as off screen.
    /// </summary>
    private static bool OnScreen(string name)
    {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void Launch_ReadsBackWhatWasSavedAndOpensTheStartViewInTheMorning()
    {
        // The first launch has nothing saved, which gives role 14 and the guide; the second launch
        // reads back the values written in between.
        Launch();
        Assert.Equal(14, PlayerPrefs.GetInt("currentSelectRoleId"));
        Assert.True(_main.needGuide);
        PlayerPrefs.SetInt("highScore", 42);
        PlayerPrefs.SetInt("isGuide3", 0);
        PlayerPrefs.SetString("rolesUnlockInfo3", "2,1|4,0");
        PlayerPrefs.SetInt("currentSelectRoleId", 2);
        PlayerPrefs.SetInt("noAds1", 1);
        PlayerPrefs.SetInt("gold", 77);

        Launch();

        Assert.Equal(42, _main.bestScore);
        Assert.False(_main.needGuide);
        Assert.True(_main.GetRoleInfoById(2).isUnlock);
        Assert.Equal(2, _main.currentSelectRole.id);
        Assert.True(_main.isNoAds);
        Assert.Equal(77, _main.totalGold);
        Assert.Equal("77", _main.mainUIView.goldLabel.text);
        Assert.True(OnScreen("startButton"));
        // Exactly one scene object is active, and after this launch it is MORNING.
        Assert.Equal(new[] { "MORNING" }, _main.scenes.Where(scene => scene.activeSelf).Select(scene => scene.name));
        Assert.Contains("backgroundMusicEffect plays normalBg", _log.ToString());
    }

    [Fact]
    public void StartupInterstitial_ShowsFromTheFifthLaunch()
    {
        for (int launch = 1; launch <= 6; launch++)
        {
            // Cleared by hand because Launch does not clear the log; launches one to four must
            // show no interstitial, and five and six must show one.
            _log.GetStringBuilder().Clear();
            Launch();
            Assert.Equal(launch >= 5, _log.ToString().Contains("[Chartboost] show interstitial"));
        }
    }

    [Fact]
    public void StartButton_StartsAGameWhereEnemiesComeAndATapJumps()
    {
        StartScoredGame();

        Assert.False(OnScreen("startView"));
        Assert.True(OnScreen("scoreLabel"));
        Assert.Equal("0", _main.mainUIView.scoreLabel.text);
        // The first grade's score limit is 19.
        Assert.Equal(19, _main.enemyFactory.maxScore);
        Assert.True(OnScreen("enemy1"));
        Assert.False(OnScreen("enemy2"));
        Run("wait 1.6");
        Assert.True(OnScreen("enemy2"));
        // A click on playArea gives the player an upward velocity.
        Run("click playArea");
        Assert.True(_main.playerCube.playerRigidbody.velocity.y > 0);
    }

    [Fact]
    public void Guide_StopsAtEachEnemyAndEndsAfterTheThirdHint()
    {
        // No isGuide3 is saved here, so the guide runs and the hint shows instead of the score
        // label.
        Launch();
        Run("click startButton;wait 2");
        Assert.True(OnScreen("hint"));
        Assert.False(OnScreen("scoreLabel"));
        // While the guide runs, hitting enemy1 scores nothing and no second enemy follows.
        Run("trigger playerCube enemy1;wait 4");
        Assert.Equal(0, _main.score);
        Assert.False(OnScreen("enemy2"));

        // Only the third hint click ends the guide; after two, needGuide is still true.
        Run("click hint;wait 2;click hint;wait 2");
        Assert.True(_main.needGuide);
        Run("click hint");

        Assert.False(_main.needGuide);
        // Ending the guide saves isGuide3 as 0, the same value StartScoredGame sets to skip it.
        Assert.Equal(0, PlayerPrefs.GetInt("isGuide3"));
        Assert.True(OnScreen("scoreLabel"));
        Run("wait 1.6;" + Points(1) + "wait 2");
        Assert.Equal(1, _main.score);
        Assert.False(OnScreen("hint"));
    }

    [Fact]
    public void Scoring_RaisesTheGradeAndSendsARoleGiftToCatch()
    {
        StartScoredGame();
        // 15 points bring a roleGift; catching it unlocks role 4 and writes "|4,1|" into the saved
        // unlock string.
        Run(Points(15) + "wait 1.6");
        Assert.Equal("15", _main.mainUIView.scoreLabel.text);
        Assert.True(OnScreen("roleGift"));
        Run("trigger playerCube roleGift");
        Assert.True(_main.GetRoleInfoById(4).isUnlock);
        Assert.Contains("|4,1|", PlayerPrefs.GetString("rolesUnlockInfo3"));
        Assert.False(OnScreen("roleGift"));

        // Pairs of (score to reach, expected maxScore): 19 keeps 19, 20 gives 35, 35 keeps 35, 36
        // gives 40, 40 keeps it, 41 gives 60, 60 keeps it and 61 gives 600; each step adds only
        // the points still missing.
        int[] limits = { 19, 19, 20, 35, 35, 35, 36, 40, 40, 40, 41, 60, 60, 60, 61, 600 };
        for (int index = 0; index < limits.Length; index += 2)
        {
            Run(Points(limits[index] - _main.score));
            Assert.Equal(limits[index + 1], _main.enemyFactory.maxScore);
        }
        Run("wait 1.6");
        int levelIndex = _main.enemyFactory.levelIndex;
        Run("wait 4");
        // The range of four to five over four seconds leaves room for frame timing.
        Assert.InRange(_main.enemyFactory.levelIndex - levelIndex, 4, 5);
    }

    [Fact]
    public void GameOver_SavesARaisedBestAndOffersRevivalOrVideo()
    {
        PlayerPrefs.SetInt("highScore", 10);
        StartScoredGame();
        // Two collisions are sent but exactly one "finish level" line is expected.
        string log = Run(Points(5) + "collide playerCube enemy1;collide playerCube enemy1;wait 0.6");
        Assert.Single(log.Split('\n'), line => line.Contains("finish level"));
        Assert.Equal("5", _main.gameOverView.overScoreLabel.text);
        // 5 is below the saved best of 10, so the best label stays "10" and no score goes to the
        // leaderboard.
        Assert.Equal("10", _main.gameOverView.bestScoreLabel.text);
        Assert.DoesNotContain("submit score", log);
        Assert.True(OnScreen("reviewOffer"));

        // After one video revival, the next game over offers gold instead (getGoldsOffer), and a
        // restarted game with 4 points still does.
        Run("click watchButton;collide playerCube enemy1;wait 0.6");
        Assert.True(OnScreen("getGoldsOffer"));

        Run("click watchButton;click restartButton;wait 1.6;" + Points(4) + "collide playerCube enemy1;wait 0.6");
        Assert.True(OnScreen("getGoldsOffer"));

        // 11 beats the saved 10: it is saved, sent to the leaderboard under
        // Main.googlePlayLeaderBoardName, shown as best, and the revival offer is back.
        Run("click watchButton;click restartButton;wait 1.6;" + Points(11) + "collide playerCube enemy1;wait 0.6");
        Assert.Equal(11, PlayerPrefs.GetInt("highScore"));
        Assert.Equal(11, SA_Singleton<GooglePlayManager>.Instance.scores[Main.googlePlayLeaderBoardName]);
        Assert.Equal("11", _main.gameOverView.bestScoreLabel.text);
        Assert.True(OnScreen("reviewOffer"));
    }

    [Fact]
    public void CompletedVideo_RevivesOrAddsGoldAndOtherStatesAddNothing()
    {
        StartScoredGame();
        // HZIncentivizedAd reports a complete result as soon as the video is shown, so the click
        // revives at once: the game-over view is gone and score 3 is kept.
        Run(Points(3) + "collide playerCube enemy1;wait 0.6;click watchButton");
        Assert.False(OnScreen("gameOverView"));
        Assert.False(_main.playerCube.isRoleOver);
        Assert.Equal(3, _main.score);

        // The next game over's video adds 30 gold, shown as "+30"; calling ShowGetTenGoldsVedioAds
        // then adds 10 more, 30 to 40.
        Run("collide playerCube enemy1;wait 0.6;click watchButton");
        Assert.Equal(30, PlayerPrefs.GetInt("gold"));
        Assert.Equal("+30", _main.rewardView.addGoldsTips.text);
        _main.ShowGetTenGoldsVedioAds();
        Assert.Equal(40, _main.totalGold);

        // The handler is private, so reflection calls it with an incomplete result, and the gold
        // total must stay at 40.
        MethodInfo videoOver = typeof(Main).GetMethod("OnHeyzapAdsVideoPlayOver", BindingFlags.Instance | BindingFlags.NonPublic);
        videoOver.Invoke(_main, new object[] { "incentivized_result_incomplete", Main.HZ_GAME_OVER_GET_GOLDS });
        Assert.Equal(40, _main.totalGold);
    }

    [Fact]
    public void ReturningAfterGameOver_StepsThroughTheWeatherScenes()
    {
        StartScoredGame();
        // Each return home moves to the next scene in this order, DUSK twice. Rain effects and
        // rainBg go with YING and RAIN, snow only with SNOW, music pitch 0.5 with DUSK, and the
        // light's green of 103/255 with NIGHT and RAIN.
        string[] scenes = { "MORNING", "YING", "DUSK", "DUSK", "NIGHT", "RAIN", "SNOW" };
        foreach (string scene in scenes)
        {
            string log = Run("collide playerCube enemy1;click homeButton;wait 0.5");
            Assert.True(OnScreen("startView"));
            Assert.False(OnScreen("enemy1"));
            Assert.Equal(new[] { scene }, _main.scenes.Where(item => item.activeSelf).Select(item => item.name));
            Assert.Equal(scene == "YING" || scene == "RAIN", OnScreen("rainEffect"));
            Assert.Equal(scene == "YING" || scene == "RAIN", OnScreen("flashLightAnimation"));
            Assert.Equal(scene == "SNOW", OnScreen("snowEffect"));
            Assert.Equal(scene == "DUSK" ? 0.5f : 1, _main.backgroundMusicEffect.pitch);
            Assert.Equal(scene == "NIGHT" || scene == "RAIN" ? 103f / 255 : 1, _main.scenelight.color.g, 3);
            Assert.Equal(scene == "YING" || scene == "RAIN", log.Contains("plays rainBg"));
            Run("click startButton;wait 1.6");
        }
        // From game over the shop hides playerCube; its play button starts a game, and its back
        // button returns to the start view.
        Run("collide playerCube enemy1;click shopButton;wait 0.5");
        Assert.True(OnScreen("shopView"));
        Assert.False(OnScreen("playerCube"));
        Run("click playButton;wait 1.6");
        Assert.True(OnScreen("playerCube"));
        Assert.True(OnScreen("enemy1"));
        Run("collide playerCube enemy1;click shopButton;wait 0.5;click backButton");
        Assert.True(OnScreen("startView"));
    }

    [Fact]
    public void LevelStopAndPlay_ResumeInTheGuideAndStartAFreshGameOutsideIt()
    {
        StartScoredGame();
        Run(Points(2));
        // While stopped, four seconds pass with levelIndex held at 2, and a click leaves the body
        // kinematic with no upward speed.
        _main.LevelStop();
        Run("wait 4;click playArea");
        Assert.Equal(2, _main.enemyFactory.levelIndex);
        Assert.True(_main.playerCube.playerRigidbody.isKinematic);
        Assert.Equal(0, _main.playerCube.playerRigidbody.velocity.y);
        // Outside the guide LevelPlay starts afresh: score 0 and levelIndex 1.
        _main.LevelPlay();
        Assert.False(_main.playerCube.playerRigidbody.isKinematic);
        Assert.Equal(0, _main.score);
        Assert.Equal(1, _main.enemyFactory.levelIndex);

        PlayerPrefs.DeleteAll();
        Launch();
        Run("click startButton;wait 2");
        // In the guide a hint click resumes without logging "start level": enemy2 comes and the
        // cube is paused again.
        string log = Run("click hint;wait 2");
        Assert.DoesNotContain("start level", log);
        Assert.True(OnScreen("enemy2"));
        Assert.True(_main.playerCube.isPaush);
    }

    [Fact]
    public void Roles_UnlockSelectAndReadBackTheUnlockString()
    {
        Launch();
        // Fresh defaults: role 2 is locked, while 8866, 14 and 4 are not in the locked list.
        Assert.Contains(2, _main.lockedRoleIds);
        Assert.DoesNotContain(8866, _main.lockedRoleIds);
        Assert.DoesNotContain(14, _main.lockedRoleIds);
        Assert.DoesNotContain(4, _main.lockedRoleIds);

        _main.UnlockRoleById(2);
        Assert.DoesNotContain(2, _main.lockedRoleIds);
        Assert.Contains("|2,1|", PlayerPrefs.GetString("rolesUnlockInfo3"));

        // The string holds id,flag pairs between '|' marks; despite an empty entry and id 99999 it
        // unlocks 6 and locks 2.
        _main.ReadRoleUnlockInfoBy("|6,1||99999,1|2,0|");
        Assert.True(_main.GetRoleInfoById(6).isUnlock);
        Assert.False(_main.GetRoleInfoById(2).isUnlock);

        // Selecting 21 saves it and makes the role named fork current.
        _main.SetPlayerRoleId(21);
        Assert.Equal(21, PlayerPrefs.GetInt("currentSelectRoleId"));
        Assert.Equal("fork", _main.currentSelectRole.roleName);
    }

    [Fact]
    public void NoAds_HidesTheButtonDestroysTheBannerAndStopsInterstitials()
    {
        PlayerPrefs.SetInt("isGuide3", 0);
        Launch();
        // The banner created at launch is reported as shown only after a short wait.
        Assert.Matches("banner \\d+ shown", Run("wait 0.1"));
        Assert.True(_main.shopView.noAdsButton.activeSelf);

        // Setting isNoAds destroys the banner, hides noAdsButton and saves noAds1 as 1; then eight
        // game overs bring no interstitial.
        _main.isNoAds = true;
        Assert.Contains("destroyed", _log.ToString());
        Assert.False(_main.shopView.noAdsButton.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("noAds1"));
        string gameOvers = "click startButton;" + string.Concat(Enumerable.Repeat("wait 1.6;collide playerCube enemy1;wait 0.6;click restartButton;", 8));
        Assert.DoesNotContain("show interstitial", Run(gameOvers));

        _main.isNoAds = false;
        Assert.True(_main.shopView.noAdsButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("noAds1"));
        // The start click is dropped because the previous batch ended on a restart click.
        Assert.Contains("show interstitial", Run(gameOvers.Replace("click startButton;", "")));
    }

    [Fact]
    public void LevelProgressScreenshotAndTick()
    {
        StartScoredGame();
        Run(Points(5));
        // With maxScore 19, 5 points put the slider at 5/19, and of three coins only the first is
        // hidden.
        Assert.Equal(5f / 19, _main.mainUIView.levelProgress.slider.value, 3);
        Assert.Equal(new[] { false, true, true }, _main.mainUIView.levelProgress.coins.Select(coin => coin.activeSelf));
        // 30 is past the limit, and the slider stops at 1.
        _main.mainUIView.levelProgress.updatePlayerProgress(30);
        Assert.Equal(1, _main.mainUIView.levelProgress.slider.value);

        int shots = 0;
        // A second request without a callback still works, and the first callback runs exactly
        // once.
        _main.CutScreenshot(delegate { shots++; });
        Run("wait 0.1");
        _main.CutScreenshot();
        Run("wait 0.1");
        Assert.Equal(1, shots);
        Assert.NotNull(_main.screenshot);

        int ticks = 0;
        // A 0.1-second tick gives four to six calls over 0.3 seconds, allowing for frame timing;
        // after CancelTickInv the count stays in that range.
        _main.TickInv(delegate { ticks++; }, 0.1f);
        Run("wait 0.3");
        Assert.InRange(ticks, 4, 6);
        _main.CancelTickInv();
        Run("wait 0.5");
        Assert.InRange(ticks, 4, 6);
    }
}
