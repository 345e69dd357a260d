/*
 * Base class for the test classes: its constructor runs before each test, resets the stub engine,
 * empties PlayerPrefs and names the scene Garage, and parallel runs are off because all that state
 * is static. The helpers assemble the game from its scripts: Manager adds GeneralManager and
 * InnerPush, Launch also runs the first frame and answers both switches, and Scene adds the money
 * display, the five popups and the end window.
 */
using System.Collections.Generic;
using GeneralTool;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// 每个测试从空的场景和空的 PlayerPrefs 开始，像游戏一样把脚本拼起来
public abstract class Play
{
    protected static readonly string[] Counters = { "GamePublic", "PublicGift", "LogonReward", "HeavenCoin", "EndReward", "TotalBlack", "IsRestart", "count", "DkSwitch" };
    protected Text Coins;
    protected GameObject EndWin;
    protected readonly Dictionary<string, GameObject> Popups = new Dictionary<string, GameObject>();

    protected Play()
    {
        // Reset leaves PlayerPrefs alone, so DeleteAll is needed too; it clears only the in-memory
        // table, and the file changes only on Save.
        Host.Reset();
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Garage");
    }

    protected static List<string> Calls
    {
        get { return AndroidJavaObject.Calls; }
    }

    protected static GeneralManager Manager(GeneralManager.TestState state)
    {
        GeneralManager manager = new GameObject("GeneralManager").AddComponent<GeneralManager>();
        manager.State = state;
        // A copy, so a manager that changes its str array cannot change Counters.
        manager.str = (string[])Counters.Clone();
        new GameObject("InnerPush").AddComponent<InnerPush>();
        return manager;
    }

    /// Formal 状态启动，安卓回答两个开关
    protected static GeneralManager Launch(string ad, string dk)
    {
        GeneralManager manager = Manager(GeneralManager.TestState.Formal);
        Host.Frame(1);
        manager.adSwitch(ad);
        manager.dkSwitch(dk);
        return manager;
    }

    /// 游戏场景：金币、五个关闭的弹窗、开着的 AdPosition、关闭的结束界面；下一帧开始
    protected ScenceScript Scene()
    {
        GameObject money = new GameObject("Money");
        Coins = money.AddComponent<Text>();
        money.AddComponent<T_Money>().MoneyText = Coins;
        ScenceScript scene = new GameObject("Scene").AddComponent<ScenceScript>();
        scene.GamePublic = Popup("GamePublic", false);
        scene.PublicGift = Popup("PublicGift", false);
        scene.LogonReward = Popup("LogonReward", false);
        scene.HeavenCoin = Popup("HeavenCoin", false);
        scene.EndReward = Popup("EndReward", false);
        new GameObject("AdPosition");
        EndWin = scene.End_Win1 = Popup("EndWin", false);
        return scene;
    }

    protected GameObject Popup(string name, bool open)
    {
        GameObject popup = new GameObject(name);
        popup.SetActive(open);
        // A later popup with the same name replaces the earlier one in Popups, though both stay in
        // the scene.
        Popups[name] = popup;
        return popup;
    }

    protected static void Seconds(int seconds)
    {
        for (int i = 0; i < seconds; i++)
        {
            Host.Frame(1);
        }
    }

    protected static int Count(string call)
    {
        return Calls.FindAll(c => c == call).Count;
    }
}
