using UnityEngine;

namespace main
{
    public class Main
    {
        private static Main instance = new Main();

        public static Main GetInstance()
        {
            return instance;
        }

        public void Terminate()
        {
            Application.Quit();
        }
    }
}
