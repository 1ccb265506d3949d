using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI;

/**
 * Network test harness.
 */
public class NetworkTestHarness : Behavior
{
    /** The scene to load once initialization is complete */
    public string bootstrapSceneName;

    /** List of failure rates */
    public float[] failRateSettings;
        
    /** Size of buttons. */
    public float buttonWidthRelative;

    /** Size of buttons. */
    public float buttonHeightRelative;

    /** Button spacing. */
    public float buttonSpacingAbsolute = 10.0f;

    /** Current Failure rate. */
    private int selectedFailRate = 1;

    /** Suspended. */
    private bool isSuspended = false;

    /**
     * Execute on the frame a script becomes enabled.
     */
    private void Start()
    {
    }
        
    /**
     * Respond to OnGUI
     */
    private void OnGUI()
    {
    }
    
    /**
     * Send a message to all attributes on all objects
     * @param   The message to send
     * @param   Parameter to the message.
     */
    private void SendMessageToAll(string message, object parameter)
    {
    }
}
