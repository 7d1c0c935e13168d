/*
 * Tests the shop list: billing goods-list messages are sent through CYReceiver and then checked in
 * the player's shop dictionary, and purchase counts and the first-charge flag are set on fresh
 * player objects. Records in a message are split by "&&&", with one "key:value" field per line.
 */
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Reads the player data held by the global singleton, so the first two tests inspect shared
    /// state rather than a fresh instance.
    /// </summary>
    static MonkeyPlayerData Player
    {
        get { return Singleton<Globals>.Instance.MGameDataManager.MActorData; }
    }

    [Fact]
    public void GoodsListFromBillingUpdatesEveryConfiguredGoods()
    {
        new CYReceiver().SendMessage("CYGoodsListSuccessed",
            "type:googleplay\ngoods_register_id:gold_60\ngoods_id:g60\ngoods_name:60 Gold\ngoods_price:$0.99\ngoods_danwei:USD"
            + "&&&type:appstore\ngoods_register_id:gold_300\ngoods_id:a300\ngoods_name:300 Gold\ngoods_price:4.99\ngoods_danwei:USD");

        var shop = Player.MShopListManager.shopListDictionary;
        // Goods configured but absent from the message, such as gold_980 and month_card, stay in
        // the dictionary.
        Assert.Equal(new[] { "gold_60", "gold_300", "gold_980", "month_card" }, shop.Keys);
        // The googleplay record is expected to leave goods_DanWei empty even though it sends USD.
        Assert.Equal(new[] { "60 Gold", "$0.99", "" }, new[] { shop["gold_60"].goods_name, shop["gold_60"].goods_price, shop["gold_60"].goods_DanWei });
        // goods_number "300" is not in the message, so it must come from the configured entry.
        Assert.Equal(new[] { "300 Gold", "4.99", "USD", "300" }, new[] { shop["gold_300"].goods_name, shop["gold_300"].goods_price, shop["gold_300"].goods_DanWei, shop["gold_300"].goods_number });
        Assert.Equal("RMB", shop["gold_980"].goods_DanWei);
    }

    [Fact]
    public void OtherBillingChannelsMatchByGoodsNumber()
    {
        CYReceiver receiver = new CYReceiver();
        receiver.SendMessage("CYGoodsListSuccessed", "type:vchat\ngoods_register_id:gold_60\ngoods_name:ignored"
            + "&&&type:huawei\ngoods_register_id:hw_980\ngoods_id:h980\ngoods_name:980 Gold\ngoods_price:98.00\ngoods_number:980\ngoods_icon:hw");

        var shop = Player.MShopListManager.shopListDictionary;
        // The vchat record is expected not to overwrite the configured name.
        Assert.Equal("60元宝", shop["gold_60"].goods_name);
        // The huawei record with goods_number 980 is expected to replace the gold_980 key with
        // hw_980.
        Assert.False(shop.ContainsKey("gold_980"));
        Assert.Equal(new[] { "h980", "980 Gold", "98.00", "hw" }, new[] { shop["hw_980"].goods_id, shop["hw_980"].goods_name, shop["hw_980"].goods_price, shop["hw_980"].goods_icon });
    }

    [Fact]
    public void ShopStateKeepsBuysAndFirstCharge()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.UpdatePlayerShopState("gold_980", 2, 0);
        Assert.Equal(2, player.MShopListManager.shopListDictionary["gold_980"].player_byNumber);
        Assert.False(player.MShopListManager.IsHasFirstCharge);
        // A third argument of 6 sets first charge even for a goods id that is not in the
        // dictionary, while 0 leaves it false.
        player.UpdatePlayerShopState("unknown", 1, 6);
        Assert.True(player.MShopListManager.IsHasFirstCharge);

        MonkeyPlayerData other = new MonkeyPlayerData();
        other.UpdatePlayerTotalBuyNum(0);
        Assert.False(other.MShopListManager.IsHasFirstCharge);
        other.UpdatePlayerTotalBuyNum(6);
        Assert.True(other.MShopListManager.IsHasFirstCharge);
    }
}
