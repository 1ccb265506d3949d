/*
 * IMGUI harness for exercising the crash reporter from the screen.
 */
using UnityEngine;

namespace Test
{
    public class CrashReporterTestGUI : MonoBehaviour
    {
        void OnGUI()
        {

        }

        void InfinitelyRecurse()
        {
            StartCoroutine("InfinitelyRecurse");
        }
    }
}
