/*
 * Holds game-wide settings as public static fields with starting defaults that the SDK message
 * handlers overwrite at run time; SetUseMScript and SetAdHeight only assign their field.
 */
namespace Assets.Scripts.game.main
{
    public static class GameDefines
    {
        public static int GAME_ID = -1;
        public static string GameVersion = string.Empty;
        /// <summary>
        /// Default 100; the receiver tests expect a non-numeric SetGameShowVersion message to leave
        /// it unchanged.
        /// </summary>
        public static int GameShowVersion = 100;
        /// <summary>
        /// Default options URL on the local machine; the receiver tests pass their own URL in the
        /// CheckGameHttpOptionsCall message instead.
        /// </summary>
        public static string URL_GetGameOptions = "http://127.0.0.1:8000/GetGameOptions.php";
        public static string URL_SITE = string.Empty;
        public static string webName = string.Empty;
        public static bool isOpenSite = false;
        public static string PHP_Server_Name = string.Empty;
        public static bool PHP_Server_Url_Change = false;
        public static string ServerListURL = string.Empty;
        public static bool ISOpenBilling = false;
        public static bool IS_SHOW_JIFEN = false;
        public static bool ADMOB_ENABLE = false;
        public static int AdHeight = 0;
        public static bool useMScript = false;
        public static bool sdkHasTellUseMScript = false;
        public static bool waitLoadingLogin = false;
        public static bool loginFinish = false;
        public static bool ShowLog = false;
        public static bool B_NeedCallSDKQuit = false;

        public static void SetUseMScript(bool use)
        {
            useMScript = use;
        }

        public static void SetAdHeight(int height)
        {
            AdHeight = height;
        }
    }
}
