using UnityEngine;

namespace form
{
    public class FormManager
    {
        private static FormManager instance = new FormManager();

        public static FormManager GetInstance()
        {
            return instance;
        }

        public void CheckWiFi()
        {
            if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                Debug.LogWarning("not on WiFi: " + Application.internetReachability);
            }
        }
    }
}
