/*
 * Holds the client-side state of the logged-in player: identity, server connection details, an
 * offset to the server clock, notices, arena and recruitment flags, pending payment orders and the
 * shop list. Network handlers push data in through the Update methods. The shop list is filled
 * from PayConfig on the first update that finds it empty, and billing data then overwrites its
 * entries field by field. A payment order is stored with isOK set and is started at most once by
 * DoPayWeiXin or DoPayAliPay. RepeateEventManager is a timer table that advances by Time.deltaTime
 * on each DoUpdate call, so it expects one call per frame.
 */
using UnityEngine;
using System;
using sg;
using System.Collections.Generic;
using System.Linq;

public class MonkeyPlayerData
{

    private struct _equipment
    {    // 装备的属性名
        public string attributeName;
        // 属性值
        public int attributeValue;
        // 下一等级属性值
        public int nextAttributeValue;
        // 属性类型，1为增加绝对值，2为增加百分比数，3战舰信息，4掠夺，5赏金，6leve，7副本进度，8洗点
        public int attributeType;
    };

    public class WarshipAttributeBase          //战舰属性
    {
        /// <summary>
        /// Attack and armour count four times as much as stamina; for example attack 10, defence 5
        /// and life 100 give 40 + 20 + 100 = 160.
        /// </summary>
        public int ShipPower{get{return ShipAttack * 4 + ShipDefence * 4 + ShipLife;}}//战舰战斗力
        public int ShipLife;//战舰体力
        public int ShipDefence;// 战舰护甲
        public int ShipAttack;// 战舰攻击力
    };

    public long PlayerID;//玩家ID
    public string SessionKey = string.Empty; //玩家会话秘钥
    public string ServerVersion = string.Empty; // 服务器版本信息
    public string PresentServerID = string.Empty;       //服务器唯一标识ID
    public string PresentServerName = string.Empty;     //服务器名称
    public int PresentServerPort = 0;               //服务器端口
    public string PresentPlayerName = string.Empty; // 玩家的Nick名字
    public string PresentPlayerIcon = string.Empty;//当前玩家头像
    public int PresentPlayerLv = 0;         //玩家当前级别

    public UserDeviceMode DeviceMode;    //设备类型
    public string ResVersion = string.Empty;        // 客户端资源版本号
    public int ResNode = 0; // 当前资源ResServer组的选择

    public Queue<NoticeInfo> NoticeStr = new Queue<NoticeInfo>();  //公告内容
    public bool isNeedBackToMain = false;   //断线重连中
    public int PortID = 0;//联服连接
    public bool isJoinCustomSociaty = false;//是否已有公会（1:有  -1:没有）
    public int SociatyID = 0; //当前玩家的公会ID,用它来判断玩家是否加入了自定义公会
    public bool isSociatyLeader = false;    //是否公会会长

    public PlayerBasicData BasicData = new PlayerBasicData();                   //玩家基本数据类型
    public PlayerVipData VipData = new PlayerVipData();                         //玩家当前VIP数据
    public PlayerWealthData WealthData;                                         //玩家财富数据
    public NoticeInfo NoticeInfo = new NoticeInfo();
    public PlayerModelData MPlayerModelOpenData = new PlayerModelData();//玩家开启模块
    public int PlayerShipCount = 0;//玩家储备战舰数量
    public int PlayerMaxUpgradingBuildingCount = 0;//玩家最大还能升级的建筑数量
    public int PlayerFlagShipID = 0;//玩家旗舰id
    public int RestChangeNameTimes = 0;//剩余改名次数
    public List<int> DoubleEXPList = new List<int>();
    public List<int> DoubleDropList = new List<int>();
    private long Fixedtime =0;//时间矫正
    public long FixedServerTime = 0;//固定服务器时间
    /// <summary>
    /// Exposes the offset that GetTime adds to the local run time, so other code can read it or
    /// reset it after a resync.
    /// </summary>
    public long FixedtimeNow
    {
        get { return Fixedtime; }
        set { Fixedtime = value; }
    }
    //  获取时间
    public int GetTime(int nTimePoint)
    {
        // Fixedtime plus seconds since startup gives the current server time. For example, logging
        // in at server time 1000 when 10 s have run gives Fixedtime 990; at 70 s local, now is
        // 1060, so GetTime(1100) returns 40 seconds left. A past point gives a negative value.
        // Each term is truncated to int separately.
        return nTimePoint - ((int)Time.realtimeSinceStartup + (int)Fixedtime);
    }
    public NoticeInfo GetNoticeInfo()
    {
        // Falls back to the head of the queue only when the current notice is missing or has empty
        // content. Peek does not dequeue, so repeated calls return the same notice. Peek throws
        // InvalidOperationException if NoticeStr is empty.
        if (NoticeInfo == null || NoticeInfo.content == null || NoticeInfo.content.Length < 1)
        {
            NoticeInfo = NoticeStr.Peek();
        }
        return NoticeInfo;
    }

