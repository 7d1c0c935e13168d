/*
 * Keeps per-tag upload credentials, each an access key ID with an expiration, plus download-ready
 * flags, in one instance that Globals holds. The getters give an empty string for a tag with no
 * entry, the same as an entry whose values are empty. RemoveBackObjByIndex drops a tag's entry and
 * does nothing for an absent tag.
 */
using System.Collections.Generic;

namespace Assets.Scripts.data
{
    public class OssManager
    {
        //上传所用的密钥
        public class BackObj
        {
            public string AccessKeyId = string.Empty;
            public string Expiration = string.Empty;
        }

        public static bool logError = false;
        public static bool FirstDownloadSys = true;    //系统存档的首次下载未结束

        public bool isDownLoadDataPrepared = false;
        public bool isDownLoadDataPrepared_Save = false;
        public string downloadKeyExpiration = string.Empty;
        public Dictionary<int, BackObj> uploadBackObjDic = new Dictionary<int, BackObj>();     //按tag进行中的上传

        public void RemoveBackObjByIndex(int tag)
        {
            uploadBackObjDic.Remove(tag);
        }

        public string GetUploadAccessKeyIdByIndex(int tag)
        {
            BackObj obj;
            return uploadBackObjDic.TryGetValue(tag, out obj) ? obj.AccessKeyId : string.Empty;
        }

        public string GetUploadKeyExpirationByIndex(int tag)
        {
            BackObj obj;
            return uploadBackObjDic.TryGetValue(tag, out obj) ? obj.Expiration : string.Empty;
        }

        public string GetDownloadKeyExpiration()
        {
            return downloadKeyExpiration;
        }
    }
}
