// Stand-in of Unity's Android bridge and of the game's Android activity with its ad and billing SDK:
// it shows no ad and bills nothing. Each call is printed and kept in Calls; nothing is sent back
// (the host's part delivers the activity's answers by calling adSwitch / dkSwitch).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static List<string> Calls = new List<string>();

        public void CallStatic(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("Android: " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        /// currentActivity：游戏的安卓 Activity
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}
