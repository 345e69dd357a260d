using System.Collections.Generic;
using UnityEngine;
using Tools2333;

namespace GeneralTool
{
    public class GeneralManager : MonoBehaviour
    {
        public static GeneralManager instance = null;
        public enum TestSwith
        {
            AdBag01,
            DarkBag11,
            DarkBag10,
            None00
        }
        public enum TestState
        {
            Test,
            Formal
        }
        public enum MyState
        {
            AdBag,
            DarkBag,
            None
        }


        private static AndroidJavaObject s_jo;
        public TestState State;
        public bool IsReset;
        public TestSwith Switch;
        [HideInInspector] public MyState m_State = MyState.None;

        private void Awake()
        {
            instance = this;

            CallJava("statement");
            CallJava("callswitch");

            if (Timer.isNewDay() || IsReset)
            {
                for (int i = 0; i < str.Length; i++)
                {
                    Timer.m_SetInt(str[i], 0);
                    Debug.Log(str[i] + "==" + Timer.m_GetInt(str[i]));
                }
                Debug.Log("====新的一天====");
            }

            Timer.m_SetInt("IsRestart", 0);
            Timer.m_SetInt("DarkMaxCount", DarkMaxCount);
        }

        private void Start()
        {
            #region 确认状态
            if (State == TestState.Test)
            {
                int ad = 0;
                int dk = 0;
                //白广告&黑包
                if(Switch == TestSwith.DarkBag11)
                {
                    dk = 1;
                    ad = 1;
                }
                //0白广告：1黑包
                else if (Switch == TestSwith.DarkBag10)
                {
                    dk = 1;
                    ad = 0;
                }
                //1白广告：0黑包
                else if (Switch == TestSwith.AdBag01)
                {
                    dk = 0;
                    ad = 1;
                }
                //都没有
                else if (Switch == TestSwith.None00)
                {
                    dk = 0;
                    ad = 0;
                }

                Timer.m_SetInt("AdSwitch", ad);
                Timer.m_SetInt("DkSwitch", dk);
                Debug.Log("Ad = " + Timer.m_GetInt("AdSwitch") + "  Dk = " + Timer.m_GetInt("DkSwitch"));

                adSwitch(ad.ToString());
                dkSwitch(dk.ToString());
            }
            #endregion

            if (Input.GetKeyDown(KeyCode.C))
            {
                PlayerPrefs.DeleteAll();
                Debug.Log("===> 清空所有");
            }


        }
        #region 向安卓发送信息
        /*调用格式 ： (" ")
         *         statement		    声明的包名
         *         callswitch	        获取开关状态
         *         AD_start / AD_pause / AD_end / AD_Insert     展示广告
         *         video                播放视频
         *         DarkPay              黑包弹窗
         *         ColorBag / PartsBag / CoinBag / LockAllLevel / DiscountCoin     自制礼包
         *         PushADShow / PushADHide     显示/隐藏内推广告
         */
        private static Dictionary<string, int> callIndex = null;
        public int DarkMaxCount = 10;
        public void CallJava(string which)
        {
            if (which != null)
            {
                if (callIndex == null)
                    callIndex = new Dictionary<string, int>(15) {
                        { "statement", 0 },
                        { "callswitch", 1 },
                        { "AD_start", 2 },
                        { "AD_pause", 2 },
                        { "AD_end", 2 },
                        { "AD_Insert", 2 },
                        { "video", 3 },
                        { "DarkPay", 4 },
                        { "ColorBag", 5 },
                        { "PartsBag", 5 },
                        { "CoinBag", 5 },
                        { "LockAllLevel", 5 },
                        { "DiscountCoin", 5 },
                        { "PushADShow", 6 },
                        { "PushADHide", 7 }
                    };
                int num;
                if (callIndex.TryGetValue(which, out num))
                {
                    switch (num)
                    {
                        case 0:
                            if (State == TestState.Formal)
                            {
                                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                                s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                            }
                            else
                            {
                                Debug.Log("=== 向安卓获取广告开关 ==");
                            }
                            break;
                        case 1:
                            if (State == TestState.Formal)
                            {
                                s_jo.CallStatic("startGetAd", string.Empty);
                            }
                            else
                            {
                                Debug.Log("=== 向安卓获取广告开关 ==");
                            }

                            if (State == TestState.Formal)
                            {
                                s_jo.CallStatic("startGetDk", string.Empty);
                            }
                            else
                            {
                                Debug.Log("=== 向安卓获取黑包开关 ==");
                            }
                            break;
                        case 2:
                            if (State == TestState.Formal)
                            {
                                s_jo.CallStatic("Insert", which);
                            }
                            Debug.Log("======== 展示广告 ：" + which);
                            break;
                        case 3:
                            Debug.Log("======== 播放视频 ：showVideoAd");
                            if (State == TestState.Formal)
                            {
                                s_jo.CallStatic("showVideoAd", PlayerPrefs.GetString("sIn_Target"));
                            }
                            break;
                        case 4:

                            if (State == TestState.Formal)
                            {
                                s_jo.CallStatic("DarkPay", PlayerPrefs.GetInt("TotalBlack").ToString());
                            }
                            else
                            {
                                Debug.Log("======== 黑包弹窗 ：" + which);
                            }
                            break;
                        case 5:
                            if (State == TestState.Formal)
                            {
                                s_jo.CallStatic("PrivatePay", which);
                            }
                            else
                            {
                                Debug.Log("======== 自制礼包 ：" + which);
                            }
                            break;
                        case 6:
                            if (State == TestState.Formal)
                            {
                                InnerPush.Instance.needShowInnerPush = true;
                            }
                            else
                            {
                                Debug.Log("======== 显示内推广告" + which);
                            }
                            break;
                        case 7:
                            if (State == TestState.Formal)
                            {
                                InnerPush.Instance.needShowInnerPush = false;
                            }
                            else
                            {
                                Debug.Log("======== 隐藏内推广告" + which);
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region 接收安卓的消息
        public void adSwitch(string AdSwitch)
        {
            Timer.m_SetInt("AdSwitch", PlayerPrefs.GetInt("DiscountAD") == 1 ? 0 : int.Parse(AdSwitch));
            Debug.Log("==== 获取到白包开关：AdSwitch = " + Timer.m_GetInt("AdSwitch"));
        }
        public void dkSwitch(string DkSwitch)
        {
            Timer.m_SetInt("DkSwitch", PlayerPrefs.GetInt("DiscountAD") == 1 ? 0 : int.Parse(DkSwitch));
            Debug.Log("==== 获取到黑包开关：DkSwitch = " + Timer.m_GetInt("DkSwitch"));
            //获取状态
            UpDate_State();
        }
        public void ad_dk_Where(string where)
        {
            if (where.Contains("start"))
            {
                Timer.m_SetInt("start", 1);
            }
            if (where.Contains("pause"))
            {
                Timer.m_SetInt("pause", 1);
            }
            if (where.Contains("end"))
            {
                Timer.m_SetInt("end", 1);
            }
        }
        #endregion

        #region 状态信息更新
        /// 分为三种：黑包、广告、没有任何
        public void UpDate_State()
        {
            if (Timer.m_GetInt("DkSwitch") == 1)
            {
                if (Timer.m_GetInt("AdSwitch") == 1)
                {
                    if (PlayerPrefs.GetInt("TotalBlack") < DarkMaxCount)
                    {
                        m_State = MyState.DarkBag;
                    }
                    else
                    {
                        m_State = MyState.AdBag;
                    }
                }
                else
                {
                    m_State = MyState.DarkBag;
                }
            }
            else
            {
                if (Timer.m_GetInt("AdSwitch") == 1)
                {
                    m_State = MyState.AdBag;
                }
                else
                {
                    m_State = MyState.None;
                }
            }
            Debug.Log("==== 现在的状态是 ： " + m_State);
        }

        #endregion

        #region 点击黑包按钮界面
        public void ButtonClick(string name)
        {
            GameObject.Find(name).SetActive(false);

            if (name != "GamePublic")
            {
                Timer.m_SetInt(name, Timer.m_GetInt(name) + 1);
                Timer.m_SetInt("TotalBlack", Timer.m_GetInt("TotalBlack") + 1);

                CallJava("DarkPay");
            }

            Debug.Log ("====> 点击黑包次数：" + PlayerPrefs.GetInt("TotalBlack") + "=="+name+" ：" + PlayerPrefs.GetInt(name));
        }
        public void ButtonClose(string name)
        {
            GameObject.Find(name).SetActive(false);
            Debug.Log("====> 点击黑包次数：" + PlayerPrefs.GetInt("TotalBlack") + "==" + name + " ："+ PlayerPrefs.GetInt(name));
        }
        #endregion

        public string[] str = new string[9];
    }
}
