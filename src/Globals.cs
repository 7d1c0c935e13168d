/*
 * Bundles the shared managers; Singleton<Globals>.Instance gives every caller the same object, and
 * so the same managers.
 */
using Assets.Scripts.data;
using Assets.Scripts.net;

public class Globals
{
    public OssManager MOssManager = new OssManager();
    public GSNetManager MGSNetManager = new GSNetManager();
    public GameDataManager MGameDataManager = new GameDataManager();
    public DataTableManager MDataTableManager = new DataTableManager();
    public bool Is_NextFlagRestart = false;     //下次检查时重启游戏
}
