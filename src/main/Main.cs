/*
 * Ends the app by calling Unity's Application.Quit from the shared Main instance.
 */
using UnityEngine;

namespace main
{
    public class Main
    {
        public static Main GetInstance()
        {
            return Singleton<Main>.Instance;
        }

        public void Terminate()
        {
            Application.Quit();
        }
    }
}
