// Stand-in for the game server's connection: it stands for a live connection and prints each request.
using UnityEngine;

namespace Assets.Scripts.net
{
    public class GSNetManager
    {
        public bool Connected = true;

        public void Disconnect()
        {
            Debug.Log("GSNetManager.Disconnect");
            Connected = false;
        }

        public void Send(string name, string body)
        {
            if (Connected)
            {
                Debug.Log("GSNetManager.Send " + name + " " + body);
            }
        }
    }
}
