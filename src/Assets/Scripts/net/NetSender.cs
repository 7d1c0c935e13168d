/*
 * Builds two game-server requests as a name and a key=value body joined with &, and passes them to
 * the GSNetManager in the shared Globals.
 */
namespace Assets.Scripts.net
{
    public class NetSender
    {
        public static NetSender Instance
        {
            get { return Singleton<NetSender>.Instance; }
        }

        public void RequestCheckSaveResult(int seqIndex, int result, string expiration)
        {
            Singleton<Globals>.Instance.MGSNetManager.Send("CheckSaveResult", "seqIndex=" + seqIndex + "&result=" + result + "&expiration=" + expiration);
        }

        public void RequestOssKey(int index)
        {
            Singleton<Globals>.Instance.MGSNetManager.Send("OssKey", "index=" + index);
        }
    }
}