    public bool isRefreshSuccess = false;//普通刷新成功
    public bool isRecruitSuccess = false;//高级招募是否成功
    public bool isFirstRefresh = true;//首次刷新成功
    public bool isCanTrain = true;//是否可以训练
    public bool isShipBuilded = false;//是否穿梭机已经建造完成
    public int generalCRefreshTime = 0;//武将普通刷新时间
    public int generalSRefreshTime = 0;//武将高级刷新时间
    public int generalSeniorTimes = 0;
    public int GeneralCardPos = 2;//精英副本武将位置

    public bool isNeedCountPlayerGamingTime = false;
    public int curCountingGamingTimeActivityID = -1;
    public bool isSendAskActivityMessage = false;
    public bool isLevelUpInCopy = false;
    public string fightTacticsStr = string.Empty;

    public int RankingBattleNum = 0;
    public long RankingRewardReciveTime = 0;
    public int RewardArenaHonor = 0;
    public int RewardArenaMoney = 0;
    public int RoleRanking = 0;
    public long RankingBattleCD = 0;
    public int TodayBuyBattleNum = 0;
    public int TodayBuyBattleNumMax = 0;
    public int RoleBestRanking = 0;
    public bool isCanReceiveArenaReward = false;
    public bool isCanReceiveDailyMoneyReward = false;
    public bool isCanReceiveDailyOilReward = false;

    /*
        * Initial Function:
        */
    /// <summary>
    /// 从服务器角色信息
    /// </summary>
    /// <param name="source"></param>
    /// 
    public void UpdateFromServerData(Player_Role source)
    {
        // Stores server time minus local run time, so GetTime can rebuild server time later from
        // Time.realtimeSinceStartup alone.
        Fixedtime = source.currTime - (long)(Time.realtimeSinceStartup);      //真实时间 - 本机真实运行时间
        string serverDate = HelpUtil.JsTime2CSharp(source.currTime * 1000L);//转换时间

        PlayerID = source.roleId;                           //读取玩家ID
        // Set to Android whatever the server sends.
        DeviceMode = UserDeviceMode.Android;                 //读取设备类型


    }



    //阿拉丁充值产生的订单数据
    private PlayerPayProduceWchatData m_PayProduceOrderWchatData = new PlayerPayProduceWchatData();
    //阿里充值产生的订单数据
    private PlayerPayProduceAliData m_PayProduceOrderAliData = new PlayerPayProduceAliData();

    //服务器产生的微信订单数据，下次DoPayWeiXin时发起支付
    public void UpdatePlayerPayProduceWchatData(PlayerPayProduceWchatData data)
    {
        // Replaces any order not yet paid; setting isOK arms DoPayWeiXin for one payment. A null
        // argument throws on the isOK assignment.
        m_PayProduceOrderWchatData = data;
        m_PayProduceOrderWchatData.isOK = true;
    }
    //服务器产生的支付宝订单数据，下次DoPayAliPay时发起支付
    public void UpdatePlayerPayProduceAliData(PlayerPayProduceAliData data)
    {
        // Same arming rule as the WeChat order: the stored order is consumed by the next
        // DoPayAliPay call.
        m_PayProduceOrderAliData = data;
        m_PayProduceOrderAliData.isOK = true;
    }
    //玩家世界消息
    public PlayerEventData MPlayerWorldEventData = new PlayerEventData();
    public PlayerEventData MPlayerLifeEventData = new PlayerEventData();

