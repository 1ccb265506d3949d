namespace Wellezo.Poker.UI.Messaging
{
    using System.Collections;
    using UnityEngine;
    using Wellezo.Casino;
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Unity;

    /// <summary>
    /// On the lobby: once the player has stayed idle there for the lever's time (LobbyIdleTime, 20 seconds by
    /// default), the messaging manager asks for the popups of the lobby-idle event.
    /// </summary>
    public class LobbyIdleTimer : Behavior
    {
        private MessagingManager manager;
        private bool stillValid;

        public LobbyIdleTimer()
        {
        }

        private void OnDestroy()
        {
            this.stillValid = false;
        }

        private void OnFeatureLoaded(Feature feature, string name, bool successful)
        {
            if (successful && this.stillValid)
            {
                this.manager = (MessagingManager)feature;
                this.StartCoroutine(this.NotifyWhenIdle(CasinoApp.Instance.levers.Get(MessagingManager.LobbyIdleTimeKey, MessagingManager.DefaultIdleTimeInSeconds)));
            }
        }

        private void Start()
        {
            this.stillValid = true;
            CasinoApp.Instance.features.Request<MessagingManager>(MessagingManager.Name, this.OnFeatureLoaded);
        }

        private IEnumerator NotifyWhenIdle(long seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (this.stillValid)
            {
                this.manager.OnLobbyIdle();
            }
        }
    }
}
