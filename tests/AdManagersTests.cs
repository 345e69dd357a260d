/*
 * Checks AdManagers against the stub engine and activity: Start builds the manager with all five
 * GameWin popups open and runs one frame, so its Awake and Start have already run when each test
 * continues. The tests read requests to the activity through Calls and the game's state through
 * PlayerPrefs, which Play empties before every test.
 */
using ADM;
using Tools2333;
using UnityEngine;
using Xunit;

public class AdManagersTests : Play
{
    AdManagers Start()
    {
        AdManagers manager = new GameObject("AdManagers").AddComponent<AdManagers>();
        manager.GameWin = new[] { Popup("GamePublic", true), Popup("PublicGift", true), Popup("LogonReward", true), Popup("HeavenCoin", true), Popup("EndReward", true) };
        Host.Frame(1);
        return manager;
    }

    [Fact]
    public void Start_ClosesPopups_ZeroesCountersOnANewDayOnly_AsksTheActivity_ShowsTheStartAd()
    {
        PlayerPrefs.SetInt("TotalBlack", 5);
        AdManagers manager = Start();
        // Play emptied PlayerPrefs, so "Today" is absent and this start is the first of the day:
        // popups close, TotalBlack is zeroed, and both switches and the start ad are requested.
        Assert.DoesNotContain(manager.GameWin, popup => popup.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalBlack"));
        Assert.Equal(new[] { "startGetAd()", "startGetDk()", "Insert(AD_start)" }, Calls);

        PlayerPrefs.SetInt("TotalBlack", 5);
        // Reset clears objects and Calls but keeps PlayerPrefs, so "Today" still holds the date
        // and the second start must leave TotalBlack at 5.
        Host.Reset();
        Start();
        Assert.Equal(5, PlayerPrefs.GetInt("TotalBlack"));
    }

    [Theory]
    [InlineData("1", 0, true)]
    [InlineData("0", 0, false)]
    [InlineData("1", 10, false)]
    public void DkSwitch_OpensGameWin1To4_WhileTotalBlackBelow10(string dk, int totalBlack, bool open)
    {
        // Marks today as seen, so the manager's start counts as a later launch and keeps the
        // TotalBlack set next.
        Timer.isNewDay();
        PlayerPrefs.SetInt("TotalBlack", totalBlack);
        AdManagers manager = Start();
        manager.dkSwitch(dk);
        Host.Frame(1);
        // GameWin[0] stays shut in every row; a dark switch of 1 opens the other four only while
        // TotalBlack is below 10, so the row with 10 keeps them shut.
        Assert.False(manager.GameWin[0].activeSelf);
        for (int i = 1; i <= 4; i++)
        {
            Assert.Equal(open, manager.GameWin[i].activeSelf);
        }
    }

    [Fact]
    public void Popups_OpenOnce_UntilAnAnswerAllowsThemAgain()
    {
        AdManagers manager = Start();
        manager.dkSwitch("1");
        Host.Frame(1);
        Assert.Equal(1, PlayerPrefs.GetInt("IsRestart"));
        manager.GameWin[1].SetActive(false);

        // Clearing IsRestart alone does not reopen GameWin[1] on the next frame; only the frame
        // after an adSwitch answer opens it again.
        PlayerPrefs.SetInt("IsRestart", 0);
        Host.Frame(1);
        Assert.False(manager.GameWin[1].activeSelf);
        manager.adSwitch("1");
        Host.Frame(1);
        Assert.True(manager.GameWin[1].activeSelf);
    }

    [Fact]
    public void ButtonClick_CountsAndPaysAllButGamePublic_ButtonCloseOnlyHides()
    {
        AdManagers manager = Start();
        foreach (GameObject popup in manager.GameWin)
        {
            popup.SetActive(true);
        }
        Calls.Clear();

        manager.ButtonClick("EndReward");
        manager.ButtonClick("GamePublic");
        manager.ButtonClose("HeavenCoin");

        // All three hide their popup, but only EndReward counts: one EndReward, one TotalBlack and
        // one DarkPay whose argument is the TotalBlack after the click.
        Assert.False(Popups["EndReward"].activeSelf || Popups["GamePublic"].activeSelf || Popups["HeavenCoin"].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("EndReward"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalBlack"));
        Assert.Equal(0, PlayerPrefs.GetInt("GamePublic") + PlayerPrefs.GetInt("HeavenCoin"));
        Assert.Equal(new[] { "DarkPay(1)" }, Calls);
    }

    [Fact]
    public void KeyA_ZeroesTheNineCounters()
    {
        Start();
        foreach (string counter in Counters)
        {
            PlayerPrefs.SetInt(counter, 3);
        }
        // Pressed keys are seen only during the frame after Press, so the frame must follow the
        // press.
        Host.Press(KeyCode.A);
        Host.Frame(1);
        Assert.All(Counters, counter => Assert.Equal(0, PlayerPrefs.GetInt(counter)));
    }

    [Theory]
    [InlineData("AD+None_ingame", "Insert(AD+None_ingame)")]
    [InlineData("AD_endgame", "Insert(AD_endgame)")]
    [InlineData("DarkPay", "DarkPay(2)")]
    [InlineData(null, null)]
    [InlineData("AD_Insert", null)]
    public void CallJava_ReachesTheActivity(string which, string call)
    {
        // With TotalBlack at 2, DarkPay goes out as DarkPay(2); ad names pass through to Insert,
        // while AD_Insert and null send nothing.
        AdManagers manager = Start();
        PlayerPrefs.SetInt("TotalBlack", 2);
        Calls.Clear();
        manager.CallJava(which);
        Assert.Equal(call == null ? new string[0] : new[] { call }, Calls);
    }
}
