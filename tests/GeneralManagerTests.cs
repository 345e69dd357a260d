/*
 * Drives GeneralManager through Play's helpers: Manager only builds it, while Launch also runs the
 * first frame in Formal state and then delivers both switch answers. The tests cover the daily
 * counter reset, the state chosen from the switches, TotalBlack and DiscountAD, the requests sent
 * to the activity and the popup buttons. Each is asserted through PlayerPrefs, m_State or Calls.
 */
using GeneralTool;
using Tools2333;
using UnityEngine;
using Xunit;

public class GeneralManagerTests : Play
{
    [Fact]
    public void Awake_ZeroesCountersOnFirstLaunchOfDay_SecondLaunchKeepsThem_IsResetForces()
    {
        PlayerPrefs.SetInt("TotalBlack", 5);
        // Play emptied PlayerPrefs, so this is the first launch of the day: TotalBlack is zeroed
        // and DarkMaxCount set to 10.
        Launch("1", "1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBlack"));
        Assert.Equal(10, PlayerPrefs.GetInt("DarkMaxCount"));

        PlayerPrefs.SetInt("TotalBlack", 5);
        PlayerPrefs.SetInt("IsRestart", 1);
        // Reset keeps PlayerPrefs, so the second launch falls on the same day; it keeps TotalBlack
        // at 5 but still clears IsRestart.
        Host.Reset();
        Launch("1", "1");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalBlack"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsRestart"));

        Host.Reset();
        // IsReset set before the first frame forces the zeroing even on the same day.
        Manager(GeneralManager.TestState.Formal).IsReset = true;
        Host.Frame(1);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBlack"));
    }

    [Fact]
    public void FormalState_AsksTheActivityForBothSwitches()
    {
        Launch("1", "0");
        // Only the two switch requests go out, in this order, with no ad request.
        Assert.Equal(new[] { "startGetAd()", "startGetDk()" }, Calls);
    }

    [Theory]
    [InlineData(GeneralManager.TestSwith.AdBag01, 1, GeneralManager.MyState.AdBag)]
    [InlineData(GeneralManager.TestSwith.DarkBag11, 1, GeneralManager.MyState.DarkBag)]
    [InlineData(GeneralManager.TestSwith.DarkBag10, 0, GeneralManager.MyState.DarkBag)]
    [InlineData(GeneralManager.TestSwith.None00, 0, GeneralManager.MyState.None)]
    public void TestState_TakesTheSwitchesFromSwitch(GeneralManager.TestSwith testSwitch, int ad, GeneralManager.MyState state)
    {
        // In Test state the switches come from Switch and nothing is sent to the activity; the
        // last digit of each Switch name matches the AdSwitch expected, e.g. DarkBag10 gives 0.
        GeneralManager manager = Manager(GeneralManager.TestState.Test);
        manager.Switch = testSwitch;
        Host.Frame(1);
        Assert.Equal(ad, PlayerPrefs.GetInt("AdSwitch"));
        Assert.Equal(state, manager.m_State);
        Assert.Empty(Calls);
    }

    [Theory]
    [InlineData("1", "1", 9, 0, GeneralManager.MyState.DarkBag)]
    [InlineData("1", "1", 10, 0, GeneralManager.MyState.AdBag)]
    [InlineData("0", "1", 10, 0, GeneralManager.MyState.DarkBag)]
    [InlineData("1", "1", 0, 1, GeneralManager.MyState.None)]
    public void UpDate_State_FromSwitchesTotalBlackAndDiscountAD(string ad, string dk, int totalBlack, int discountAD, GeneralManager.MyState state)
    {
        // Marks the day as seen so launch keeps the TotalBlack and DiscountAD set below.
        Timer.isNewDay();
        PlayerPrefs.SetInt("TotalBlack", totalBlack);
        PlayerPrefs.SetInt("DiscountAD", discountAD);
        // With both switches on, TotalBlack 9 gives DarkBag and 10 gives AdBag; with the ad switch
        // off, 10 still gives DarkBag; DiscountAD 1 gives None.
        Assert.Equal(state, Launch(ad, dk).m_State);
    }

    [Theory]
    [InlineData("AD_end", "Insert(AD_end)")]
    [InlineData("video", "showVideoAd()")]
    [InlineData("DarkPay", "DarkPay(3)")]
    [InlineData("DiscountCoin", "PrivatePay(DiscountCoin)")]
    [InlineData(null, null)]
    [InlineData("Unknown", null)]
    public void FormalCallJava_ReachesTheActivity(string which, string call)
    {
        GeneralManager manager = Launch("1", "1");
        // TotalBlack is set after launch, so DarkPay carries 3; a null or unknown name sends
        // nothing.
        PlayerPrefs.SetInt("TotalBlack", 3);
        Calls.Clear();
        manager.CallJava(which);
        Assert.Equal(call == null ? new string[0] : new[] { call }, Calls);
    }

    [Fact]
    public void CallJava_PushADShowAndHide_SetInnerPushInFormalStateOnly()
    {
        GeneralManager manager = Launch("1", "1");
        manager.CallJava("PushADShow");
        Assert.True(InnerPush.Instance.needShowInnerPush);
        manager.CallJava("PushADHide");
        Assert.False(InnerPush.Instance.needShowInnerPush);

        // After switching to Test state, none of these requests reach the activity, and PushADShow
        // no longer sets the InnerPush flag.
        manager.State = GeneralManager.TestState.Test;
        Calls.Clear();
        foreach (string which in new[] { "PushADShow", "video", "AD_pause", "ColorBag", "DarkPay" })
        {
            manager.CallJava(which);
        }
        Assert.False(InnerPush.Instance.needShowInnerPush);
        Assert.Empty(Calls);
    }

    [Fact]
    public void ad_dk_Where_SetsTheFlagOfEachWordItHolds()
    {
        // Each comma-separated word becomes a flag set to 1; a word not given, such as pause,
        // stays 0.
        Launch("1", "1").ad_dk_Where("start,end");
        Assert.Equal(1, PlayerPrefs.GetInt("start"));
        Assert.Equal(0, PlayerPrefs.GetInt("pause"));
        Assert.Equal(1, PlayerPrefs.GetInt("end"));
    }

    [Fact]
    public void ButtonClick_CountsAndPaysAllButGamePublic_ButtonCloseOnlyHides()
    {
        GeneralManager manager = Launch("1", "1");
        GameObject gift = Popup("PublicGift", true);
        GameObject game = Popup("GamePublic", true);
        GameObject coin = Popup("HeavenCoin", true);
        Calls.Clear();

        manager.ButtonClick("PublicGift");
        manager.ButtonClick("GamePublic");
        manager.ButtonClose("HeavenCoin");

        Assert.False(gift.activeSelf || game.activeSelf || coin.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PublicGift"));
        Assert.Equal(0, PlayerPrefs.GetInt("GamePublic") + PlayerPrefs.GetInt("HeavenCoin"));
        // Only PublicGift counts and pays; GamePublic just hides, and ButtonClose neither counts
        // nor pays.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalBlack"));
        Assert.Equal(new[] { "DarkPay(1)" }, Calls);
    }

    [Fact]
    public void KeyC_AsTheManagerStarts_ClearsAllPlayerPrefs()
    {
        PlayerPrefs.SetInt("Money", 500);
        // The key is pressed before launch so it falls in the frame in which the manager starts;
        // DarkMaxCount, which a plain first launch sets to 10, is expected at 0 as well.
        Host.Press(KeyCode.C);
        Launch("1", "1");
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("DarkMaxCount"));
    }
}
