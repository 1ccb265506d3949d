/*
 * Test behaviour whose only entry point is Start, which Unity runs once before the first frame.
 */
using UnityEngine;

public class DeviceInfoTest : MonoBehaviour
{
    /*=========================================================================================
    METHODS
    =========================================================================================*/
    /// <summary>
    /// Starts this instance.
    /// </summary>
    void Start()
    {
    }
}
