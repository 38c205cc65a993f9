using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class BoostTests : GameTest
{
    readonly ITestOutputHelper output;
    public BoostTests(ITestOutputHelper o) { output = o; }

    [Fact]
    public void Scratch()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", 3);
        PlayerPrefs.SetString("ThanksVersion", Application.version);
        PlayerPrefs.SetInt("PlayerGems1", 20);
        Host.Start();
        Host.Wait(6);
        output.WriteLine(Run("scene"));
        output.WriteLine(Run("show LevelScreen.Level"));
        output.WriteLine(Run("tap LevelScreen.Closed"));
        Host.Wait(1);
        output.WriteLine(Run("tap TopBarMap.BuyBosster"));
        Host.Wait(1);
        output.WriteLine(Run("show ShopController.tabBoost"));
        output.WriteLine(Run("show BuyBosster.txtNumBosst"));
        output.WriteLine(string.Join(",", Show<Text[]>("BuyBosster.txtNumBosst").Select(t => t.text)));
        output.WriteLine(Run("tap BuyBosster.ClickBuyBoost 0"));
        output.WriteLine(string.Join(",", Show<Text[]>("BuyBosster.txtNumBosst").Select(t => t.text)));
        output.WriteLine(PlayerPrefs.GetInt("PlayerGems1") + " nofire=" + PlayerPrefs.GetInt("BossterNofire"));
        foreach (var l in Log) output.WriteLine(l);
    }
}
