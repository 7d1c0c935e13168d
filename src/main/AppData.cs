/*
 * Keeps app-wide flags and labels as statics, and keeps medals, the last save time and the video
 * ad result on one shared instance; SaveSystem writes Medal and LocalSaveTime to the SystemSave
 * preference.
 */
using System;
using UnityEngine;

namespace main
{
    public class AppData
    {
        public static string[] softLabels_ = new string[12];    //[11]为网站名称
        public static bool isNeedFCM = false;
        public static bool isJJR = false;
        public static bool IsShowLoginBTN = false;
        public static int FCMLV = 0;
        public static int TodayM = DateTime.Now.Month;
        public static int TodayD = DateTime.Now.Day;

        public int Medal = 0;
        public long LocalSaveTime = 0;      //最近一次存档成功的时间
        public string ChindonResult = string.Empty;   //视频广告的结果: rewarded或failed

        public static AppData GetInstance()
        {
            return Singleton<AppData>.Instance;
        }

        public void AddMedal(int count, int type, int[] ids)
        {
            Medal += count;
        }

        public void refreshLocalSaveTime()
        {
            // Ticks since year 1 of local time divided into milliseconds, so this is not a Unix
            // time like the input of JsTime2CSharp.
            LocalSaveTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }

        public void SaveSystem()
        {
            // Tab-separated, so Medal 9 gives a value starting with 9 and a tab.
            PlayerPrefs.SetString("SystemSave", Medal + "\t" + LocalSaveTime);
        }

        public void Chindon_Close()
        {
            ChindonResult = "rewarded";
        }

        public void Chindon_Failure()
        {
            ChindonResult = "failed";
        }
    }
}
