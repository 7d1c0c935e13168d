// Stand-in for the Unity engine's MonoBehaviour: message dispatch and coroutines, as the engine does them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        private class Routine
        {
            public IEnumerator body;
            public float wait;
        }

        private List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            routines.Add(new Routine { body = routine });
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        // Calls the method of that name whatever its access, with the value where it takes one.
        public void SendMessage(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
                return;
            }
            object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // The engine's frame step: each queued coroutine runs on to its next yield. Returns whether any is left.
        public bool StepCoroutines()
        {
            foreach (Routine routine in routines.ToArray())
            {
                routine.wait -= Time.deltaTime;
                if (routine.wait > 0)
                {
                    continue;
                }
                if (!routine.body.MoveNext())
                {
                    routines.Remove(routine);
                    continue;
                }
                WaitForSeconds delay = routine.body.Current as WaitForSeconds;
                routine.wait = delay == null ? 0 : delay.seconds;
            }
            return routines.Count > 0;
        }
    }
}
