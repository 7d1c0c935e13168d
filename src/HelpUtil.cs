/*
 * Turns raw numbers into display text for times and money.
 */
using System;

public static class HelpUtil
{
    // JavaScript时间(1970-01-01 UTC起的毫秒)转为本地时间
    public static string JsTime2CSharp(long ms)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
    }

    // 一万以上以万为单位，保留一位小数(截断)，例如1010.2万
    public static string GetMoneyFormattedText(int money)
    {
        if (money < 10000)
        {
            return money + string.Empty;
        }
        // For 20000 the tenth digit is 0, so the result is 2万 with no decimal; any negative amount
        // takes the plain branch.
        int tenth = money % 10000 / 1000;
        return money / 10000 + (tenth > 0 ? "." + tenth : string.Empty) + "万";
    }
}
