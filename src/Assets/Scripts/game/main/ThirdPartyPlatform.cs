/*
 * Holds SDK-facing state as public static fields that the SDK message handlers fill in, and turns
 * two SDK events into game state. SetGameQuality passes the enum's number straight to Unity as a
 * quality level index. OnLogin stores the login result and logs a warning with the SDK's message
 * when it failed.
 */
using UnityEngine;

namespace Assets.Scripts.game.main
{
    public static class ThirdPartyPlatform
    {
        /// <summary>
        /// Declaration order sets the index handed to QualitySettings (LOW 0, NORMAL 1, PERFECT 2),
        /// so the entries must follow the order of the project's quality levels.
        /// </summary>
        public enum GameQuality
        {
            LOW,
            NORMAL,
            PERFECT,
        }

        public static readonly string MovieStr = "movie";
        public static readonly string JifenStr = "jifen";

        public static bool initSDKOK = false;
        public static bool IsLogin = false;     //SDK登录是否成功
        public static string SessionId = string.Empty;
        public static string ChannelId = string.Empty;
        public static string verifyId = string.Empty;
        public static string PlatformName = string.Empty;
        public static string SDKVersion = string.Empty;
        public static bool useSDKLogin = false;
        public static string PayChannelID = string.Empty;
        public static string ChannelPayParam = string.Empty;
        public static string ChannelID_Long = string.Empty;
        public static string ServerListChannelID = string.Empty;
        public static string LoginAdress = string.Empty;
        public static int Port = 0;
        /// <summary>
        /// The gateway tests expect status 1 or an empty message to allow login, and status 0 or -1
        /// to block it with a warning in CYLoginWarningStr.
        /// </summary>
        public static bool isCYAllowLogin = false;
        public static string CYLoginWarningStr = string.Empty;
        public static bool isSDKSetAdressOK = false;
        public static bool NoticeContralLoginServer = false;
        public static bool isSDKNeedPlayedMoving = true;
        public static bool isUseTapJoyMovie = false;
        public static int MovieADShow = 0;
        public static int MovieADShowCoin = 0;
        public static int JifenADShow = 0;
        public static int JifenADShowCoin = 0;
        public static int JifenLeftTime = 0;
        public static float SDKDelay = 0;
        public static string DeviceToken = string.Empty;
        public static bool UseLink = false;
        public static bool ShowPlayerCenter = false;
        public static bool ShowCustomerService = false;
        public static bool ShowForum = false;
        public static string ForumUrl = string.Empty;
        public static bool ShowWeiChatShare = false;
        /// <summary>
        /// Filled from a start-end message, e.g. 3-17 gives 3 and 17.
        /// </summary>
        public static int GameServerStartID = 0;
        public static int GameServerEndID = 0;
        public static bool ForbidActiveCode = false;

        public static void SetGameQuality(GameQuality quality)
        {
            QualitySettings.SetQualityLevel((int)quality);
        }

        public static void OnLogin(bool success, string message)
        {
            IsLogin = success;
            if (!success)
            {
                Debug.LogWarning("SDK login failed: " + message);
            }
        }
    }
}
