// Stand-in for the bridge to the device's SDK (analytics, ads, WeChat, Alipay and store billing).
// Each call prints one line and does nothing more: billing answers unpaid, and the SDK's answers
// reach CYReceiver only as messages that a caller sends.
using UnityEngine;

public static class TalkingDataGA
{
    private static void Print(string name, params string[] args)
    {
        Debug.Log("TalkingDataGA." + name + "(" + string.Join(", ", args) + ")");
    }

    public static void DoCallAD(string channel)
    {
        Print("DoCallAD", channel);
    }

    public static void CY_Event(string eventName)
    {
        Print("CY_Event", eventName);
    }

    public static void CY_StartPayment(string goodsId, string goodsName, string goodsPrice, string goodsNumber, string orderId, string roleId, string serverId, string extData)
    {
        Print("CY_StartPayment", goodsId, goodsName, goodsPrice, goodsNumber, orderId, roleId, serverId, extData);
    }

    public static void GetRealTimeSinceStartup()
    {
        Print("GetRealTimeSinceStartup");
    }

    public static void startPayment_WeiXin(string partnerid, string prepayid, string package, string noncestr, string timestamp, string sign, string extData)
    {
        Print("startPayment_WeiXin", partnerid, prepayid, package, noncestr, timestamp, sign, extData);
    }

    public static void startPayment_Taobao(string orderData)
    {
        Print("startPayment_Taobao", orderData);
    }
}