    //商店数据
    public ShopListManager MShopListManager = new ShopListManager();

    private PlayerDataPublisher _mPublisher = new PlayerDataPublisher();

    //从本次数据
    public void LoadLocalPayData()
    {
        // Builds one shop entry per PayConfig item. Dictionary.Add throws ArgumentException on a
        // duplicate goods_register_id, so this must only run while the list is empty, as both
        // callers check.
        PayConfig payConfig = Singleton<Globals>.Instance.MDataTableManager.GetConfig<PayConfig>();
        foreach (var item in payConfig._mTaskObjectDic.Values)
        {
            ShopListInfo tempShop = new ShopListInfo();
            tempShop.goods_register_id = item.goods_register_id;
            tempShop.game_firstPayOtherNum = item.game_firstPayOtherNum;
            tempShop.game_firstPayStr = item.game_firstPayStr;
            tempShop.game_icon = item.game_icon;
            tempShop.game_name = item.game_name;
            tempShop.game_num = item.game_num;
            tempShop.game_price = item.game_price;
            tempShop.game_general_id = item.game_general_id;
            tempShop.game_FirstLibaoID = item.game_FirstLibaoID;
            tempShop.game_FirstLibaoDes = item.game_FirstLibaoDes;
            tempShop.game_dayget = item.game_dayget;
            tempShop.game_firstPayDesc = item.game_firstPayDesc;
            tempShop.game_firstPayReward = item.game_firstPayReward;

            // The goods fields start as copies of the config values so the shop can be shown
            // before any store data arrives. Numbers become strings by concatenating with
            // string.Empty.
            tempShop.goods_id = item.goods_register_id;
            tempShop.goods_describe = item.game_firstPayDesc;
            tempShop.goods_name = item.game_name;
            tempShop.goods_price = item.game_price + string.Empty;
            tempShop.goods_DanWei = "RMB";
            tempShop.goods_icon = item.game_icon;
            tempShop.goods_number = item.game_num + string.Empty;
            MShopListManager.shopListDictionary.Add(tempShop.goods_register_id, tempShop);
        }
    }

    public void UpdatePlayerTotalBuyNum(int _allBuyNum)
    {
        // Only ever sets the flag; a zero or negative total never clears it.
        if (_allBuyNum > 0)//当总充值金额大于0,IsHasFirstCharge设置为true
        {
            MShopListManager.IsHasFirstCharge = true;
        }
    }

