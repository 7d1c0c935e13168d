/*
 * Drives CYReceiver with SDK messages through SendMessage and checks the statics it sets, the
 * requests it prints, its save and download flags, and its error flags. The receiver writes to
 * static fields and to the one Globals instance, so the tests reset the values they assert on
 * before acting. The options tests use a local HTTP server on a free port and give the receiver
 * frames to finish its requests.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Assets.MonkeyScript;
using Assets.Scpits.ui.mainEntry;
using Assets.Scripts.data;
using Assets.Scripts.game.main;
using UnityEngine;
using Xunit;

public class ReceiverTests
{
    /// <summary>
    /// The same Globals object the receiver uses, since Singleton keeps one per type.
    /// </summary>
    static Globals Globals
    {
        get { return Singleton<Globals>.Instance; }
    }

    /// <summary>
    /// Binds loopback port 0 so the OS picks an unused port, reads that port back and releases it
    /// for the test.
    /// </summary>
    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void GameOptionsComeFromTheOptionsServer()
    {
        int port = FreePort();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        // Answers on a worker until Stop: the options JSON for GetGameOptions.php, true for the
        // two FCM paths under game ID 132, and 404 otherwise.
        Task.Run(() =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context = server.GetContext();
                string path = context.Request.Url.AbsolutePath;
                // php_s_addr points back at this server, which is how the FCM requests reach it.
                string body = path.EndsWith("GetGameOptions.php")
                    ? "{\"name\":\"Site\",\"gid\":\"132\",\"chid\":\"2500\",\"success\":\"1\",\"weburl\":\"http://site/\",\"php_s_addr\":\"127.0.0.1:" + port + "\",\"java_s_addr\":\"game.host:9100\",\"gdchannel\":\"ad7\"}"
                    : path == "/android/gm132/cgi/GetFCM.php" ? "true" : path == "/android/gm132/cgi/GetFCMJJR.php" ? "true" : null;
                // An unknown path gets a 404 with an empty body.
                context.Response.StatusCode = body == null ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
        // Cleared first so the true values asserted below can only come from the FCM replies.
        main.AppData.isNeedFCM = false;
        main.AppData.isJJR = false;
        CYReceiver receiver = new CYReceiver();

        // Message fields split on |: game ID, channel ID and the options URL.
        receiver.SendMessage("CheckGameHttpOptionsCall", "132|2500|http://127.0.0.1:" + port + "/GetGameOptions.php");
        // Twenty 0.1 s frames give Update and the coroutines time for the options request and the
        // requests that follow it.
        Game.Frames(receiver, 20);
        server.Stop();

        Assert.Equal("http://site/", GameDefines.URL_SITE);
        Assert.Equal("Site", GameDefines.webName);
        Assert.Equal("Site", main.AppData.softLabels_[11]);
        Assert.Equal("127.0.0.1:" + port, GameDefines.PHP_Server_Name);
        Assert.Equal("game.host", ThirdPartyPlatform.LoginAdress);
        Assert.Equal(9100, ThirdPartyPlatform.Port);
        Assert.Equal("ad7", CYReceiver.ADchannelStr);
        Assert.True(main.AppData.isNeedFCM);
        Assert.True(main.AppData.isJJR);
    }

    [Fact]
    public void GameOptionsFailureIsAnError()
    {
        CYReceiver.RealTimeError = false;
        CYReceiver receiver = new CYReceiver();

        // Nothing listens on the just-freed port, so the options request fails.
        receiver.SendMessage("CheckGameHttpOptionsCall", "132|2500|http://127.0.0.1:" + FreePort() + "/GetGameOptions.php");
        Game.Frames(receiver, 2);

        Assert.True(CYReceiver.RealTimeError);
        // The error message must carry code 30019.
        Assert.Contains("30019", CYReceiver.RealTimeErrorMsg);
    }

    [Fact]
    public void SaveSuccessReportsTheOperateID()
    {
        // Sets up tag 7 with operate ID 42, a pending mail ID and an upload entry for the callback
        // to report and clear.
        MonkeyData.operateIDDic[7] = 42;
        MailManager.GetMailID = 5;
        MailManager.NeedCheckMail = false;
        // Send prints only while connected, so a disconnect left by an earlier test would hide the
        // request.
        Globals.MGSNetManager.Connected = true;
        Globals.MOssManager.uploadBackObjDic[7] = new OssManager.BackObj();

        // Fields split on |: result 1, then 3, the expiration, then tag 7.
        string sent = Game.Output(() => new CYReceiver().SendMessage("CY_SaveScordCallBack", "1|3|exp1|7"));

        Assert.Contains("CheckSaveResult seqIndex=42&result=1&expiration=exp1", sent);
        Assert.True(MailManager.NeedCheckMail);
        // Success clears tag 7 from both the upload map and the operate ID map.
        Assert.False(Globals.MOssManager.uploadBackObjDic.ContainsKey(7));
        Assert.Equal(-1, MonkeyData.getOperateIDFromItem(7));
    }

    [Fact]
    public void SaveWithAnInvalidKeyAsksANewKeyOncePerKey()
    {
        Globals.MGSNetManager.Connected = true;
        CYReceiver receiver = new CYReceiver();
        Globals.MOssManager.uploadBackObjDic[8] = new OssManager.BackObj { AccessKeyId = "KEY2", Expiration = "exp2" };

        // Tag 8 has no operate ID, so seqIndex is -1; the failure reports result 0, asks for a new
        // key and logs the error code, message and expiration.
        string first = Game.Output(() => receiver.SendMessage("CY_SaveScordCallBack", "InvalidAccessKeyId|3|exp2|8|denied"));
        Assert.Contains("CheckSaveResult seqIndex=-1&result=0&expiration=exp2", first);
        Assert.Contains("OssKey index=-1", first);
        Assert.Contains("errcode=InvalidAccessKeyId_msg=denied_expiration=exp2", first);
        Assert.False(Globals.MOssManager.uploadBackObjDic.ContainsKey(8));

        // The same access key ID comes again and no new key is asked for, so a key already
        // reported invalid is remembered.
        Globals.MOssManager.uploadBackObjDic[8] = new OssManager.BackObj { AccessKeyId = "KEY2" };
        Assert.DoesNotContain("OssKey", Game.Output(() => receiver.SendMessage("CY_SaveScordCallBack", "InvalidAccessKeyId|3|exp2|8|denied")));
    }

    [Fact]
    public void DownloadResultsMarkTheSaves()
    {
        CYReceiver receiver = new CYReceiver();
        Globals.MOssManager.isDownLoadDataPrepared = false;
        Globals.MOssManager.isDownLoadDataPrepared_Save = false;
        OssManager.FirstDownloadSys = true;
        main.AppData.GetInstance().Medal = 9;

        // A slotNum100 name marks the system data downloaded; slotNum2 then marks the save data.
        receiver.SendMessage("CY_GetScordSuccess", "save/slotNum100.dat");
        Assert.True(Globals.MOssManager.isDownLoadDataPrepared);
        Assert.False(Globals.MOssManager.isDownLoadDataPrepared_Save);
        receiver.SendMessage("CY_GetScordSuccess", "save/slotNum2.dat");
        Assert.True(Globals.MOssManager.isDownLoadDataPrepared_Save);

        // A not-found result ends the first system download, finishes login and saves the system
        // data, here with Medal 9.
        receiver.SendMessage("MrN_OnOssNotExit", "error 1001");
        Assert.False(OssManager.FirstDownloadSys);
        Assert.True(GameDefines.loginFinish);
        Assert.StartsWith("9\t", PlayerPrefs.GetString("SystemSave"));
    }

    [Fact]
    public void DeviceClockJumpIsAnError()
    {
        CYReceiver receiver = new CYReceiver();
        CYReceiver.RealTimeDetla = false;
        CYReceiver.RealTimeError = false;
        // Two equal readings of 1000 and 31 frames raise no error.
        receiver.SendMessage("CY_RealTimeSinceStartup", "1000");
        receiver.SendMessage("CY_RealTimeSinceStartup", "1000");
        Game.Frames(receiver, 31);
        Assert.False(CYReceiver.RealTimeError);

        // A reading of 100000 followed by 31 frames must set the error with code 30022.
        receiver.SendMessage("CY_RealTimeSinceStartup", "100000");
        Game.Frames(receiver, 31);
        Assert.True(CYReceiver.RealTimeError);
        Assert.Contains("30022", CYReceiver.RealTimeErrorMsg);
    }

    [Fact]
    public void SdkSettingsReachTheGame()
    {
        CYReceiver receiver = new CYReceiver();
        receiver.SendMessage("SetServerChanelVersion", "1.2.3");
        // A non-numeric show version leaves the default 100.
        receiver.SendMessage("SetGameShowVersion", "x");
        receiver.SendMessage("CY_SetPayChannelID", "12");
        receiver.SendMessage("CY_SetShowTapJoy", "true");
        receiver.SendMessage("CY_UserMovieAD", "true");
        receiver.SendMessage("SetIsNeedFCM", "no");
        // Age 16 is expected to give FCMLV 2.
        receiver.SendMessage("SetPlayerAge", "16");
        // Four _ fields, which the asserts below read as useMScript false, ADMOB_ENABLE true,
        // AdHeight 90 and JifenLeftTime 60.
        receiver.SendMessage("CY_IfUseSDKLogin", "false_true_90_60");
        receiver.SendMessage("SetGameServersRange", "3-17");
        receiver.SendMessage("ShowForun", "http://forum/");
        // Expected to land in ChannelId.
        receiver.SendMessage("CY_SetServerListChannelID", "2600");
        receiver.SendMessage("SetSDKVerison", "5.1");

        Assert.Equal("1.2.3", GameDefines.GameVersion);
        Assert.Equal(100, GameDefines.GameShowVersion);
        Assert.Equal("12", ThirdPartyPlatform.PayChannelID);
        Assert.True(ThirdPartyPlatform.isUseTapJoyMovie);
        Assert.True(GameDefines.IS_SHOW_JIFEN);
        Assert.False(main.AppData.isNeedFCM);
        Assert.Equal(2, main.AppData.FCMLV);
        Assert.False(GameDefines.useMScript);
        Assert.True(GameDefines.ADMOB_ENABLE);
        Assert.Equal(90, GameDefines.AdHeight);
        Assert.Equal(60, ThirdPartyPlatform.JifenLeftTime);
        Assert.Equal(3, ThirdPartyPlatform.GameServerStartID);
        Assert.Equal(17, ThirdPartyPlatform.GameServerEndID);
        Assert.Equal("http://forum/", ThirdPartyPlatform.ForumUrl);
        Assert.Equal("2600", ThirdPartyPlatform.ChannelId);
        Assert.True(ThirdPartyPlatform.useSDKLogin);
        Assert.Equal("5.1", ThirdPartyPlatform.SDKVersion);

        // An empty SDK version turns useSDKLogin off.
        receiver.SendMessage("SetSDKVerison", string.Empty);
        Assert.False(ThirdPartyPlatform.useSDKLogin);

        string events = Game.Output(() =>
        {
            receiver.SendMessage("CY_InitFinished", string.Empty);
            Game.Frames(receiver, 3);
        });
        // Over init and three frames, exactly one output line may carry the opengame event.
        Assert.Single(events.Split('\n'), l => l.Contains("CY_Event(opengame)"));
    }

    [Fact]
    public void VideoAdEndsTheOffer()
    {
        CYReceiver receiver = new CYReceiver();
        main.AppData appData = main.AppData.GetInstance();
        int medals = appData.Medal;

        // movie_true adds 3 medals and records rewarded; movie_false adds none and records failed.
        receiver.SendMessage("CY_MovieAdOK", "movie_true");
        Assert.Equal(medals + 3, appData.Medal);
        Assert.Equal("rewarded", appData.ChindonResult);

        receiver.SendMessage("CY_MovieAdOK", "movie_false");
        Assert.Equal(medals + 3, appData.Medal);
        Assert.Equal("failed", appData.ChindonResult);
    }

    [Fact]
    public void GatewayListAllowsLoginByStatus()
    {
        CYReceiver receiver = new CYReceiver();
        // key=value fields split on |; only the host reaches ServerListURL, and status 1 prints
        // gatewayok and allows login.
        Assert.Contains("CY_Event(gatewayok)", Game.Output(() => receiver.SendMessage("CY_SetServerListURLStr", "host=gw.host|port=80|desp=open|status=1")));
        Assert.True(ThirdPartyPlatform.isCYAllowLogin);
        Assert.Equal("gw.host", GameDefines.ServerListURL);

        receiver.SendMessage("CY_SetServerListURLStr", "host=gw.host|desp=maintenance|status=-1");
        Assert.False(ThirdPartyPlatform.isCYAllowLogin);
        Assert.Equal("maintenance", ThirdPartyPlatform.CYLoginWarningStr);

        // An empty message allows login.
        receiver.SendMessage("CY_SetServerListURLStr", string.Empty);
        Assert.True(ThirdPartyPlatform.isCYAllowLogin);

        // Status 0 with no desp blocks login with the fixed warning no open.
        receiver.SendMessage("CY_SetServerListURLStr", "status=0");
        Assert.False(ThirdPartyPlatform.isCYAllowLogin);
        Assert.Equal("no open", ThirdPartyPlatform.CYLoginWarningStr);
    }

    [Fact]
    public void LoginKeepsTheSessionAndLogoutRestarts()
    {
        CYReceiver receiver = new CYReceiver();
        // state_code 300 is expected to store the session, channel and platform and set IsLogin;
        // 500 clears the session and IsLogin.
        receiver.SendMessage("CY_Login", "{\"state_code\":300,\"data\":{\"validateInfo\":\"s1\",\"channel_id\":\"2500\",\"opcode\":\"1\",\"verifyId\":\"v1\",\"platformname\":\"cy\"}}");
        Assert.Equal("s1", ThirdPartyPlatform.SessionId);
        Assert.Equal("2500", ThirdPartyPlatform.ChannelId);
        Assert.Equal("cy", ThirdPartyPlatform.PlatformName);
        Assert.True(ThirdPartyPlatform.IsLogin);

        receiver.SendMessage("CY_Login", "{\"state_code\":500,\"data\":{\"validateInfo\":\"s2\",\"channel_id\":\"2501\",\"opcode\":\"1\",\"verifyId\":\"v2\",\"platformname\":\"cy\"}}");
        Assert.Equal(string.Empty, ThirdPartyPlatform.SessionId);
        Assert.False(ThirdPartyPlatform.IsLogin);

        // Logout only flags Globals to restart at the next check.
        receiver.SendMessage("CY_Logout", string.Empty);
        Assert.True(Globals.Is_NextFlagRestart);
    }

    [Fact]
    public void IosSettingsSetFrameRateAndQuality()
    {
        // Fields split on _; the asserts expect frame rate 20, quality LOW and SDKDelay 0.5 from
        // them.
        new CYReceiver().SendMessage("IOS_setGameSetting", "iPad_2_1_0.5");
        Assert.Equal(20, Application.targetFrameRate);
        Assert.Equal((int)ThirdPartyPlatform.GameQuality.LOW, QualitySettings.GetQualityLevel());
        Assert.Equal(0.5f, ThirdPartyPlatform.SDKDelay);
    }

    [Fact]
    public void LifecycleDisconnectsAndQuits()
    {
        CYReceiver receiver = new CYReceiver();
        // Going to the background disconnects; the test reconnects so that later tests' requests
        // still print.
        receiver.SendMessage("AppEnterBackground");
        Assert.False(Globals.MGSNetManager.Connected);
        Globals.MGSNetManager.Connected = true;

        Application.quitRequested = false;
        // Gets one frame before the check, while DoSDKCallQuit is checked at once.
        receiver.SendMessage("DoApplicationQuit");
        Game.Frames(receiver, 1);
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        receiver.SendMessage("DoSDKCallQuit");
        Assert.True(Application.quitRequested);
        // Reset so the quit flag does not carry into later tests.
        Application.quitRequested = false;
    }
}
