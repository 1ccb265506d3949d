/*
 * Chat test behaviour built around one static SmartfoxChat. It has static handlers for transmitted
 * messages, received messages and dealer messages, and SmartfoxChatReady receives the feature
 * framework's initialisation result.
 */
using UnityEngine;
using Wellezo.Casino.Chat;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;

public class TestSmartfoxChat : MonoBehaviour
{
    /// <summary>
    /// Mixes &amp;, double and single quotes and angle brackets, characters that markup and JSON
    /// encodings treat specially, so sending it shows whether they survive a round trip.
    /// </summary>
    public const string TestMessage = "Hello & this is \"The' Test <>!";
    /// <summary>
    /// Static, so the static handlers can reach it; it is shared by all instances and outlives any
    /// one of them.
    /// </summary>
    private static SmartfoxChat sfxChat = null;

    /// <summary>
    /// Entry point
    /// </summary>
    void Start()
    {
    }

    void OnDestroy()
    {
    }

    public static void OnTransmit( string message )
    {
    }

    public static void MessageReceived( MessageReceivedEventArgs eventArgs )
    {
    }

    public static void DealerMessageReceived( string message )
    {
    }

    public void SmartfoxChatReady( Feature feature, string name, bool successful )
    {
    }
}
