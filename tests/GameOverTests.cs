using UnityEngine;
using Xunit;

public class GameOverTests : Run
{
    [Fact]
    public void StartShowsTheLevelsResult()
    {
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
}