    public void UpdatePlayerShopState(string register_id, int _buyNum, int _allBuyNum)
    {
        // Fills the list from config on first use, so a state update that arrives before any
        // billing data still finds its entry.
        if (MShopListManager.shopListDictionary.Count < 1)
        {
            //从配置表读取
            LoadLocalPayData();
        }
        ShopListInfo temp = null;
        // An unknown register_id is ignored, and only the purchase count is updated.
        if (MShopListManager.shopListDictionary.TryGetValue(register_id, out temp))//获取特定的支付数据
        {
            temp.player_byNumber = _buyNum;//赋值
        }

        if (_allBuyNum > 0)//当总充值金额大于0,IsHasFirstCharge设置为true
        {
            MShopListManager.IsHasFirstCharge = true;
        }
    }
    //从计费点数据中更新
    public void UpdatePlayerGoodsDataFromBilling(ShopListInfo shopdata)
    {
        if (shopdata == null)
        {
            return;
        }
        if (MShopListManager.shopListDictionary.Count < 1)
        {
            //从配置表读取
            LoadLocalPayData();
        }
        // appstore and googleplay entries are matched by register id and take the store's id,
        // name, description and price. Icon and amount are rebuilt from the config values. Google
        // Play leaves the currency unit blank.
        if (shopdata.type == "appstore")
        {
            ShopListInfo temp = null;
            if (MShopListManager.shopListDictionary.TryGetValue(shopdata.goods_register_id, out temp))//获取特定的支付数据
            {
                temp.goods_id = shopdata.goods_id;
                temp.goods_describe = shopdata.goods_describe;
                temp.goods_name = shopdata.goods_name;
                temp.goods_price = shopdata.goods_price;
                temp.goods_DanWei = shopdata.goods_DanWei;
                temp.goods_icon = temp.game_icon;
                temp.goods_number = temp.game_num + string.Empty;
            }
        }
        else if (shopdata.type == "googleplay")
        {
            ShopListInfo temp = null;
            if (MShopListManager.shopListDictionary.TryGetValue(shopdata.goods_register_id, out temp))//获取特定的支付数据
            {
                temp.goods_id = shopdata.goods_id;
                temp.goods_describe = shopdata.goods_describe;
                temp.goods_name = shopdata.goods_name;
                temp.goods_price = shopdata.goods_price;
                temp.goods_DanWei = string.Empty;
                temp.goods_icon = temp.game_icon;
                temp.goods_number = temp.game_num + string.Empty;
            }
        }
        else if (shopdata.type == "vchat" || shopdata.type == "zhifubao")
        {
                // WeChat and Alipay items keep their config data unchanged.
                return;
        }
        else
        {
            // Other channels are matched by goods_number through GetShopInfo, and every display
            // field, including the icon, is taken from the channel.
            ShopListInfo temp = MShopListManager.GetShopInfo(shopdata.goods_number);
            if (temp!=null)
            {
                temp.goods_id = shopdata.goods_id;
                temp.goods_describe = shopdata.goods_describe;
                temp.goods_icon = shopdata.goods_icon;
                temp.goods_name = shopdata.goods_name;
                temp.goods_number = shopdata.goods_number;
                temp.goods_price = shopdata.goods_price;
                // The entry is re-keyed because its register id changes. It must be removed under
                // the old key before the id is overwritten. Add throws if the new id already
                // belongs to another entry.
                MShopListManager.shopListDictionary.Remove(temp.goods_register_id);
                temp.goods_register_id = shopdata.goods_register_id;
                MShopListManager.shopListDictionary.Add(temp.goods_register_id, temp);
            }

	
        }
    }
    /// <summary>
    /// 更新玩家世界事件
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="content"></param>
    public void UpdatePlayerWorldEventData(int eventType, string content)
    {
        if (eventType == (int)WorldEventType.LifeEvent)
        {
            string storedContent;
            // The counter is incremented before use, so each event goes under the next sequence
            // number after the previous one. Event types other than the two handled here are
            // ignored.
            MPlayerLifeEventData.maxNum = MPlayerLifeEventData.maxNum + 1;
            if (MPlayerLifeEventData.eventContent.TryGetValue(MPlayerLifeEventData.maxNum, out storedContent))
            {
                storedContent = content;
            }
            else
            {
                MPlayerLifeEventData.eventContent.Add(MPlayerLifeEventData.maxNum, content);
            }
        }
        else if (eventType == (int)WorldEventType.WorldEvent)
        {
            string storedContent;
            // World events keep their own counter, separate from life events, so the two sequences
            // number independently.
            MPlayerWorldEventData.maxNum = MPlayerWorldEventData.maxNum + 1;
            if (MPlayerWorldEventData.eventContent.TryGetValue(MPlayerWorldEventData.maxNum, out storedContent))
            {
                storedContent = content;
            }
            else
            {
                MPlayerWorldEventData.eventContent.Add(MPlayerWorldEventData.maxNum, content);
            }
        }
    }

    public bool GetSilverResult(int silver = 999999999, bool openSilverBuy = true)//获取银币
    {
        // True when the player has at least the asked amount; for example 500 against Money 800
        // passes. WealthData has no initializer here, so it must be assigned before this runs or a
        // NullReferenceException follows. With the default argument the check passes only for a
        // balance of 999999999 or more.
        if (silver <= WealthData.Money)
        {
            return true;
        }

        return false;
    }

