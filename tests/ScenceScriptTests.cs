/*
 * Runs ScenceScript in a launched game built with Play's Launch and Scene, and counts the requests
 * it sends to the activity over simulated seconds; Seconds(n) runs n one-second frames. Timing
 * tests fix the exact second of a request by asserting just before and just after it. The popup
 * tests open a popup by hand, click or close it, then check its visibility, TotalBlack, the coin
 * text and Calls.
 */
using GeneralTool;
using Tools2333;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScenceScriptTests : Play
{
    [Theory]
    [InlineData("1", "0", true, false, 1)]
    [InlineData("1", "0", false, false, 0)]
    [InlineData("0", "0", false, true, 1)]
    [InlineData("0", "1", true, true, 0)]
    public void StartAd_ThreeSecondsIn_InAdBagWithTheStartWindowOpen_OrInNoneWithAdNn(string ad, string dk, bool startWinOpen, bool adNn, int starts)
    {
        // Switches 1,0 with the start window open send one start ad; 0,0 sends one only with AdNn;
        // with the dark switch on none is sent even with both set.
        Launch(ad, dk);
        ScenceScript scene = Scene();
        scene.Start_Win = Popup("Start", startWinOpen);
        scene.AdNn = adNn;
        Seconds(3);
        Assert.Equal(0, Count("Insert(AD_start)"));
        // No start ad in the first three seconds, then exactly one in the fourth.
        Seconds(1);
        Assert.Equal(starts, Count("Insert(AD_start)"));
    }

    [Theory]
    [InlineData(0, 0, true, true)]
    [InlineData(1, 0, false, true)]
    [InlineData(0, 10, false, false)]
    public void OpeningPopups_OnceALaunchInDarkBag_PublicGiftOncePerDay(int publicGift, int totalBlack, bool giftOpen, bool othersOpen)
    {
        // Marks the day as seen, so launch keeps the PublicGift and TotalBlack set below.
        Timer.isNewDay();
        PlayerPrefs.SetInt("PublicGift", publicGift);
        PlayerPrefs.SetInt("TotalBlack", totalBlack);
        Launch("0", "1");
        ScenceScript scene = Scene();
        scene.IsUse = true;
        Host.Frame(1);
        // A PublicGift already shown keeps it closed while the others still open; TotalBlack 10
        // keeps them all closed, and EndReward never opens here.
        Assert.Equal(giftOpen, scene.PublicGift.activeSelf);
        Assert.Equal(othersOpen, scene.HeavenCoin.activeSelf && scene.GamePublic.activeSelf && scene.LogonReward.activeSelf);
        Assert.False(scene.EndReward.activeSelf);
    }

    [Fact]
    public void IntervalAds_EveryInterval_1ForAd_CountAds_ThenEveryInterval_2()
    {
        Launch("1", "0");
        Scene().IsUse_IntervalAd = true;
        // Interval_1 paces the first CountAds requests and Interval_2 the later ones: three are
        // out after 91 seconds, and the fourth comes at second 151, not before.
        Seconds(91);
        Assert.Equal(3, Count("Insert(AD_Insert)"));
        Seconds(59);
        Assert.Equal(3, Count("Insert(AD_Insert)"));
        Seconds(1);
        Assert.Equal(4, Count("Insert(AD_Insert)"));
    }

    [Fact]
    public void HeavenCoin_EveryIntervalWhileBelowMax_ThenTheStateAgain()
    {
        GeneralManager manager = Launch("1", "1");
        ScenceScript scene = Scene();
        scene.IsUse_HeavnCoin = true;
        // The heaven-coin popup first opens at second 61; once TotalBlack reaches 10, another 60
        // seconds bring the state to AdBag.
        Seconds(60);
        Assert.False(scene.HeavenCoin.activeSelf);
        Seconds(1);
        Assert.True(scene.HeavenCoin.activeSelf);

        PlayerPrefs.SetInt("TotalBlack", 10);
        Seconds(60);
        Assert.Equal(GeneralManager.MyState.AdBag, manager.m_State);
    }

    [Theory]
    [InlineData("1", "0", 0, 1, false)]
    [InlineData("0", "1", 9, 0, true)]
    [InlineData("0", "1", 10, 0, false)]
    public void EndWindow_AdEndInAdBag_EndRewardInDarkBagBelowMax(string ad, string dk, int totalBlack, int adEnds, bool endReward)
    {
        // Nothing is sent while the end window is closed; two seconds after it opens, AdBag sends
        // one AD_end, while DarkBag below 10 opens EndReward instead.
        Timer.isNewDay();
        PlayerPrefs.SetInt("TotalBlack", totalBlack);
        Launch(ad, dk);
        ScenceScript scene = Scene();
        scene.IsUse_EndReward = true;
        Seconds(2);
        Assert.Equal(0, Count("Insert(AD_end)"));
        EndWin.SetActive(true);
        Seconds(2);
        Assert.Equal(adEnds, Count("Insert(AD_end)"));
        Assert.Equal(endReward, scene.EndReward.activeSelf);
    }

    [Theory]
    [InlineData("PublicGift", "Day_Truck", 1, "1500", "DarkPay(1)")]
    [InlineData("HeavenCoin", "Garage", 1, "1000", "DarkPay(1)")]
    [InlineData("EndReward", "Day_Truck", 1, "1000", "DarkPay(1)")]
    [InlineData("HeavenCoin", "Level1", 1, "0", "DarkPay(1)")]
    [InlineData("LogonReward", "Garage", 1, "1000", "DarkPay(1) Insert(AD_Insert)")]
    [InlineData("GamePublic", "Garage", 0, "0", "")]
    public void ButtonClick_HidesCountsAndPaysByPopupAndScene(string name, string sceneName, int totalBlack, string coins, string calls)
    {
        // Coins depend on popup and scene: PublicGift pays 1500 in Day_Truck, the others 1000,
        // HeavenCoin nothing in Level1; LogonReward adds an AD_Insert after DarkPay, and
        // GamePublic only hides.
        SceneManager.LoadScene(sceneName);
        Launch("1", "1");
        ScenceScript scene = Scene();
        // This frame runs T_Money.Start and the scene's Start before the popup is opened by hand.
        Host.Frame(1);
        Popups[name].SetActive(true);
        Calls.Clear();

        scene.ButtonClick(name);

        Assert.False(Popups[name].activeSelf);
        Assert.Equal(totalBlack, PlayerPrefs.GetInt("TotalBlack"));
        Assert.Equal(coins, Coins.text);
        Assert.Equal(calls, string.Join(" ", Calls));
    }

    [Fact]
    public void ButtonClose_Hides_ClosingLogonRewardShowsAnAd()
    {
        Launch("1", "1");
        ScenceScript scene = Scene();
        Host.Frame(1);
        Popups["LogonReward"].SetActive(true);
        Popups["HeavenCoin"].SetActive(true);
        Calls.Clear();

        // Closing LogonReward sends one AD_Insert; closing HeavenCoin sends nothing, and neither
        // counts toward TotalBlack.
        scene.ButtonClose("LogonReward");
        scene.ButtonClose("HeavenCoin");

        Assert.False(Popups["LogonReward"].activeSelf || Popups["HeavenCoin"].activeSelf);
        Assert.Equal(new[] { "Insert(AD_Insert)" }, Calls);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBlack"));
    }

    [Fact]
    public void KeyP_TakesTheTestPrice()
    {
        Launch("1", "1");
        Scene();
        Host.Frame(1);
        // P pressed after the scene has started takes 1000 coins from an empty balance, giving
        // -1000.
        Host.Press(KeyCode.P);
        Host.Frame(1);
        Assert.Equal("-1000", Coins.text);
    }

    [Fact]
    public void TestState_LogonRewardPaysWithoutTheActivity()
    {
        // In Test state LogonReward pays its 1000 coins without sending DarkPay.
        Manager(GeneralManager.TestState.Test).Switch = GeneralManager.TestSwith.DarkBag11;
        ScenceScript scene = Scene();
        Host.Frame(1);
        Popups["LogonReward"].SetActive(true);

        scene.ButtonClick("LogonReward");

        Assert.Equal("1000", Coins.text);
        Assert.Empty(Calls);
    }
}
