using System.Runtime.InteropServices;
using System;
using System.Collections;
using System.Collections.Generic;
using cfg;
using Assets.Scripts.data;
using Assets.Scpits.ui.mainEntry;
using Assets.Scripts.ui;
using Assets.MonkeyScript;
using ext.util;
using Assets.Scripts.game.main;
using Assets.Scripts.net;
using UnityEngine;
using LitJson;


public class CYReceiver:MonoBehaviour
{
    public class PayStruct
    {
        public string orderID = string.Empty;
        public string roleID = string.Empty;
        public string productID = string.Empty;
        public string serverID = string.Empty;
        public string channelId = string.Empty;
        public string gPackageName = string.Empty;
        public string gPurchaseToken = string.Empty;
        public string gSignature = string.Empty;
        public string appReceipt = string.Empty;

        public int status;
        public int appflag;
    }
	
	public static long G_StartTime; // unity开始的时间  也就是gettimer为零的时候  G_MechineStartTime
	public static long G_MechineStartTime; // TalkingDataGA.GetRealTimeSinceStartup Get  机器本地  开始时间
	public static long G_NowTime;	// 真实时间
	public static long G_NowStartTime;	// 本地时间
	public static bool RealTimeDetla = false;
	public static bool RealTimeError = false;
	public static string RealTimeErrorMsg = String.Empty;
	public static bool IsKickOutByServer = false;
    private static float WaitTimeToGetMoney = 18.0f;
    private static float WaitTimeToGetTime = 3.0f;

    public static string ADchannelStr = String.Empty;
    private bool isStartGetGameOptions = false;

    private Dictionary<string, PayStruct> M_PayDataDIC = new Dictionary<string, PayStruct>();
    public static bool PayFailed = false;
    public readonly string AliPay = "10";
    public readonly string vChatPay = "11";
    public readonly string GooglePay = "12";
    public readonly string ApplePay = "13";

    string majorDelimiter = "&&&";
    string assignDelimiter1 = "\n";
    string assignDelimiter2 = ":";

    private string uploadAccesskeyId = string.Empty;

    void Start()
    {
        InitPayOrderDataFromLocalStorage();
        if (Application.platform == RuntimePlatform.Android)
        {
            CheckGameHttpOptionsCall("132|2500");
        }

    }

    #region oss
    void CY_SaveScordCallBack(string backStr)
    {
        string[] resStr = backStr.Split("|".ToCharArray());
        int seqIndex = 0;
        if (!int.TryParse(resStr[1], out seqIndex))
        {
            return;
        }
        if (resStr[2] == null)
        {
            return;
        }
        string expiration = resStr[2];

        int tag = 0;
        if (resStr[3] != null && int.TryParse(resStr[3], out tag))
        {
            seqIndex = MonkeyData.getOperateIDFromItem(tag);
            MonkeyData.OnOperateIDUpdateExit(tag);
        }


        if ("1".Equals(resStr[0]))
        {
            NetSender.Instance.RequestCheckSaveResult(seqIndex, 1, expiration);

            if (MailManager.GetMailID > 0)
            {
                MailManager.NeedCheckMail = true;
            }

            main.AppData.GetInstance().refreshLocalSaveTime();
            Singleton<Globals>.Instance.MOssManager.RemoveBackObjByIndex(tag);
        }
        else
        {
            NetSender.Instance.RequestCheckSaveResult(seqIndex, 0, expiration);
            String currentExpiration = Singleton<Globals>.Instance.MOssManager.GetUploadKeyExpirationByIndex(tag);

            if ("2".Equals(resStr[0]))
            {
                if (resStr[4] != null)
                {
                    MonkeyGameLog.SendGameError("SaveData oss client error 2_msg=" + resStr[4] + "_expiration=" + currentExpiration);
                }
                else
                {
                    MonkeyGameLog.SendGameError("SaveData oss client error 2_expiration=" + currentExpiration);
                }
            }
            else if (resStr[0] != null)
            {
                if (resStr[4] != null)
                {
                    MonkeyGameLog.SendGameError("SaveData oss server error 2_errcode=" + resStr[0] + "_msg=" + resStr[4] + "_expiration=" + currentExpiration);
                }
                else
                {
                    MonkeyGameLog.SendGameError("SaveData oss server error 2_errcode=" + resStr[0] + "_expiration=" + currentExpiration);
                }

                string currentKey = Singleton<Globals>.Instance.MOssManager.GetUploadAccessKeyIdByIndex(tag);
                if (!uploadAccesskeyId.Equals(currentKey))
                {
                    if ("InvalidAccessKeyId".Equals(resStr[0]) || "SecurityTokenExpired".Equals(resStr[0]))
                    {
                        if (Singleton<Globals>.Instance.MGSNetManager.Connected)
                        {                                                    
                            Singleton<Globals>.Instance.MOssManager.RemoveBackObjByIndex(tag);
                            NetSender.Instance.RequestOssKey(-1);
                        }

                        uploadAccesskeyId = currentKey;
                    }
                }

                if (OssManager.logError)
                {
                    Dialog dialog = new Dialog(0, "SaveData");
                    dialog.SetText("oss， " + resStr[0]);
                    dialog.Show();
                }
            }
        }
    }

