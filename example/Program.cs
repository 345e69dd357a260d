// The host's part: builds a scene as Unity would and answers as the Android activity would.
//   dotnet run --project example -- [ad switch] [dark switch] [scene]    (defaults: 1 1 Garage)
//   dotnet run --project example -- AdManagers [dark switch]             (default: 1)
using System;
using ADM;
using GeneralTool;
using GLOBAL;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The scene branch assigns popups[0] to popups[4] to the scene fields in this order, and
    /// Frames clicks by these names, so each popup's GameObject must carry its name from this list.
    /// </summary>
    static readonly string[] Popups = { "GamePublic", "PublicGift", "LogonReward", "HeavenCoin", "EndReward" };

    /// <summary>
    /// Both branches call this: the AdManagers branch creates the popups open, the scene branch
    /// creates them closed for the game to open.
    /// </summary>
    static GameObject[] MakePopups(bool open)
    {
        GameObject[] popups = new GameObject[Popups.Length];
        for (int i = 0; i < Popups.Length; i++)
        {
            popups[i] = new GameObject(Popups[i]);
            popups[i].SetActive(open);
        }
        return popups;
    }

    // 玩家点击每一个打开的黑包弹窗
    static void Frames(int count, Action<string> click)
    {
        for (int i = 0; i < count; i++)
        {
            // Each pass adds one second to Host's clock and runs one frame before clicking, so
            // count is also the number of simulated seconds: Frames(400, …) covers 400 seconds.
            Host.Frame(1);
            foreach (string name in Popups)
            {
                // Find only returns active objects, so only popups that are open at that moment
                // get clicked.
                if (GameObject.Find(name) != null)
                    click(name);
            }
        }
    }

    static void Main(string[] args)
    {
        // With "AdManagers" as the first argument the second argument is the dark switch;
        // otherwise the three positional arguments are ad switch, dark switch and scene.
        if (args.Length > 0 && args[0] == "AdManagers")
        {
            AdManagers adManagers = new GameObject("AdManagers").AddComponent<AdManagers>();
            adManagers.GameWin = MakePopups(true);
            // The frame runs the component's Awake and Start before the dark switch answer is
            // delivered, as Launch does in the tests.
            Host.Frame(1);
            adManagers.dkSwitch(args.Length > 1 ? args[1] : "1");
            Frames(5, adManagers.ButtonClick);
        }
        else
        {
            GeneralManager manager = new GameObject("GeneralManager").AddComponent<GeneralManager>();
            // Formal state with the same nine counter keys as Play.Counters in the tests.
            manager.State = GeneralManager.TestState.Formal;
            manager.str = new[] { "GamePublic", "PublicGift", "LogonReward", "HeavenCoin", "EndReward", "TotalBlack", "IsRestart", "count", "DkSwitch" };
            new GameObject("InnerPush").AddComponent<InnerPush>();
            // Awake and Start of GeneralManager and InnerPush run here, before adSwitch and
            // dkSwitch deliver the answers.
            Host.Frame(1);
            manager.adSwitch(args.Length > 0 ? args[0] : "1");
            manager.dkSwitch(args.Length > 1 ? args[1] : "1");

            // The scene name is recorded before any scene object gets its first frame in Frames.
            SceneManager.LoadScene(args.Length > 2 ? args[2] : "Garage");
            new GameObject("Global").AddComponent<Global>();
            GameObject money = new GameObject("Money");
            // T_Money.Start writes the balance into MoneyText, so the Text must be set before the
            // first frame.
            money.AddComponent<T_Money>().MoneyText = money.AddComponent<Text>();
            GameObject[] popups = MakePopups(false);
            // No reference is kept; the object only has to exist under this name.
            new GameObject("AdPosition");
            GameObject endWin = new GameObject("EndWin");
            // The end window stays closed through the 400 seconds and is opened afterwards to
            // reach the end-of-game path.
            endWin.SetActive(false);
            ScenceScript scene = new GameObject("Scene").AddComponent<ScenceScript>();
            scene.GamePublic = popups[0];
            scene.PublicGift = popups[1];
            scene.LogonReward = popups[2];
            scene.HeavenCoin = popups[3];
            scene.EndReward = popups[4];
            scene.End_Win1 = endWin;
            // Turns on the five flags that the scene tests switch on one at a time, so one run
            // covers all of them.
            scene.IsUse = scene.IsUse_HeavnCoin = scene.IsUse_EndReward = scene.IsUse_IntervalAd = scene.AdNn = true;

            // 400 seconds of play, clicking every popup as it opens; then two more seconds with
            // the end window open.
            Frames(400, scene.ButtonClick);
            endWin.SetActive(true);
            Frames(2, scene.ButtonClick);
            Debug.Log("Coins: " + PlayerPrefs.GetInt("Money"));
        }
        // Both branches end here, printing TotalBlack and writing PlayerPrefs.txt through Save.
        Debug.Log("TotalBlack: " + PlayerPrefs.GetInt("TotalBlack"));
        PlayerPrefs.Save();
    }
}
