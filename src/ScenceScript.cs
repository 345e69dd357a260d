using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Tools2333;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScenceScript : MonoBehaviour
{

    public GameObject Start_Win;
    public GameObject Pause_Win;
    public GameObject End_Win1;
    public GameObject End_Win2;
    public bool AdNn;
    public bool IsUse_IntervalAd;


    /// <summary>
    /// 广告
    /// </summary>
    const string Start_ = "AD_start";
    const string Pause_ = "AD_pause";
    const string End_ = "AD_end";
    const string Insert_ = "AD_Insert";

    /// <summary>
    /// 黑包
    /// </summary>
    public int Ad_Count = 3;
    public float Interval_1 = 30;
    public float Interval_2 = 60;

    public GameObject HeavenCoin;
    public GameObject GamePublic;
    public GameObject PublicGift;
    public GameObject LogonReward;
    public GameObject EndReward;

    public bool IsUse = false;
    public bool IsUse_HeavnCoin = false;
    public bool IsUse_EndReward = false;

    public float Interval = 60;

    private bool pause = true;
    private bool end = true;
    T_Money tMoney;

    bool IsOpen = false;

    private void Start()
    {
        StartCoroutine(Call_AdStart());
        StartCoroutine(Call_DkInterval(Interval));
        m_DataInit();
        tMoney = FindObjectOfType<T_Money>();
    }
    /// <summary>
    /// 根据传回值来判断现在的活动状态：黑包/间隔/都没有
    /// </summary>
    void m_DataInit()
    {
        if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.AdBag)
        {
            IsOpen = true;
        }
        else if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.DarkBag && IsUse)
        {
            //判断是否需要该功能，不需要就不用继续
            Call_DkStart();
        }

        StartCoroutine(Call_IntervalAd(Ad_Count, Interval_1, Interval_2));
    }
    #region 界面开始，暂停，结束
    private void Update()
    {
        #region 黑包开的情况下 - 结束界面
        if (End_Win1 != null || End_Win2 != null)
        {
            if (end && IsOpen)
            {
                if (IsEndWinActive())
                {
                    GeneralTool.GeneralManager.instance.CallJava(End_);
                    end = false;
                }
            }
        }
        #endregion

        #region 结束奖励 -- 要求黑包数量没用完才会弹出奖励
        if (End_Win1 != null || End_Win2 != null)
        {
            if (end && IsUse_EndReward)
            {
                if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.DarkBag && PlayerPrefs.GetInt("TotalBlack") < Timer.m_GetInt("DarkMaxCount"))
                {
                    if (IsEndWinActive())
                    {
                        EndReward.SetActive(true);
                        end = false;
                    }
                }
                else if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.DarkBag && PlayerPrefs.GetInt("TotalBlack") >= Timer.m_GetInt("DarkMaxCount"))
                {
                    if (IsEndWinActive())
                    {
                        Debug.Log("==== 黑包次数用完 ====");
                    }
                }
            }
        }
        #endregion

        //测试价钱
        if (Input.GetKeyDown(KeyCode.P))
        {
            tMoney.SetMoney(-1000);
        }


    }

    bool IsEndWinActive()
    {
        return (End_Win1 != null && End_Win1.activeSelf) || (End_Win2 != null && End_Win2.activeSelf);
    }
    #endregion

    #region 游戏开始
    private IEnumerator Call_AdStart()
    {
        yield return new WaitForSeconds(3);
        if (Start_Win == null)
        {
            Start_Win = GameObject.Find("AdPosition");
        }
        if (Start_Win.activeSelf && IsOpen)
        {
            GeneralTool.GeneralManager.instance.CallJava(Start_);
        }
        else if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.None && AdNn)
        {
            GeneralTool.GeneralManager.instance.CallJava(Start_);
        }
    }
    #endregion

    #region 间隔广告
    IEnumerator Call_IntervalAd(int Ad_Count, float seconds_1, float seconds_2)
    {
        if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.AdBag || GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.DarkBag)
        {
            if (IsUse_IntervalAd)
            {
                int count = 0;
                Debug.Log("==== 间隔广告开始 ====");
                while (true)
                {
                    if (count < Ad_Count)
                    {
                        yield return new WaitForSeconds(seconds_1);
                        GeneralTool.GeneralManager.instance.CallJava(Insert_);
                        Debug.Log("==== 弹出间隔：" + seconds_1 + "s 广告第 " + (count + 1) + "个");
                    }
                    else
                    {
                        yield return new WaitForSeconds(seconds_2);
                        GeneralTool.GeneralManager.instance.CallJava(Insert_);
                        Debug.Log("==== 弹出间隔：" + seconds_2 + "s 广告第 " + (count + 1) + "个");
                    }
                    count++;
                }
            }
        }

        if (!IsUse_IntervalAd)
        {
            Debug.Log("==== 间隔广告未开启 ====");
        }

    }
    #endregion

    #region 游戏内天降金币 - 根据是否开启进行间隔调用 - 结束奖励
    IEnumerator Call_DkInterval(float seconds)
    {
        if (GeneralTool.GeneralManager.instance.m_State == GeneralTool.GeneralManager.MyState.DarkBag && IsUse_HeavnCoin)
        {
            while (PlayerPrefs.GetInt("TotalBlack") < Timer.m_GetInt("DarkMaxCount") - 1)
            {
                Debug.Log("==== 进入循环 - 开始弹出黑包 ====");
                yield return new WaitForSeconds(seconds);
                HeavenCoin.SetActive(true);
                Debug.Log("==== 天降金币奖励窗口弹出");
            }
            GeneralTool.GeneralManager.instance.UpDate_State();
            m_DataInit();

            Debug.Log("==== 黑包达到最大点击次数" + Timer.m_GetInt("DarkMaxCount"));
        }
    }
    #endregion

    #region 获取到游戏状态并且满足条件后调用「载入界面」
    private void Call_DkStart()
    {
        if (PlayerPrefs.GetInt("TotalBlack") < Timer.m_GetInt("DarkMaxCount") && Timer.m_GetInt("IsRestart") == 0)
        {
            Timer.m_SetInt("IsRestart", 1);
            bool showPublicGift = Timer.m_GetInt("PublicGift") < 1;
            PublicGift.SetActive(showPublicGift);

            HeavenCoin.SetActive(true);
            GamePublic.SetActive(true);
            LogonReward.SetActive(true);
        }
    }
    #endregion

    #region 黑包按钮功能界面
    public void ButtonClick(string name)
    {
        GameObject.Find(name).SetActive(false);
        if (name != "GamePublic")
        {
            PlayerPrefs.SetInt(name, PlayerPrefs.GetInt(name) + 1);
            PlayerPrefs.SetInt("TotalBlack", PlayerPrefs.GetInt("TotalBlack") + 1);

            GeneralTool.GeneralManager.instance.CallJava("DarkPay");

            if (name == "PublicGift")
            {
                tMoney.SetMoney(1500);
            }
            else if (name == "HeavenCoin" || name == "EndReward")
            {
                if (SceneManager.GetActiveScene().name == "Garage")
                {
                    tMoney.SetMoney(1000);
                }
                else if (SceneManager.GetActiveScene().name == "Day_Truck")
                {
                    tMoney.m_SetMoney(1000);
                }
            }
            else if (name == "LogonReward")
            {
                GeneralTool.GeneralManager.instance.CallJava(Insert_);
                tMoney.SetMoney(1000);
            }
        }
        Debug.Log("====> 点击黑包次数：" + PlayerPrefs.GetInt("TotalBlack") + "==" + name + " ：" + PlayerPrefs.GetInt(name));
    }

    public void ButtonClose(string name)
    {
        GameObject.Find(name).SetActive(false);
        if(name == "LogonReward")
        {
            GeneralTool.GeneralManager.instance.CallJava(Insert_);
        }
        Debug.Log("====> 点击黑包次数：" + PlayerPrefs.GetInt("TotalBlack") + "==" + name + " ：" + PlayerPrefs.GetInt(name));
    }
    #endregion
}
