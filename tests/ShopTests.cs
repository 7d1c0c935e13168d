using Xunit;

public class ShopTests
{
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
        Assert.Equal(new[] { "gold_60", "gold_300", "gold_980", "month_card" }, shop.Keys);
        Assert.Equal(new[] { "60 Gold", "$0.99", "" }, new[] { shop["gold_60"].goods_name, shop["gold_60"].goods_price, shop["gold_60"].goods_DanWei });
        Assert.Equal(new[] { "300 Gold", "4.99", "USD", "300" }, new[] { shop["gold_300"].goods_name, shop["gold_300"].goods_price, shop["gold_300"].goods_DanWei, shop["gold_300"].goods_number });
        Assert.Equal("RMB", shop["gold_980"].goods_DanWei);
    }
}
