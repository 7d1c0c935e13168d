/*
 * Stores the PHP server host in one static field that SetHost replaces.
 */
namespace Assets.Scripts.net
{
    public static class Lib
    {
        public static string Host = string.Empty;   //PHP服务器地址

        public static void SetHost(string host)
        {
            Host = host;
        }
    }
}
