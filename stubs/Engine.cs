// Stand-in of the Unity engine, not Unity itself: only the members that the game's scripts call,
// plus Host, which does the part of the host program (frames, the clock, keys) for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// 第一个在激活物体上的 T 组件
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.s_All)
            {
                if (!go.activeSelf)
                    continue;
                foreach (MonoBehaviour component in go.m_Components)
                {
                    if (component is T found)
                        return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> s_All = new List<GameObject>();
        internal List<MonoBehaviour> m_Components = new List<MonoBehaviour>();
        private bool m_Active = true;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            s_All.Add(this);
        }

        public bool activeSelf { get { return m_Active; } }

        public void SetActive(bool value)
        {
            // Unlike Unity, no OnEnable or OnDisable runs and no children follow; components
            // waiting on an inactive object start at the next Host.Frame.
            m_Active = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            // Unity runs Awake on a component added to an active object before AddComponent
            // returns; here Awake and Start wait for the next Host.Frame, and on an inactive
            // object they wait until it is active.
            T component = new T();
            component.gameObject = this;
            m_Components.Add(component);
            Host.s_New.Add(component);
            return component;
        }

        /// 和 Unity 一样只找激活的物体
        public static GameObject Find(string name)
        {
            return s_All.Find(go => go.m_Active && go.name == name);
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(routine);
        }
    }

    public class WaitForSeconds
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Header : Attribute
    {
        public Header(string header)
        {
        }
    }

    public enum KeyCode
    {
        A,
        C,
        P
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.s_Keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// 宿主程序：时钟、帧、按键
    public static class Host
    {
        private class Waiting
        {
            public IEnumerator routine;
            public float time;
            public int frame;
        }

        internal static List<MonoBehaviour> s_New = new List<MonoBehaviour>();
        internal static List<KeyCode> s_Keys = new List<KeyCode>();
        private static List<KeyCode> s_Pressed = new List<KeyCode>();
        private static List<MonoBehaviour> s_Started = new List<MonoBehaviour>();
        private static List<Waiting> s_Waiting = new List<Waiting>();
        private static float s_Time;
        private static int s_Frame;

        public static void Frame(float seconds)
        {
            s_Time += seconds;
            s_Frame++;
            s_Keys.AddRange(s_Pressed);
            s_Pressed.Clear();

            List<MonoBehaviour> fresh = s_New.FindAll(c => c.gameObject.activeSelf);
            s_New.RemoveAll(fresh.Contains);
            fresh.ForEach(c => Call(c, "Awake"));
            fresh.ForEach(c => Call(c, "Start"));
            s_Started.AddRange(fresh);

            foreach (MonoBehaviour component in s_Started.ToArray())
            {
                if (component.gameObject.activeSelf)
                    Call(component, "Update");
            }
            foreach (Waiting waiting in s_Waiting.ToArray())
            {
                if (waiting.frame < s_Frame && waiting.time <= s_Time)
                {
                    s_Waiting.Remove(waiting);
                    Resume(waiting.routine);
                }
            }
            s_Keys.Clear();
        }

        public static void Press(KeyCode key)
        {
            s_Pressed.Add(key);
        }

        public static void Reset()
        {
            GameObject.s_All.Clear();
            s_New.Clear();
            s_Started.Clear();
            s_Waiting.Clear();
            s_Pressed.Clear();
            s_Keys.Clear();
            s_Time = 0;
            s_Frame = 0;
            AndroidJavaObject.Calls.Clear();
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                s_Waiting.Add(new Waiting { routine = routine, time = s_Time + (wait == null ? 0 : wait.m_Seconds), frame = s_Frame });
            }
        }

        private static void Call(MonoBehaviour component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
                info.Invoke(component, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static string s_Name = "";

        public static Scene GetActiveScene()
        {
            return new Scene { name = s_Name };
        }

        /// 只记下场景名，不载入场景文件
        public static void LoadScene(string sceneName)
        {
            // Unity loads at the end of the frame and destroys the old scene's objects; here
            // GetActiveScene reports the new name at once and every GameObject stays.
            s_Name = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
