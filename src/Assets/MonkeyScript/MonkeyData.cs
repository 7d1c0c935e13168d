/*
 * Keeps one shared map from a save tag to its operate ID; looking up an unknown tag gives -1, and
 * OnOperateIDUpdateExit drops the entry.
 */
using System.Collections.Generic;

namespace Assets.MonkeyScript
{
    public static class MonkeyData
    {
        public static Dictionary<int, int> operateIDDic = new Dictionary<int, int>();    //存档操作: tag -> operate ID

        public static int getOperateIDFromItem(int tag)
        {
            int operateID;
            return operateIDDic.TryGetValue(tag, out operateID) ? operateID : -1;
        }

        public static void OnOperateIDUpdateExit(int tag)
        {
            operateIDDic.Remove(tag);
        }
    }
}
