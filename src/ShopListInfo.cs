/*
 * Describes one shop or pay item with fields named after its JSON keys, and ShopListManager keeps
 * items keyed by goods_register_id. GetShopInfo looks items up by goods_number instead, so it
 * scans every value and returns the first match, or null if none matches.
 */
using System.Collections.Generic;

public class ShopListInfo
{
    public string type = string.Empty;
    public string goods_register_id = string.Empty;
    public string goods_id = string.Empty;
    public string goods_name = string.Empty;
    public string goods_describe = string.Empty;
    public string goods_price = string.Empty;
    public string goods_number = string.Empty;
    public string goods_icon = string.Empty;
    public string goods_DanWei = string.Empty;     //价格单位

    public string game_name = string.Empty;
    public string game_icon = string.Empty;
    public string game_firstPayStr = string.Empty;
    public string game_FirstLibaoDes = string.Empty;
    public string game_firstPayDesc = string.Empty;
    public string game_firstPayReward = string.Empty;
    public int game_num;
    public int game_price;
    public int game_general_id;
    public int game_FirstLibaoID;
    public int game_dayget;
    public int game_firstPayOtherNum;
    public int player_byNumber;     //玩家已购买次数
}

public class ShopListManager
{
    public Dictionary<string, ShopListInfo> shopListDictionary = new Dictionary<string, ShopListInfo>();     //goods_register_id为键
    public bool IsHasFirstCharge = false;

    /// <summary>
    /// The scan costs one comparison per item; an empty goods_number matches any item whose
    /// goods_number was never set, since the fields start as empty strings.
    /// </summary>
    public ShopListInfo GetShopInfo(string goods_number)
    {
        foreach (ShopListInfo info in shopListDictionary.Values)
        {
            if (info.goods_number == goods_number)
            {
                return info;
            }
        }
        return null;
    }
}
