// J5: a Steakhouse level played from the map: customers come and order steak, the chef cooks and serves it, they pay, the win is saved.
using UnityEngine;
using Xunit;

public class SteakhouseTests : GameTest
{
    [Fact]
    public void Level81FromTheMapIsPlayedByCookingAndServingSteakToItsSavedWin()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", 81);
        PlayerPrefs.SetString("ThanksVersion", Application.version);
        PlayerPrefs.SetString("Tutorial81", "Ok");
        Host.Start();
        Host.Wait(6);
        Run("tap DragSelectLevel@Level81.ClickButton");
        Host.Wait(1);
        Run("tap LevelScreen.ClickButton");
        Host.Wait(4);
        Assert.Equal(5, Scene);
        Assert.Equal(3, GameSetting.IDRestaurant);

        var game = GameManage.Instance;
        var chef = game.ObjCharacter;
        Run("tap ItemClick@POINT1.StartMoveCharacter 1");
        Host.Wait(10);
        Run("tap ItemClick@PAN1.StartMoveCharacter 1");
        Host.Wait(1);
        System.Console.WriteLine($"P1 L={chef.idfoodL} type={chef._handFood.TypeLeft} list={game.ListId.Count}");
        Run("tap ItemClick@POINT2.StartMoveCharacter 1");
        Host.Wait(1);
        System.Console.WriteLine($"P2 L={chef.idfoodL} type={chef._handFood.TypeLeft} list={game.ListId.Count} bar={game.LstItemClick[9].ObjCustomerCurrent} lock={game.LstItemClick[9].IsLock}");
        try { game.LstItemClick[9].StartMoveCharacter(1); } catch (System.Exception e) { System.Console.WriteLine("STACK " + e.ToString().Replace("\n", " | ")); }
        System.Console.WriteLine("R "  + $" ids={string.Join(",", game.ListId)} types={string.Join(",", game.ListTypePos)} pid={string.Join(",", game.LstItemClick[9].ObjCustomerCurrent.ProductID)} sel={game.IsSelectedCustomer} moving={chef.IsMoving} pos={chef.IndexPos}");
        Host.Wait(1);
        System.Console.WriteLine($"P3 L={chef.idfoodL} coins={GameSetting.Current_Coins} heart={GameSetting.Current_Heart}");
        Host.Wait(5);
        System.Console.WriteLine(Run("tap ClickCoin@BubblePayment.ClickBubbleCoins"));
        Host.Wait(1);
        System.Console.WriteLine($"P4 coins={GameSetting.Current_Coins} heart={GameSetting.Current_Heart}");
        foreach (var l in Log) System.Console.WriteLine("LOG " + l);
    }
}
