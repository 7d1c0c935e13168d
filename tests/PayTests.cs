/*
 * Checks the pay path through the printed SDK calls: a goods list, an order ID, a store success,
 * then finishing. It also checks that orders outlast a new receiver and that server order data
 * starts each of two payments only once.
 */
using System.IO;
using Xunit;

public class PayTests
{
    [Fact]
    public void PayOrderRunsFromOrderToFinish()
    {
        CYReceiver receiver = new CYReceiver();
        // A different receiver loads the goods list, so the first one can only find gold_60 if the
        // list is shared.
        new CYReceiver().SendMessage("CYGoodsListSuccessed", "type:googleplay\ngoods_register_id:gold_60\ngoods_id:g60\ngoods_name:60 Gold\ngoods_price:$0.99");

        string started = Game.Output(() => receiver.GetPayOrderIDSucess("o1", "gold_60", "tok"));
        Assert.Contains("CY_StartPayment(g60, 60 Gold, $0.99, 60, o1,", started);

        // A store success only starts fetching the item again; the order stays unfinished until
        // FinishPayOrder.
        string paid = Game.Output(() => receiver.SendMessage("ZJ_AndroidPaySucess", "12\tgold_60\tcom.game\tpurchase\tsignature"));
        Assert.Contains("RetryToGetPayItem  o1", paid);
        Assert.False(receiver.IfPayOrderFinish("o1"));

        receiver.FinishPayOrder("o1");
        Assert.True(receiver.IfPayOrderFinish("o1"));
        Assert.False(receiver.IfPayOrderFinish("unknown"));
    }

    [Fact]
    public void PayOrdersOutlastARestart()
    {
        // Clears saved preferences so the restarted receiver can find only the order saved here.
        if (Directory.Exists("PlayerPrefs"))
        {
            Directory.Delete("PlayerPrefs", true);
        }
        new CYReceiver().GetPayOrderIDSucess("keep1", "gold_300", string.Empty);

        CYReceiver restarted = new CYReceiver();
        restarted.SendMessage("Start");
        string orderID;
        Assert.True(restarted.IfGetOrderFinish("gold_300", out orderID));
        Assert.Equal("keep1", orderID);
        restarted.FinishPayOrder("keep1");
        Assert.True(restarted.IfPayOrderFinish("keep1"));
    }

    [Fact]
    public void ServerOrderDataStartsWeiXinPaymentOnce()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.UpdatePlayerPayProduceWchatData(new PlayerPayProduceWchatData { partnerid = "p", prepayid = "pre", package = "pkg", noncestr = "n", timestamp = "t", sign = "s", extData = "e" });

        Assert.Contains("startPayment_WeiXin(p, pre, pkg, n, t, s, e)", Game.Output(player.DoPayWeiXin));
        // A second call prints no payment, so the first call uses up the order data.
        Assert.DoesNotContain("startPayment_WeiXin", Game.Output(player.DoPayWeiXin));
    }

    [Fact]
    public void ServerOrderDataStartsAliPaymentOnce()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.UpdatePlayerPayProduceAliData(new PlayerPayProduceAliData { orderData = "order=9" });

        Assert.Contains("startPayment_Taobao(order=9)", Game.Output(player.DoPayAliPay));
        Assert.DoesNotContain("startPayment_Taobao", Game.Output(player.DoPayAliPay));
    }
}
