using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, GameConstants, Time): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameOverTests
{
    readonly StringWriter output = new StringWriter();

    public GameOverTests()
    {
        Engine.Reset();
        Console.SetOut(output);
        new GameObject("AdsManager").AddComponent<AdsManager>();
    }

    // The GameOverScene as its scene file holds it, run to its first frame.
    static GameOverControl Open()
    {
        var control = new GameObject("GameOverControl").AddComponent<GameOverControl>();
        control.levelComplete = Panel("levelComplete");
        control.fail = Panel("fail");
        control.RateUs = Panel("RateUs");
        control.Loading = Panel("Loading");
        Engine.RunFrame(0.02f);
        return control;
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    [Fact]
    public void StartShowsTheLevelsResult()
    {
        GameConstants.Iswin = true;
        PlayerPrefs.SetInt("Coins", 50);
        var won = Open();
        Assert.True(won.levelComplete.activeSelf && won.RateUs.activeSelf && !won.fail.activeSelf);
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.False(GameConstants.Iswin);

        GameConstants.Isfail = true;
        var failed = Open();
        Assert.True(failed.fail.activeSelf && !failed.levelComplete.activeSelf);
        Assert.Equal(1, GameConstants.adid);

        GameConstants.Iswater = true;
        var inWater = Open();
        Assert.True(inWater.fail.activeSelf);
        Assert.Equal(2, GameConstants.adid);
        Assert.Contains("Analytics Level Fail in Water", output.ToString());
    }
}