    public bool GetCoinResult(int coin = 999999999)//获取元宝
    {
        // Same comparison as GetSilverResult, made against GoldIngot instead of Money.
        if (coin <= WealthData.GoldIngot)
        {
            return true;
        }

        return false;
    }


    public void DoPayWeiXin()
    {
        if (m_PayProduceOrderWchatData.isOK)
        {
            // isOK is cleared before the payment starts, so a second call without a new order from
            // the server does nothing.
            m_PayProduceOrderWchatData.isOK = false;
            TalkingDataGA.startPayment_WeiXin(m_PayProduceOrderWchatData.partnerid, m_PayProduceOrderWchatData.prepayid,
                m_PayProduceOrderWchatData.package, m_PayProduceOrderWchatData.noncestr, m_PayProduceOrderWchatData.timestamp,
                m_PayProduceOrderWchatData.sign, m_PayProduceOrderWchatData.extData);

        }

    }

    public void DoPayAliPay()
    {
        if (m_PayProduceOrderAliData.isOK)
        {
            // Cleared first as with WeChat: each stored order string is sent to payment at most
            // once.
            m_PayProduceOrderAliData.isOK = false;
            TalkingDataGA.startPayment_Taobao(m_PayProduceOrderAliData.orderData);

            
        }

    }

    /// <summary>
    /// 获取资源的字符串形式，例如1010.2万
    /// </summary>
    /// <returns></returns>
    public string GetMoneyFormattedText()
    {
        return HelpUtil.GetMoneyFormattedText(WealthData.Money);
    }
}
public class NoticeInfo
{
    public enum ELinkType
    {
        NoLink = 0,
        /// <summary>
        /// The values are 0 and 5, not consecutive, so code that casts this enum must use these
        /// numbers.
        /// </summary>
        HaveLink = 5,
    };
    public string title;
    public string content;
    public string strLink;
    public ELinkType eType = ELinkType.NoLink;
};
public class VipPrivilegeData
{


}
public static class OutputPlatformFroms
{
    public static string TongBuWangLuo = "1005";//同步网络
    public static string _91Zhushou = "1055";//91助手
    public static string PPZhushou = "1058";//pp助手
}
//重复事件管理器
public class RepeateEventManager
{
    public delegate void VoidEventDelegate(string eventData);
    public enum EventArgsType
    {
        AwaysRepeat = 0,
        TimesRepeat,
    }
    /// <summary>
    /// One timer entry. LimitTime is the wait before each firing, BeforeNextTime is the pause after
    /// a firing before counting starts again, and for TimesRepeat, TimesLeftNum is the number of
    /// firings before removal.
    /// </summary>
    public class EventArgs
    {
        public int ID;
        public EventArgsType ArgsType;
        public string Name;
        public float LimitTime;
        public float TimesLeftNum;
        public string MEventData;
        public VoidEventDelegate MDelegate;
        public float BeforeNextTime;

        public float CurrTime;
        public bool IsEnabled;
        public int CurrTimeNum;
        public EventArgs(int id, float ftime, VoidEventDelegate _delegate, string eventData)
        {
            ID = id;
            IsEnabled = false;
            CurrTime = 0;
            CurrTimeNum = 0;

            LimitTime = ftime;
            ArgsType = EventArgsType.TimesRepeat;
            // This short form fires its delegate once after ftime seconds and is then removed.
            TimesLeftNum = 1;
            MEventData = eventData;
            MDelegate = _delegate;
            BeforeNextTime = 0;
        }

        public EventArgs(int id, float limitTime, EventArgsType type, int leftTimes, VoidEventDelegate _delegate, string eventData)
        {
            ID = id;
            IsEnabled = false;
            CurrTime = 0;
            CurrTimeNum = 0;

            LimitTime = limitTime;
            ArgsType = type;
            TimesLeftNum = leftTimes;
            MEventData = eventData;
            MDelegate = _delegate;
            BeforeNextTime = 0;
        }

