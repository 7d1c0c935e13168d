/*
 * Reports a game error by logging it as a Unity error.
 */
using UnityEngine;

namespace Assets.MonkeyScript
{
    public static class MonkeyGameLog
    {
        public static void SendGameError(string error)
        {
            Debug.LogError(error);
        }
    }
}
