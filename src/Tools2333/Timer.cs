/*
 * Thin PlayerPrefs helpers: isNewDay compares the local date stored under "Today" with today's
 * and, on a change, stores and saves it, so only the first call each day returns true; m_SetInt
 * saves after every write.
 */
using System;
using UnityEngine;

namespace Tools2333
{
    public static class Timer
    {
        /// 每天第一次调用为 true，当天再调用为 false
        public static bool isNewDay()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            if (PlayerPrefs.GetString("Today") == today)
            {
                return false;
            }
            PlayerPrefs.SetString("Today", today);
            PlayerPrefs.Save();
            return true;
        }

        public static void m_SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        public static int m_GetInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }
    }
}
