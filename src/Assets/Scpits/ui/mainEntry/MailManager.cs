/*
 * Holds two shared mail values that other code reads and sets directly.
 */
namespace Assets.Scpits.ui.mainEntry
{
    public static class MailManager
    {
        public static int GetMailID = 0;    //0为没有邮件
        public static bool NeedCheckMail = false;
    }
}
