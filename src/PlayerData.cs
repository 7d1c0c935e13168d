/*
 * Declares player data shapes: event kinds, device mode, numbered event texts, wealth, and server
 * order data for two payment channels, each with an isOK flag.
 */
using System.Collections.Generic;

public enum WorldEventType
{
    /// <summary>
    /// The tests add events with these numbers; a kind outside them, such as 9, adds nothing to
    /// either event list.
    /// </summary>
    WorldEvent = 1,
    LifeEvent = 2,
}

public enum UserDeviceMode
{
    Android,
}

public class PlayerEventData
{
    public int maxNum = 0;
    public Dictionary<int, string> eventContent = new Dictionary<int, string>();
}

public class PlayerWealthData
{
    public int Money;       //银币
    public int GoldIngot;   //元宝
}

public class PlayerPayProduceWchatData
{
    public bool isOK = false;
    public string partnerid = string.Empty;
    public string prepayid = string.Empty;
    public string package = string.Empty;
    public string noncestr = string.Empty;
    public string timestamp = string.Empty;
    public string sign = string.Empty;
    public string extData = string.Empty;
}

public class PlayerPayProduceAliData
{
    public bool isOK = false;
    public string orderData = string.Empty;
}

public class PlayerBasicData
{
}

public class PlayerVipData
{
}

public class PlayerModelData
{
}

public class PlayerDataPublisher
{
}
