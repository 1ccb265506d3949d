namespace Wellezo.Poker.UI.Messaging
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Unity;

    public class LobbyIdleTimer : Behavior
    {
        private MessagingManager manager;
        private bool stillValid;

        public LobbyIdleTimer()
        {
        }

        private void OnDestroy()
        {
        }

        private void OnFeatureLoaded(Feature feature, string name, bool successful)
        {
        }

        private void Start()
        {
        }
    }
}