        public EventArgs(int id, float limitTime, EventArgsType type, int leftTimes, float beforeNextTime, VoidEventDelegate _delegate, string eventData)
        {
            ID = id;
            IsEnabled = false;
            CurrTime = 0;
            CurrTimeNum = 0;

            LimitTime = limitTime;
            ArgsType = type;
            TimesLeftNum = leftTimes;
            MEventData = eventData;
            MDelegate = _delegate;
            BeforeNextTime = beforeNextTime;
        }
    }

    /// <summary>
    /// The last ID handed out. IDs start at 1 and are never reused after removal.
    /// </summary>
    private int MaxNum = 0;
    private Dictionary<int, EventArgs> _mEventArgsList;
    private List<int> _mEventRemoveArgsList;

    public RepeateEventManager()
    {
        _mEventArgsList = new Dictionary<int, EventArgs>();
        _mEventRemoveArgsList = new List<int>();
    }
    ~RepeateEventManager()
    {
        DoDestroy();
    }


    public int Add(float limitTime, VoidEventDelegate _delegate, string eventData)
    {
        // The dictionary key is the incremented counter, and that value is returned for use with
        // Remove.
        MaxNum++;
        EventArgs _args = new EventArgs(MaxNum, limitTime, _delegate, eventData);
        _mEventArgsList.Add(MaxNum, _args);
        return MaxNum;
    }

    public int Add(int id, float limitTime, EventArgsType type, int leftTimes, VoidEventDelegate _delegate, string eventData)
    {
        MaxNum++;
        EventArgs _args = new EventArgs(MaxNum, limitTime, type, leftTimes, _delegate, eventData);
        _mEventArgsList.Add(MaxNum, _args);
        return MaxNum;
    }

    public int Add(int id, float limitTime, EventArgsType type, int leftTimes, float beforeNextTime, VoidEventDelegate _delegate, string eventData)
    {
        MaxNum++;
        EventArgs _args = new EventArgs(MaxNum, limitTime, type, leftTimes, beforeNextTime, _delegate, eventData);
        _mEventArgsList.Add(MaxNum, _args);
        return MaxNum;
    }
    public void Remove(int argsID)
    {
        _mEventArgsList.Remove(argsID);
    }
    public void DoDestroy()
    {
        _mEventArgsList.Clear();
    }
    public void DoUpdate()
    {
        // A callback must not call Add or Remove on this manager, because the dictionary is being
        // enumerated and changing it would throw InvalidOperationException.
        foreach (EventArgs args in _mEventArgsList.Values)
        {
            args.CurrTime = args.CurrTime + Time.deltaTime;

            if (!args.IsEnabled)
            {
                // Worked cycle: with LimitTime 2, BeforeNextTime 0, TimesRepeat and 3 times, the
                // delegate fires after 2 s. On the next frame the entry re-arms and waits 2 s
                // again. After the third firing it is queued for removal. AwaysRepeat entries are
                // never removed here.
                if (args.CurrTime >= args.LimitTime)
                {
                    args.IsEnabled = true;  //启动后触发
                    args.CurrTime = 0;
                    args.MDelegate(args.MEventData);
                    args.CurrTimeNum = args.CurrTimeNum + 1;
                    if (args.ArgsType == EventArgsType.TimesRepeat && args.CurrTimeNum >= args.TimesLeftNum)
                    {
                        _mEventRemoveArgsList.Add(args.ID);
                    }
                }
            }
            else
            {
                // The time counted in the enabled phase is discarded when the entry re-arms, so
                // the gap between firings is at least LimitTime plus BeforeNextTime.
                if (args.CurrTime >= args.BeforeNextTime)
                {
                    args.IsEnabled = false;
                    args.CurrTime = 0;
                }
            }
        }

        // Removal is deferred until after the loop, because removing keys while enumerating the
        // dictionary would throw. The list is cleared so IDs are not removed twice.
        foreach (var index in _mEventRemoveArgsList)
        {
            _mEventArgsList.Remove(index);
        }
        _mEventRemoveArgsList.Clear();
    }
}
