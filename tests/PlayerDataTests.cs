/*
 * Checks MonkeyPlayerData's role intake and clock, notice queue, event numbering, wealth checks
 * and money text, and the warship power value, then RepeateEventManager's timed firing.
 */
using System.Collections.Generic;
using sg;
using UnityEngine;
using Xunit;

public class PlayerDataTests
{
    [Fact]
    public void ServerRoleSetsPlayerAndClock()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.UpdateFromServerData(new Player_Role { roleId = 77, currTime = 1000000 });

        Assert.Equal(77, player.PlayerID);
        Assert.Equal(UserDeviceMode.Android, player.DeviceMode);
        // Server time 1000000 s: 100 s later must read 99 to 100 and 100 s earlier -101 to -100,
        // leaving a second for time passing since the update.
        Assert.InRange(player.GetTime(1000100), 99, 100);
        Assert.InRange(player.GetTime(999900), -101, -100);
    }

    [Fact]
    public void NoticeIsTheFirstQueued()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.NoticeStr.Enqueue(new NoticeInfo { content = "first" });
        player.NoticeStr.Enqueue(new NoticeInfo { content = "second" });

        Assert.Equal("first", player.GetNoticeInfo().content);
        // Reading the notice does not remove it; both calls give the first one queued.
        Assert.Equal("first", player.GetNoticeInfo().content);
    }

    [Fact]
    public void EventsAreNumberedByKind()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.UpdatePlayerWorldEventData((int)WorldEventType.WorldEvent, "war");
        player.UpdatePlayerWorldEventData((int)WorldEventType.LifeEvent, "born");
        player.UpdatePlayerWorldEventData((int)WorldEventType.LifeEvent, "grown");
        player.UpdatePlayerWorldEventData(9, "ignored");

        // Each kind counts from 1 on its own.
        Assert.Equal(new Dictionary<int, string> { { 1, "war" } }, player.MPlayerWorldEventData.eventContent);
        Assert.Equal(new Dictionary<int, string> { { 1, "born" }, { 2, "grown" } }, player.MPlayerLifeEventData.eventContent);
    }

    [Fact]
    public void WealthChecksAndMoneyText()
    {
        MonkeyPlayerData player = new MonkeyPlayerData();
        player.WealthData = new PlayerWealthData { Money = 10102345, GoldIngot = 50 };

        Assert.True(player.GetSilverResult(10102345));
        Assert.False(player.GetSilverResult());
        Assert.True(player.GetCoinResult(50));
        // With 50 ingots, 50 passes and 51 fails.
        Assert.False(player.GetCoinResult(51));
        // 10102345 / 10000 = 1010 and 2345 / 1000 = 2 tenths, truncated, gives 1010.2万.
        Assert.Equal("1010.2万", player.GetMoneyFormattedText());
        player.WealthData.Money = 20000;
        Assert.Equal("2万", player.GetMoneyFormattedText());
        player.WealthData.Money = 9999;
        Assert.Equal("9999", player.GetMoneyFormattedText());
    }

    [Fact]
    public void WarshipPowerWeighsAttackAndArmour()
    {
        MonkeyPlayerData.WarshipAttributeBase ship = new MonkeyPlayerData.WarshipAttributeBase { ShipAttack = 10, ShipDefence = 5, ShipLife = 100 };
        // Expected power for attack 10, defence 5 and life 100.
        Assert.Equal(160, ship.ShipPower);
    }

    [Fact]
    public void TimedEventsFireWaitAndStop()
    {
        RepeateEventManager manager = new RepeateEventManager();
        List<string> fired = new List<string>();
        manager.Add(0, 1, RepeateEventManager.EventArgsType.TimesRepeat, 2, 1, fired.Add, "twice");
        int always = manager.Add(0, 1, RepeateEventManager.EventArgsType.AwaysRepeat, 0, 1, fired.Add, "always");
        // With 0.5 s updates both events fire on the second update, stay quiet for the next three
        // and fire again on the sixth.
        Time.deltaTime = 0.5f;

        for (int i = 0; i < 2; i++)
        {
            manager.DoUpdate();
        }
        Assert.Equal(new[] { "twice", "always" }, fired);
        manager.DoUpdate();
        manager.DoUpdate();
        manager.DoUpdate();
        Assert.Equal(2, fired.Count);
        manager.DoUpdate();
        Assert.Equal(new[] { "twice", "always", "twice", "always" }, fired);

        // With the repeating event removed and the two-times one used up, eight more updates fire
        // nothing.
        manager.Remove(always);
        for (int i = 0; i < 8; i++)
        {
            manager.DoUpdate();
        }
        Assert.Equal(4, fired.Count);
    }
}
