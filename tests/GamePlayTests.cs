/*
 * Drives the gameplay scene through the example host's commands and checks the timer, panels, ads,
 * help and saved progress. Clicks sent with Do run one frame after the button, while methods
 * called on the script run none, so waits and expected times allow for that frame. With no scene
 * name the host opens GamePlay, and each Play within a test keeps the prefs that earlier ones
 * saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the Run constructor resets the state before every
/// one.
/// </summary>
public class GamePlayTests : Run
{
    static GameManager Play(params string[] args) => Open<GameManager>(args);

    static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// Single throws unless exactly one active object's Text is named _gameObjectives, so a hidden
    /// objectives text fails the test.
    /// </summary>
    static string Objective() => Object.FindObjectsOfType<Text>().Single(t => t.gameObject.name == "_gameObjectives").text;

    [Fact]
    public void StartSetsUpTheLevelAndWaitsBehindTheHelpOfAFirstLevel()
    {
        var boat = Play("Mode=3", "LevelBoat=12", "SelectRod=1", "Coins=30");
        Assert.Equal(105f, GameManager.time);
        Assert.Equal("0 / 2", boat.CountText.text);
        Assert.Equal("30", boat.CoinsTxt.text);
        Assert.True(boat.Player[1].activeSelf && boat.GamePlayControls[1].activeSelf && boat.Levels[2].activeSelf && boat.FishesMode[2].activeSelf && boat.BoatFishesLevel[1].activeSelf);
        // Make puts every array item at an x position equal to its index, so equal positions show
        // that spawn point 2 was used.
        Assert.Equal(boat.SpawnPoint[2].transform.position, boat.Player[1].transform.position);
        Assert.Same(boat.Skybox[2], RenderSettings.skybox);
        // One second is 50 frames of 0.02 s at timeScale 1.
        Do("wait 1");
        Assert.Equal(104f, GameManager.time, 0.01f);

        var first = Play("Mode=1", "Level=1");
        Assert.True(first.StartPanal.activeSelf);
        Assert.Equal("Objective 1", Objective());
        Do("wait 1");
        Assert.Equal(40f, GameManager.time);
    }

    [Fact]
    public void TimerCountsDownThenTheLevelFailsWhenTheLoadingIsFull()
    {
        var game = Play("Mode=1", "Level=2");
        // 40 s minus 10.5 leaves about 29.5, which the text shows as 29.
        Do("wait 10.5");
        Assert.Equal("00 : 29 ", game.TimeText.text);
        Do("wait 30");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.RewardedPopup.activeSelf && game.RewardedBtn.GetComponent<Animation>().isPlaying);
        // With timeScale 0, Time.time stands still, yet the bar grows 0.003 a frame, as the
        // rewarded-video test expects: about 25 frames after the timer ran out plus these 250 give
        // roughly 0.82.
        Do("wait 5");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.InRange(game.Loading.fillAmount, 0.8f, 0.9f);
        // 100 more frames fill the bar, and the scene load follows.
        Do("wait 2");
        Assert.Equal("GameOverScene", Application.loadedLevelName);
        Assert.True(((GameOverControl)Program.script).fail.activeSelf);
    }

    [Fact]
    public void RewardedVideoGivesFortySecondsAndWithNoAdSaysSo()
    {
        var game = Play("Mode=1", "Level=2");
        Do("wait 41", "RewardedVideo");
        Assert.Contains("Ad shown: rewardedVideo", output.ToString());
        Assert.False(game.RewardedPopup.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.InRange(GameManager.time, 39.5f, 40f);

        // Reset clears the objects and leaves the ad service uninitialized, and Open, unlike
        // Start, makes no AdsManager, so no ad is ready here.
        Engine.Reset();
        Program.Open(new[] { "Mode=1", "Level=2" });
        var noAd = (GameManager)Program.script;
        Do("wait 41", "RewardedVideo");
        Assert.True(noAd.VideoAdMessage.activeSelf && noAd.RewardedPopup.activeSelf);
        float fill = noAd.Loading.fillAmount;
        Do("wait 1");
        Assert.Equal(fill + 50 * .003f, noAd.Loading.fillAmount, 0.01f);
    }

    [Fact]
    public void HelpShowsTheObjectiveWithTheTimeStoppedUntilStartingGame()
    {
        var game = Play("Mode=3", "LevelBoat=7");
        Do("InfoButton", "wait 1");
        Assert.True(game.ObjectiveDescription.activeSelf);
        Assert.Equal("Objective 4", Objective());
        Assert.Equal(110f, GameManager.time);
        Do("StartingGame", "wait 1");
        Assert.False(game.ObjectiveDescription.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameManager.time < 110f);

        var first = Play("Mode=1", "Level=1");
        first.HelpCall();
        Assert.True(!first.StartPanal.activeSelf && first.ObjectiveDescription.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheTimeUntilResume()
    {
        var game = Play("Mode=1", "Level=2");
        Do("Pause", "wait 1");
        Assert.True(game.PauseDialog.activeSelf);
        Assert.Equal(0, GameConstants.adid);
        Assert.Contains("Ad shown: video", output.ToString());
        Assert.Equal(40f, GameManager.time);
        Do("Resume", "wait 1");
        Assert.False(game.PauseDialog.activeSelf);
        // The Resume click runs one more frame of 0.02 s, hence the tolerance.
        Assert.Equal(39f, GameManager.time, 0.05f);
    }

    [Fact]
    public void SnowUrgentCallShowsTheFishOnceThenTakesTwentySeconds()
    {
        var game = Play("Mode=4", "LevelSnow=6");
        // Make sets each item's rotation y to its index, so equal rotations pin spawn point 3.
        Assert.Equal(game.SpawnPoint[3].transform.rotation, game.Player[0].transform.rotation);
        Do("wait 51");
        Assert.True(game.ColorFishes[2].activeSelf && game.UrgentCallBg.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Do("UrgentPopup", "wait 65");
        Assert.False(game.UrgentCallBg.activeSelf || game.ColorFishes[2].activeSelf);
        Assert.Equal(65f, GameManager.time, 0.1f);
    }

    [Fact]
    public void LeavingUnlocksTheNextLevelOnlyFromTheHighest()
    {
        Play("Mode=2", "LevelStream=5", "unlocklevelsStream=4");
        // The click's frame loads Menu, which sets the host's script to null; the host then runs
        // one more frame for the new scene.
        Do("OnNext");
        Assert.Equal(5, PlayerPrefs.GetInt("unlocklevelsStream"));
        Assert.Equal("true", PlayerPrefs.GetString("Next"));
        Assert.Equal("Menu", Application.loadedLevelName);
        // With no arguments, GamePlay opens again with the mode and levels from the prefs saved
        // above.
        Play();
        Do("OnNext");
        Assert.Equal(5, PlayerPrefs.GetInt("unlocklevelsStream"));

        Play();
        Do("HomeButton");
        Assert.True(GameConstants.IsHome && GameConstants.adid == 4);
        Assert.Equal("Menu", Application.loadedLevelName);

        // HomeButton left adid at 4; clearing it shows that OnMenu sets it.
        GameConstants.adid = 0;
        Play("Mode=1", "Level=4", "unlocklevels=3");
        Do("OnMenu");
        Assert.Equal(4, PlayerPrefs.GetInt("unlocklevels"));
        Assert.Equal(4, GameConstants.adid);
        Assert.Equal("Menu", Application.loadedLevelName);

        var before = Play();
        Do("Restart");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.NotSame(before, Program.script);
    }

    [Fact]
    public void RateUs()
    {
        var game = Play("Mode=1", "Level=2");
        game.RateUs.SetActive(true);
        game.YesrateUs();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.fishing.game", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.False(game.RateUs.activeSelf);
        game.RateUs.SetActive(true);
        game.NorateUs();
        Assert.False(game.RateUs.activeSelf);
    }

    [Fact]
    public void OpenLinkOpensFivePagesAndNoOther()
    {
        var game = Play("Mode=1", "Level=2");
        for (int value = 0; value <= 6; value++)
        {
            game.OpenLink(value);
        }
        // Values 0 through 6 make seven calls; Distinct counts a page once however often it opens,
        // and five pages are expected.
        Assert.Equal(5, output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL")).Distinct().Count());
    }

    [Fact]
    public void GameWinLogsTheMessage()
    {
        // No scene is opened: GameWin is static and runs with no objects built.
        GameManager.GameWin();
        Assert.Contains("GameManager Receive Message Win", output.ToString());
    }
}
