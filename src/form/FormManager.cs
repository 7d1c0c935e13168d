/*
 * Writes a log warning when Unity reports any network kind other than a local-area one such as
 * WiFi; it blocks or retries nothing.
 */
using UnityEngine;

namespace form
{
    public class FormManager
    {
        public static FormManager GetInstance()
        {
            return Singleton<FormManager>.Instance;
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