    void CY_RealTimeSinceStartup(String realTime)
    {
        if (!RealTimeDetla)
        {
			G_StartTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
			G_MechineStartTime = System.Convert.ToInt64(realTime);
			RealTimeDetla = true;
        }

        G_NowTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        G_NowStartTime = System.Convert.ToInt64(realTime);
    }


    void CY_GetScordCallBack(string backStr)
    {
        if ("2".Equals(backStr))
        {
            MonkeyGameLog.SendGameError("CY_GetScordCallBack oss client error 2|expiration=" + Singleton<Globals>.Instance.MOssManager.GetDownloadKeyExpiration());
            Debug.LogError("oss save faild as 本地异常，请检查网络");
        }
        else
        {
            MonkeyGameLog.SendGameError("CY_GetScordCallBack oss client error :|expiration=" + Singleton<Globals>.Instance.MOssManager.GetDownloadKeyExpiration());
            Debug.LogError("oss save service Exception");
        }
    }

    void CY_GetScordSuccess(String scordPath)
    {
        if (scordPath.Contains("slotNum100"))
        {
            Singleton<Globals>.Instance.MOssManager.isDownLoadDataPrepared = true;
        }
        else
        {
            Singleton<Globals>.Instance.MOssManager.isDownLoadDataPrepared_Save = true;
        }
    }
    #endregion

    void SetServerChanelVersion(string ver)
    {
        GameDefines.GameVersion = ver;
    }

    void SetGameShowVersion(string verint)
    {
        GameDefines.GameShowVersion = StrParser.ParseDecInt(verint, 100);
    }

    private IEnumerator CheckGameHttpOptions(string gameid, string channelid)
    {
        Debug.LogWarning("CheckGameHttpOptions获得参数====================");
        Debug.LogWarning(gameid);
        Debug.LogWarning(channelid);
        form.FormManager.GetInstance().CheckWiFi();
        WWW www_instance = new WWW(GameDefines.URL_GetGameOptions + "?chid=" + channelid + "&gid=" + gameid);

        yield return www_instance;

        if (www_instance.error != null)
        {
            RealTimeError = true;
            RealTimeErrorMsg = "获得回调地址失败(30019)\n    " + www_instance.error;
        }
        else
        {
            string strFromServer = www_instance.text;
            JsonData jd = JsonMapper.ToObject(strFromServer);
            string webName = jd["name"].ToString();
            string webGid = jd["gid"].ToString();
            string webChid = jd["chid"].ToString();
            string webSuccess = jd["success"].ToString();
            string webUrl = jd["weburl"].ToString();
            string addressPHPserver = jd["php_s_addr"].ToString();
            string addressJavaserver = jd["java_s_addr"].ToString();

            if (webSuccess == "1")
            {
                GameDefines.isOpenSite = true;
                GameDefines.URL_SITE = webUrl;
                GameDefines.webName = webName;
                main.AppData.softLabels_[11] = webName;
            }
            else
            {
                GameDefines.isOpenSite = false;
                GameDefines.URL_SITE = webUrl;
                GameDefines.webName = webName;
                main.AppData.softLabels_[11] = webName;
            }


            if (addressPHPserver != null && addressPHPserver.Length > 0)
            {
                GameDefines.PHP_Server_Name = addressPHPserver;
                GameDefines.PHP_Server_Url_Change = true;
            }


            if (addressJavaserver != null && addressJavaserver.Length > 0)
            {
                string[] addressArray = addressJavaserver.Split(":".ToCharArray());
                if (addressArray.Length > 1)
                {
                    ThirdPartyPlatform.LoginAdress = addressArray[0];
                    ThirdPartyPlatform.Port = StrParser.ParseDecInt(addressArray[1], 8000);
                }
            }
            if (jd["gdchannel"] != null)
            {
                string channel = jd["gdchannel"].ToString();
                ADchannelStr = channel;
                if (!GameDefines.useMScript)
                {
                    TalkingDataGA.DoCallAD(channel);
                }
            }
        }

        Lib.SetHost(GameDefines.PHP_Server_Name);

        string gameNotify = MyConfig.GetServerNotify();
        if (string.IsNullOrEmpty(gameNotify) || gameNotify.Trim().Length <= 0)
        {
            
            GameDefines.waitLoadingLogin = true;
        }
        else
        {
            Debug.LogWarning(gameNotify);
            Queue<NoticeInfo> noticeList = Singleton<Globals>.Instance.MGameDataManager.MActorData.NoticeStr;

            NoticeInfo newNotice = new NoticeInfo();
            newNotice.title = string.Empty;
            newNotice.content = gameNotify;
            newNotice.strLink = string.Empty;
            newNotice.eType = NoticeInfo.ELinkType.NoLink;

            noticeList.Enqueue(newNotice);
            ThirdPartyPlatform.NoticeContralLoginServer = true;
        }
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(GetFCM(GameDefines.PHP_Server_Name));
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(GetFCMJJR(GameDefines.PHP_Server_Name));
        yield return new WaitForSeconds(0.2f);
    }

