namespace Assets.Scripts.net
{
    public class NetSender
    {
        public static readonly NetSender Instance = new NetSender();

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
