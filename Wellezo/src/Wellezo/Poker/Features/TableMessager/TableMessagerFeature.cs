/*
 * Defines how table messages reach the UI. DisplayMessageUi carries whether to show a message at
 * once and its text, DismissMessageUi asks for its removal, and DisplayStateChanged reports
 * whether a message is displayed. isMessageShowing and messageType are public to read but can be
 * set only inside this class, and DisplayMessage, DismissMessage and OnDismissCompleted are the
 * public entry points.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Unity;
using Wellezo.Poker;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Features.TableMessager
{
    [CasinoFeature(Name)]
    public class TableMessagerFeature : InstantFeature
    {
        public const string Name = "TableMessagerFeature";
        private const string JoiningNewTableMessageKey = "blackbar.connecting";

        public delegate void DismissMessageUiHandler();

        public delegate void DisplayMessageUiHandler(bool immediate, string messageText);

        public delegate void DisplayStateChangedHandler(bool isDisplayed);

        public event DisplayStateChangedHandler DisplayStateChanged;

        public event DisplayMessageUiHandler DisplayMessageUi;

        public event DismissMessageUiHandler DismissMessageUi;

        public bool isMessageShowing
        {
            private set;
            get;
        }

        public TableMessageType messageType
        {
            private set;
            get;
        }

        public void DisplayMessage(TableMessageType messageType, bool isImmediate)
        {
        }

        public void DismissMessage(TableMessageType messageType)
        {
        }

        public void OnDismissCompleted()
        {
        }
    }
}
