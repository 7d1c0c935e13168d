/*
 * Server role record; the tests hand it to UpdateFromServerData.
 */
namespace sg
{
    //服务器角色信息
    public class Player_Role
    {
        public long roleId;
        public long currTime;   //服务器时间(秒)
    }
}
