/*
 * Opens the game-over scene through the example host with the state a level would leave, then
 * checks what its Start shows and what its buttons save and load. Prefs and GameConstants carry
 * over between the opens within one test, because only the Run constructor clears them, so later
 * opens rely on what earlier ones left.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Run
{
    [Fact]
    public void StartShowsTheLevelsResult()
    {
        // Iswin names a GameConstants field and is set on it; Coins does not, so it becomes an int
        // PlayerPref before the scene is built.
        var won = Open<GameOverControl>("GameOverScene", "Iswin=true", "Coins=50");
        Assert.True(won.levelComplete.activeSelf && won.RateUs.activeSelf && !won.fail.activeSelf);
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.False(GameConstants.Iswin);

        var failed = Open<GameOverControl>("GameOverScene", "Isfail=true");
        Assert.True(failed.fail.activeSelf && !failed.levelComplete.activeSelf);
        Assert.Equal(1, GameConstants.adid);

        var inWater = Open<GameOverControl>("GameOverScene", "Iswater=true");
        Assert.True(inWater.fail.activeSelf);
        Assert.Equal(2, GameConstants.adid);
        Assert.Contains("Analytics Level Fail in Water", output.ToString());
    }

    [Fact]
    public void RateUsOnceThenNotAgain()
    {
        var won = Open<GameOverControl>("GameOverScene", "Iswin=true");
        won.NorateUs();
        Assert.False(won.RateUs.activeSelf);
        won.RateUs.SetActive(true);
        won.YesrateUs();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.fishinggame", output.ToString());
        Assert.False(won.RateUs.activeSelf);

        // No reset comes between the opens, so the pref YesrateUs saved still holds here.
        var again = Open<GameOverControl>("GameOverScene", "Iswin=true");
        Assert.False(again.RateUs.activeSelf);
    }

    [Fact]
    public void LeavingUnlocksTheNextLevelOnlyFromTheHighest()
    {
        var over = Open<GameOverControl>("GameOverScene", "Isfail=true", "Mode=3", "LevelBoat=6", "unlocklevelsBoat=5");
        over.OnNext();
        Assert.True(over.Loading.activeSelf && !over.fail.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("unlocklevelsBoat"));
        // Buttons called directly run no frame; one frame of 0.02 s lets the scene load they asked
        // for happen at its end.
        Program.Command("wait 0.02");
        Assert.Equal("Menu", Application.loadedLevelName);
        Open<GameOverControl>("GameOverScene").OnNext();
        Assert.Equal(6, PlayerPrefs.GetInt("unlocklevelsBoat"));

        Open<GameOverControl>("GameOverScene").HomeButton();
        Assert.True(GameConstants.IsHome && GameConstants.adid == 4);
        Program.Command("wait 0.02");
        Assert.Equal("Menu", Application.loadedLevelName);

        // HomeButton left adid at 4, so clearing it shows that OnMenu sets it again.
        GameConstants.adid = 0;
        Open<GameOverControl>("GameOverScene", "Level=3", "unlocklevels=2").OnMenu();
        Assert.Equal(3, PlayerPrefs.GetInt("unlocklevels"));
        Assert.Equal(4, GameConstants.adid);

        Open<GameOverControl>("GameOverScene").Restart();
        Program.Command("wait 0.02");
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }
}
