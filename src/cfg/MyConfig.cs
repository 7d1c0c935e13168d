/*
 * Keeps the server notice text, which GetServerNotify returns unchanged.
 */
namespace cfg
{
    public static class MyConfig
    {
        public static string ServerNotify = string.Empty;  //服务器公告，由服务器配置设置

        public static string GetServerNotify()
        {
            return ServerNotify;
        }
    }
}
