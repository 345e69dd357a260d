using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tools2333;

namespace ADM
{
    public class AdManagers : MonoBehaviour
    {
        private static AndroidJavaObject s_jo;
        public static AdManagers instance;

        public int AdSwitch;
        [HideInInspector] public int DkSwitch;
        public MyState m_State;
        public static bool firstAppear = true;

        [Header("黑包弹窗")]
        public GameObject[] GameWin;

        [Header("广告窗口")]
        public GameObject FreeCoin;

        private bool isGet = true;


        public enum MyState
        {
            AdBag,
            DarkBag,
            None
        }
       

        private void Awake()
        {
            instance = this;
        }
        private void Start()
        {
            m_State = MyState.None;
            PlayerPrefs.SetInt("count", 0);
            //关闭所有页面
            for (int i = 0; i < GameWin.Length; i++)
            {
                GameWin[i].SetActive(false);
            }
            Update_Dark();
            //信息获取，开关
            CallJava("statement");
            CallJava("callswitch");

            CallJava("AD_start");
        }
        #region 向安卓获取的参数
        public void dkSwitch(string DarkSwitch)
        {
            DkSwitch = int.Parse(DarkSwitch);
            PlayerPrefs.SetInt("DkSwitch", DkSwitch);
            isGet = true;
            Debug.Log("向安卓获取已获得的黑包开关：DkSwitch = " + DkSwitch + "   isGet : " + isGet);
        }
        public void adSwitch(string adswitch)
        {
            AdSwitch = int.Parse(adswitch);
            PlayerPrefs.SetInt("AdSwitch", AdSwitch);
            isGet = true;
            Debug.Log("向安卓获取已获得的黑包开关：AdSwitch = " + AdSwitch + "   isGet : " + isGet);
        }
        #endregion

        #region 向安卓发送的信息
        /*调用格式 ： (" ")
         *         statement		    声明的包名
         *         callswitch	        获取开关状态
         *         AD_start / AD+None_ingame / AD_pause / AD_endgame     展示广告
         *         DarkPay              黑包弹窗
         */
        private static Dictionary<string, int> callIndex = null;
        public void CallJava(string which)
        {
            if (which != null)
            {
                if (callIndex == null)
                    callIndex = new Dictionary<string, int>(7) {
                        { "statement", 0 },
                        { "callswitch", 1 },
                        { "AD_start", 2 },
                        { "AD+None_ingame", 2 },
                        { "AD_pause", 2 },
                        { "AD_endgame", 2 },
                        { "DarkPay", 3 }
                    };
                int num;
                if (callIndex.TryGetValue(which, out num))
                {
                    switch (num)
                    {
                        case 0:
                            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                            break;
                        case 1:
                            s_jo.CallStatic("startGetAd", string.Empty);
                            s_jo.CallStatic("startGetDk", string.Empty);
                            break;
                        case 2:
                            Debug.Log("======== 展示广告 ：" + which);
                            s_jo.CallStatic("Insert", which);
                            break;
                        case 3:
                            Debug.Log("======== 黑包弹窗 ：" + which);
                            s_jo.CallStatic("DarkPay", PlayerPrefs.GetInt("TotalBlack").ToString());
                            break;
                    }
                }
            }
        }
        #endregion

        #region 通过验证情况更新数据
        void Update_Dark()
        {
            if (Tools2333.Timer.isNewDay())
            {
                PlayerPrefs.SetInt("GamePublic", 0);
                PlayerPrefs.SetInt("PublicGift", 0);
                PlayerPrefs.SetInt("LogonReward", 0);
                PlayerPrefs.SetInt("HeavenCoin", 0);
                PlayerPrefs.SetInt("EndReward", 0);
                PlayerPrefs.SetInt("TotalBlack", 0);
                PlayerPrefs.SetInt("IsRestart", 0);
                PlayerPrefs.SetInt("count", 0);
                PlayerPrefs.SetInt("DkSwitch", 0);

                PlayerPrefs.Save();
                Debug.Log("====新的一天====");
            }
        }
        #endregion

        #region 点击黑包按钮功能界面
        public void ButtonClick(string name)
        {
            GameObject.Find(name).SetActive(false);
            if (name != "GamePublic")
            {
                PlayerPrefs.SetInt(name, PlayerPrefs.GetInt(name) + 1);
                PlayerPrefs.SetInt("TotalBlack", PlayerPrefs.GetInt("TotalBlack") + 1);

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

        private void Update()
        {
            #region 游戏中的黑包--只弹出四种
            /*
             * GameWin
             * 0： GamePublic
             * 1： PublicGift
             * 2： LogonReward
             * 3： HeavenCoin
             * 4： EndReward
             */
            /// 获取黑包值 ：DkSwitch == 1
            /// 黑包数 ： PlayerPrefs.GetInt("TotalBlack") < 10
            /// 判断是否已经显示：PlayerPrefs.GetInt("IsRestart") == 0
            /// 保证只显示一次：isGet = false
            /// 开启黑包控制：isGet = true
            {
                if (isGet && DkSwitch == 1 && PlayerPrefs.GetInt("TotalBlack") < 10 && PlayerPrefs.GetInt("IsRestart") == 0)
                {
                    PlayerPrefs.SetInt("IsRestart", 1);
                    bool showPublicGift = PlayerPrefs.GetInt("PublicGift") < 1;
                    for (int i = 1; i <= 4; i++)
                    {
                        if (i == 2)
                            GameWin[i].SetActive(showPublicGift);
                        else
                            GameWin[i].SetActive(true);
                    }
                    isGet = false;
                }
            }
            #endregion

            if (Input.GetKeyDown(KeyCode.A))
            {
                PlayerPrefs.SetInt("GamePublic", 0);
                PlayerPrefs.SetInt("PublicGift", 0);
                PlayerPrefs.SetInt("LogonReward", 0);
                PlayerPrefs.SetInt("HeavenCoin", 0);
                PlayerPrefs.SetInt("EndReward", 0);
                PlayerPrefs.SetInt("TotalBlack", 0);
                PlayerPrefs.SetInt("IsRestart", 0);
                PlayerPrefs.SetInt("count", 0);
                PlayerPrefs.SetInt("DkSwitch", 0);

                PlayerPrefs.Save();
                Debug.Log("====新的一天====");
            }
        }

  
    }

}