    private IEnumerator GetFCM(string host)
    {
        yield return null;
        string url = "http://" + host + "/android/gm" + GameDefines.GAME_ID + "/cgi/GetFCM.php?ChannelID=" + ThirdPartyPlatform.ChannelId;
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string notifyNews = string.Empty;
            try
            {
                Debug.Log("Notify info:" + www.text);
                notifyNews = www.text;
            }
            catch (System.Exception)
            {

            }
            if (string.IsNullOrEmpty(notifyNews) || notifyNews.Trim().Length <= 0)
            {

            }
            else if (notifyNews.Equals("true"))
            {
                main.AppData.isNeedFCM = true;
            }
            else if (notifyNews.Equals("false"))
            {
                main.AppData.isNeedFCM = false;
            }
        }
    }

    private IEnumerator GetFCMJJR(string host)
    {
        yield return null;
        string url = "http://" + host + "/android/gm" + GameDefines.GAME_ID + "/cgi/GetFCMJJR.php?mouth=" + main.AppData.TodayM + "&day=" + main.AppData.TodayD;
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string notifyNews = string.Empty;
            try
            {
                Debug.Log("Notify info:" + www.text);
                notifyNews = www.text;
            }
            catch (System.Exception)
            {

            }
            if (string.IsNullOrEmpty(notifyNews) || notifyNews.Trim().Length <= 0)
            {

            }
            else if (notifyNews.Equals("true"))
            {
                main.AppData.isJJR = true;
            }
            else if (notifyNews.Equals("false"))
            {
                main.AppData.isJJR = false;
            }
        }
    }

    private void CheckGameHttpOptionsCall(string resStr)
    {
        string[] arr = resStr.Split("|".ToCharArray());
        GameDefines.GAME_ID = StrParser.ParseDecInt(arr[0], -1);
        ThirdPartyPlatform.ChannelId = arr[1];

        if (arr.Length > 2)
        {
            GameDefines.URL_GetGameOptions = arr[2];
        }
        if (arr.Length > 3)
        {
            GameDefines.ISOpenBilling = arr[3].Equals("true");
        }

        isStartGetGameOptions = true;
    }

    void CY_InitFinished(string str)
    {
        ThirdPartyPlatform.initSDKOK = true;
        Debug.LogWarning("CY_InitFinished");
    }

    void CY_SetPayChannelID(string str)
    {
        ThirdPartyPlatform.PayChannelID = str;
    }
    void CY_SetShowTapJoy(string str)
    {
        if (str.Equals("true"))
        {
            ThirdPartyPlatform.isUseTapJoyMovie = true;
        }
        else if (str.Equals("false"))
        {
            ThirdPartyPlatform.isUseTapJoyMovie = false;
        }
    }
    public void CY_UserMovieAD(string str)
    {
        if ("true".Equals(str))
        {
            GameDefines.IS_SHOW_JIFEN = true;
        }
        else if ("false".Equals(str))
        {
            GameDefines.IS_SHOW_JIFEN = false;
        }

    }
    void SetIsNeedFCM(string isneedstr)
    {
        if (isneedstr.Equals("true"))
        {
            main.AppData.isNeedFCM = true;
        }
        else
        {
            main.AppData.isNeedFCM = false;
        }
    }
    void MrN_OnOssNotExit(string str)
    {
        if (str.Contains("1001"))
        {
            OssManager.FirstDownloadSys = false;
            GameDefines.loginFinish = true;
            main.AppData.GetInstance().SaveSystem();
        }
        
    }
    void HWChancelLogin(string str)
    {
        main.AppData.IsShowLoginBTN = true;
    }
    void SetPlayerAge(string age)
    {
        if (age.Equals("CN"))
        {
            main.AppData.FCMLV = 0;
        }
        else if (age.Equals("18"))
        {
            main.AppData.FCMLV = 1;
        }
        else if (age.Equals("16"))
        {
            main.AppData.FCMLV = 2;
        }
        else if (age.Equals("8"))
        {
            main.AppData.FCMLV = 3;

        }

    }
    //-------播放视频广告------
    public void CY_MovieAdOK(string str)
    {
        if (str == null || str.Length < 1)
            return;

        string[] resStr = str.Split("_".ToCharArray());

        if (resStr.Length >= 2)
        {
            if (resStr[0].Equals(ThirdPartyPlatform.MovieStr))
            {
                if (resStr[1].Equals("true"))
                {
                    ThirdPartyPlatform.MovieADShow = 2;
                    Debug.LogWarning("播放视频成功，开始关闭宣传队并且接受奖励");
                    ThirdPartyPlatform.MovieADShowCoin = 3;

                    main.AppData.GetInstance().AddMedal(ThirdPartyPlatform.MovieADShowCoin, 0, new int[0]);
                    main.AppData.GetInstance().Chindon_Close();
                }
                else if (resStr[1].Equals("false"))
                {
                    ThirdPartyPlatform.MovieADShow = 3;
                    main.AppData.GetInstance().Chindon_Failure();
                }
            }
            else if (resStr[0].Equals(ThirdPartyPlatform.JifenStr))
            {
                if (resStr[1].Equals("true"))
                {
                    ThirdPartyPlatform.JifenADShow = 2;
                    Debug.LogWarning("接受奖励 22222222222222 ");
                    ThirdPartyPlatform.JifenADShowCoin = 10;

                    Debug.LogWarning("获得奖励  " + ThirdPartyPlatform.JifenADShowCoin);
                    Debug.LogWarning("获得奖励 11111 " + (resStr.Length > 2 ? resStr[2] : string.Empty));
                }
                else if (resStr[1].Equals("false"))
                {
                    ThirdPartyPlatform.JifenADShow = 3;

                }
            }


        }
    }




    public void GetPayOrderIDSucess(string orderID, string goods_id, string val)
    {
        PayStruct psData = new PayStruct();
        psData.roleID = Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID.ToString();
        psData.orderID = orderID;
        psData.productID = goods_id;
        psData.serverID = Singleton<Globals>.Instance.MGameDataManager.MActorData.PresentServerID;
        psData.status = 1;
        psData.channelId = ThirdPartyPlatform.PayChannelID;
        psData.gPurchaseToken = val;
        updatePayOrderData(psData);

        ShopListInfo payProductInfo = null;
        if (Singleton<Globals>.Instance.MGameDataManager.MActorData.MShopListManager.shopListDictionary.TryGetValue(goods_id, out payProductInfo))
        {
            TalkingDataGA.CY_StartPayment(payProductInfo.goods_id, payProductInfo.goods_name, payProductInfo.goods_price, payProductInfo.goods_number, orderID
                                      , Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID.ToString(), Singleton<Globals>.Instance.MGameDataManager.MActorData.PresentServerID, val);
        }
    }

    private string ClientPaySucess(string goods_id, string packageName, string purchaseToken, string appSignature, string appReceipt, int appflag)
    {
        foreach (PayStruct struentry in M_PayDataDIC.Values)
        {
            if (struentry.productID == goods_id && struentry.roleID == Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID.ToString())
            {
                Debug.LogWarning("ClientPaySucess  " + packageName + "   proID   " + struentry.productID);
                struentry.gPackageName = packageName;
                struentry.gPurchaseToken = purchaseToken;
                struentry.gSignature = appSignature;
                struentry.appReceipt = appReceipt;
                struentry.appflag = appflag;
                struentry.status = 2;
                updatePayOrderData(struentry);

                return struentry.orderID;
            }
        }
        return string.Empty;
    }

    public void PayFailedOrder()
    {
        Debug.LogWarning("payFailOrder");
        PayFailed = true;
    }

    public void FinishPayOrder(string orderID)
    {
        PayStruct psData = new PayStruct(); 
        psData.orderID = orderID;
        psData.status = 3;
        updatePayOrderData(psData);
    }

    public bool IfGetOrderFinish(string goodsID, out string orderID)
    {        
        orderID = string.Empty;

        foreach (PayStruct struentry in M_PayDataDIC.Values)
        {
            if (struentry.productID.Equals(goodsID) && struentry.status == 1)
            {
                orderID = struentry.orderID;
                struentry.status = 2;
                return true;
            }
        }
        return false;
    }

    public bool IfPayOrderFinish(string orderID)
    {
        foreach (PayStruct struentry in M_PayDataDIC.Values)
        {
            if (struentry.orderID.Equals(orderID))
            {
                if (struentry.status == 3)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    private void updatePayOrderData(PayStruct psData)
    {
        PayStruct tempData = null;
        if (M_PayDataDIC.TryGetValue(psData.orderID, out tempData))
        {
            tempData.productID = psData.productID;
            tempData.status = psData.status;
            tempData.channelId = psData.channelId;
            tempData.gPackageName = psData.gPackageName;
            tempData.gPurchaseToken = psData.gPurchaseToken;
            tempData.gSignature = psData.gSignature;
            tempData.appReceipt = psData.appReceipt;
            tempData.appflag = psData.appflag;
            Debug.LogWarning("updatePayOrderData  " + psData.productID + "   " + psData.channelId + "   status   " + tempData.status);
        }
        else
        {
            M_PayDataDIC.Add(psData.orderID, psData);
        }
        ReFlashPayLocalStorage();
    }

    private void ReFlashPayLocalStorage()
    {
#if UNITY_EDITOR
        return;
#else
        string tempString = string.Empty;
        if (M_PayDataDIC.Count > 0)
        {
            foreach (PayStruct psData in M_PayDataDIC.Values)
            {
                if (tempString.Length > 1)
                {
                    tempString += "\n";
                }
                tempString += psData.orderID + "\t";
                tempString += psData.productID + "\t";
                tempString += psData.status + "\t";
                tempString += psData.channelId + "\t";
                tempString += psData.gPackageName + "\t";
                tempString += psData.gPurchaseToken + "\t";
                tempString += psData.gSignature + "\t";
                tempString += psData.appReceipt + "\t";
                tempString += psData.appflag + "\t";
                tempString += psData.roleID + "\t";
                tempString += psData.serverID;
            }
        }
        PlayerPrefs.SetString("PayStoreData", tempString);
#endif
    }

    private void InitPayOrderDataFromLocalStorage()
    {
        string tempString = PlayerPrefs.GetString("PayStoreData");
        if (tempString.Length > 0)
        {
            string[] splitDic = tempString.Split('\n');
            for (int i = 0; i < splitDic.Length; ++i)
            {
                string[] splitEntry = splitDic[i].Split('\t');

                PayStruct curstru = new PayStruct();
                curstru.orderID = splitEntry[0];
                curstru.productID = splitEntry[1];
                curstru.status = StrParser.ParseDecInt(splitEntry[2], 0);
                curstru.channelId = splitEntry[3];
                curstru.gPackageName = splitEntry[4];
                curstru.gPurchaseToken = splitEntry[5];
                curstru.gSignature = splitEntry[6];
                curstru.appReceipt = splitEntry[7];
                curstru.appflag = StrParser.ParseDecInt(splitEntry[8], 0);
                curstru.roleID = splitEntry[9];
                curstru.serverID = splitEntry[10];
                if (curstru.status != 3)
                {
                    M_PayDataDIC.Add(curstru.orderID, curstru);
                }
            }
        }
    }

    float m_waitTimeGetMoney = 0;
    float m_waitTimeGetTime = 0;

    void RetryToGetPayItem()
    {
        m_waitTimeGetMoney = 0;
        foreach (PayStruct struentry in M_PayDataDIC.Values)
        {
            if (struentry.status == 2
                && struentry.roleID == Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID.ToString()
                && struentry.serverID == Singleton<Globals>.Instance.MGameDataManager.MActorData.PresentServerID)
            {
                Debug.LogWarning("RetryToGetPayItem  " + struentry.orderID + "   proID   " + struentry.productID);
                break;
            }
        }
    }


    static bool is_Event_open_game = false;

    private void CY_SDKNoPlayerMovie(string str)
    {
        ThirdPartyPlatform.isSDKNeedPlayedMoving = false;
    }

    void CY_SetServerListChannelID(String strChannelID)
    {
        Debug.LogWarning("CY_SetServerListChannelID_" + strChannelID);
        ThirdPartyPlatform.ServerListChannelID = strChannelID;
        ThirdPartyPlatform.ChannelId = strChannelID;
    }

    void CY_SetServerListURLStr(string resStr)
    {
        string ServerListHost = string.Empty;
        string ServerListPort = string.Empty;
        string ServerListDesp = string.Empty;
        string ServerListResURL = string.Empty;
        string ServerListStatus = string.Empty;

        string[] arr = resStr.Split("|".ToCharArray());
        foreach (string temp in arr)
        {
            string[] a = temp.Split("=".ToCharArray());
            if (a.Length != 2)
            {
                continue;
            }
            switch (a[0])
            {
                case "host":
                    ServerListHost = a[1];
                    break;
                case "port":
                    ServerListPort = a[1];
                    break;
                case "desp":
                    ServerListDesp = a[1];
                    break;
                case "resource_url":
                    ServerListResURL = a[1];
                    break;
                case "status":
                    ServerListStatus = a[1];
                    break;
            }
        }

        if (ServerListStatus == "1")
        {
            GameDefines.ServerListURL = ServerListHost;
            ThirdPartyPlatform.isCYAllowLogin = true;
            TalkingDataGA.CY_Event("gatewayok");
        }
        else if (ServerListStatus == "-1")
        {
            ThirdPartyPlatform.isCYAllowLogin = false;
            ThirdPartyPlatform.CYLoginWarningStr = ServerListDesp;
        }
        else if (resStr.Length > 0)
        {
            ThirdPartyPlatform.isCYAllowLogin = false;
            ThirdPartyPlatform.CYLoginWarningStr = "no open";
        }
        else
        {
            ThirdPartyPlatform.isCYAllowLogin = true;
        }

        ThirdPartyPlatform.isSDKSetAdressOK = true;


    }

    void CY_IfUseSDKLogin(string use)
    {
        string[] resArray = use.Split("_".ToCharArray());
        GameDefines.SetUseMScript(resArray[0].Equals("true"));
        GameDefines.sdkHasTellUseMScript = true;
        if (! GameDefines.useMScript)
        {
            ThirdPartyPlatform.useSDKLogin = false;
        }
        GameDefines.ADMOB_ENABLE = resArray[1].Equals("true");

        if (resArray.Length > 2)
        {
            int offset = StrParser.ParseDecInt(resArray[2], 150);
            GameDefines.SetAdHeight(offset);
        }
        if (resArray.Length > 3)
        {
            ThirdPartyPlatform.JifenLeftTime = StrParser.ParseDecInt(resArray[3], 180);
        }
    }
    void CY_Login(string str)
    {
        Debug.LogWarning("loginnnnnnnnnnnnnn");
        AndroidLogin(str);
    }



    void CY_StartUmeng(string channel_id)
    {
    }

    public static void AndroidLogin(string jsonstr)
    {
        TalkingDataGA.CY_Event("sdkloginsucess");
        JsonData jd = JsonMapper.ToObject(jsonstr);        
        string state_code = jd["state_code"].ToString();
        JsonData jdata = jd["data"];
        string validateInfo = jdata["validateInfo"].ToString();
        string channel_id = jdata["channel_id"].ToString();
        string opcode = jdata["opcode"].ToString();
        string verifyId = jdata["verifyId"].ToString();
        string platformname = jdata["platformname"].ToString();
        Debug.LogWarning("MSG_CY_       " + channel_id);
        Debug.LogWarning("MiSdk: " + state_code);
        if (state_code == "300" || state_code == "600")
        {
            ThirdPartyPlatform.SessionId = validateInfo;
            ThirdPartyPlatform.ChannelId = channel_id;
            ThirdPartyPlatform.verifyId = verifyId;
            ThirdPartyPlatform.PlatformName = platformname;
            ThirdPartyPlatform.OnLogin(true, null);
        }
        else
        {
            ThirdPartyPlatform.SessionId = string.Empty;
            ThirdPartyPlatform.OnLogin(false, null);
        }        
        
    }

    void IOSLogin(string jsonstr)
    {
        TalkingDataGA.CY_Event("sdkloginsucess");
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string channel_id = jd["channelid"].ToString();
        Debug.Log("MSG_CY_       " + channel_id);
        JsonData jdata = jd["data"];
        string validateInfo = jdata["validateInfo"].ToString();

        ThirdPartyPlatform.SessionId = validateInfo;
        ThirdPartyPlatform.ChannelId = channel_id;
        ThirdPartyPlatform.OnLogin(true, null);
    }

    void CY_Logout(string str)
    {
        Singleton<Globals>.Instance.Is_NextFlagRestart = true;
    }
    void SetSDKVerison(string version)
    {
        if (string.IsNullOrEmpty(version))
        {
            ThirdPartyPlatform.useSDKLogin = false;
        }
        else
        {
            ThirdPartyPlatform.useSDKLogin = true;
            ThirdPartyPlatform.SDKVersion = version;
            Debug.LogError("SDK_Version  = " + version);
        }
    }
    void IsShowLog(string isShow)
    {
        if (isShow == "true")
        {
            GameDefines.ShowLog = true;
        }
        else
        {
            GameDefines.ShowLog = false;
        }
    }
    void ShowWeiChatShare(string share)
    {
        if (share == "1")
        {
            ThirdPartyPlatform.ShowWeiChatShare = true;
        }
        else if (share == "0")
        {
            ThirdPartyPlatform.ShowWeiChatShare = false;
        }
    }
    void SetPlatformName(string name)
    {
        ThirdPartyPlatform.PlatformName = name;
    }
    void CYErrorLog(string str)
    {
    }

    void IOS_setGameSetting(String deviceName)
    {
        Debug.LogWarning("IOS_setGameSetting   start" + deviceName);
        string str = deviceName.ToLower();
        string[] parameters = str.Split('_');


        if (parameters[0] == "iphone")
        {

        }
        else if (parameters[0] == "ipad")
        {

            if (parameters[1] != "1")
            {

            }
            else
            {

            }
        }
        else if (parameters[0] == "ipod touch")
        {

        }

        if (parameters[2] == "1")
        {
            Application.targetFrameRate = 20;
            ThirdPartyPlatform.SetGameQuality(ThirdPartyPlatform.GameQuality.LOW);
        }
        else if (parameters[2] == "2")
        {
            Application.targetFrameRate = 25;
            ThirdPartyPlatform.SetGameQuality(ThirdPartyPlatform.GameQuality.NORMAL);
        }
        else if (parameters[2] == "3")
        {
            Application.targetFrameRate = 30;
            ThirdPartyPlatform.SetGameQuality(ThirdPartyPlatform.GameQuality.PERFECT);
        }

        //开启dalay时间
        ThirdPartyPlatform.SDKDelay = float.Parse(parameters[3], System.Globalization.CultureInfo.InvariantCulture);

        Debug.Log(Application.targetFrameRate + "targetFrameRate");

    }

    void AppEnterBackground()
    {
        Singleton<Globals>.Instance.MGSNetManager.Disconnect();
    }

    void SetDeviceToken(string token)
    {
        ThirdPartyPlatform.DeviceToken = token;
    }

    void ShowUrlLink(string str)
    {
        ThirdPartyPlatform.UseLink = true;
    }

    void ShowPlayerCenter(string str)
    {
        ThirdPartyPlatform.ShowPlayerCenter = true;
    }
    void ShowCustomerService(string str)
    {
        ThirdPartyPlatform.ShowCustomerService = true;
    }
    void ShowForun(string str)
    {
        if (!string.IsNullOrEmpty(str))
        {
            ThirdPartyPlatform.ShowForum = true;
            ThirdPartyPlatform.ForumUrl = str;
        }
    }
    void SetGameServersRange(string str)
    {
        if (str.Contains("-"))
        {
            string[] al = str.Split("-".ToCharArray());
            ThirdPartyPlatform.GameServerStartID = int.Parse(al[0]);
            ThirdPartyPlatform.GameServerEndID = int.Parse(al[1]);
        }
    }
    void ForbidActiveCode(string str)
    {
        ThirdPartyPlatform.ForbidActiveCode = true;
    }
    void SetChannelPayParam(string str)
    {
        ThirdPartyPlatform.ChannelPayParam = str;
    }
    void SetChannelIDLong(string str)
    {
        ThirdPartyPlatform.ChannelID_Long = str;
    }

    private bool _BSDKApplicationQuit = false;
    void DoApplicationQuit()
    {
        _BSDKApplicationQuit = true;
    }
    void NeedCallSDKQuit()
    {
        GameDefines.B_NeedCallSDKQuit = true;
    }
    void DoSDKCallQuit()
    {
        main.Main.GetInstance().Terminate();
    }

    void BackButtonBack(string str)
    {
        if (str.Length > 0)
        {

        }
    }

  

    void CYpaymentSuccessed(string resData)
    {        
        Debug.LogWarning(resData);
    }

    void CYpaymentFailed(string resData)
    {        
        Debug.LogWarning(resData);
    }

    void ZJ_AndroidPaySucess(string payResult)
    {
        string[] resStr = payResult.Split("\t".ToCharArray());
        string payChannelID = resStr[0];
        string productID = resStr[1];
        string packageName = resStr[2];
        string purchaseToken = resStr[3];
        string appSignature = resStr[4];
        int appflag = 1;
        Debug.LogWarning("GooglepayOK channelID " + payChannelID + " _productID  " + productID + " _packageName " + packageName);
        string orderIDStr = ClientPaySucess(productID, packageName, purchaseToken, appSignature, string.Empty, appflag);
        if (orderIDStr.Length > 0)
        {
            RetryToGetPayItem();
        }

    }

    void ZJ_IOSPaySucess(string payResult)
    {
        string[] resStr = payResult.Split("[".ToCharArray());
        string productID = resStr[0];
        string appReceipt = resStr[2];
        int appflag = 2;
        Debug.LogWarning("ApplepayOK channelID " + ThirdPartyPlatform.PayChannelID + " _productID  " + productID);
        string orderIDStr = ClientPaySucess(productID, string.Empty, string.Empty, string.Empty, appReceipt, appflag);
        if (orderIDStr.Length > 0)
        {
            RetryToGetPayItem();
        }
    }

    void CYGoodsListSuccessed(string argvs)
    {
        MonkeyPlayerData playerData = Singleton<Globals>.Instance.MGameDataManager.MActorData;
        playerData.MShopListManager.shopListDictionary.Clear();

        // step to 2: split the string to each field.
        string[] subfields = argvs.Split(majorDelimiter.ToCharArray());
        foreach (string field in subfields)
        {
            if (field == string.Empty)
            {
                continue;
            }

            ShopListInfo playGoodsData = new ShopListInfo();

            Debug.Log("[ParseReceiveParams]: the argvs is " + argvs);

            // step to 3: split each field into array.
            string[] content = field.Split(assignDelimiter1.ToCharArray());

            // step to 4: check and assigning to the object for each fields.
            foreach (string perParam in content)
            {
                string[] tmpArray = perParam.Split(assignDelimiter2.ToCharArray());

                if (tmpArray.Length != 2)
                {
                    Debug.Log("[U3d2NdReceiver]: The parameters has some invalid data,early break.");
                    continue;
                }

                switch (tmpArray[0])
                {
                    case "type":
                        playGoodsData.type = tmpArray[1];
                        break;
                    case "goods_register_id":
                        playGoodsData.goods_register_id = tmpArray[1];
                        break;
                    case "goods_price":
                        playGoodsData.goods_price = tmpArray[1];
                        break;
                    case "goods_number":
                        playGoodsData.goods_number = tmpArray[1];
                        break;
                    case "goods_describe":
                        playGoodsData.goods_describe = tmpArray[1];
                        break;
                    case "goods_id":
                        playGoodsData.goods_id = tmpArray[1];
                        break;
                    case "goods_icon":
                        playGoodsData.goods_icon = tmpArray[1];
                        break;
                    case "goods_name":
                        playGoodsData.goods_name = tmpArray[1];
                        break;
                    case "goods_danwei":
	                    playGoodsData.goods_DanWei = tmpArray[1];
	                    break;
                }
            }
            playerData.UpdatePlayerGoodsDataFromBilling(playGoodsData);
        }

        Debug.LogWarning(argvs);
    }

    void Update()
	{
		m_waitTimeGetMoney += Time.deltaTime;
        if (m_waitTimeGetMoney > WaitTimeToGetMoney)
		{
			RetryToGetPayItem();
		}

		m_waitTimeGetTime += Time.deltaTime;
		if (m_waitTimeGetTime > WaitTimeToGetTime)
		{
			m_waitTimeGetTime = 0;
			TalkingDataGA.GetRealTimeSinceStartup();
			if (Mathf.Abs(G_NowTime - G_StartTime - (G_NowStartTime - G_MechineStartTime)) > 5000f)
			{
				RealTimeError = true;
				RealTimeErrorMsg = "本地时间异常(30022)";
			}//每5分钟更新一次基准，以免本地时间被改动
			else if (G_NowTime - G_StartTime > 300000L)
			{
				G_StartTime = G_NowTime;
				G_MechineStartTime = G_NowStartTime;
			}
		}
        if (_BSDKApplicationQuit == true)
        {
            Application.Quit();
        }

        if (!is_Event_open_game && ThirdPartyPlatform.initSDKOK)
        {
            is_Event_open_game = true;
            TalkingDataGA.CY_Event("opengame");
        }


        if (isStartGetGameOptions)
        {
            isStartGetGameOptions = false;
            StartCoroutine(CheckGameHttpOptions(GameDefines.GAME_ID + string.Empty, ThirdPartyPlatform.ChannelId));
        }
    }
}
