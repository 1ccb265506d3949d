/*
 * Binds a UIToggle to muteOption for one player. Setting zid, directly or from a profile
 * dictionary, builds the mute parameters and sets muteOption.Enabled to whether that player is
 * muted. A null zid disables this component instead. Later toggle changes are tracked and written
 * to muteOption.Enabled.
 */
using UnityEngine;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Casino.Analytics;
using Wellezo.Poker.MuteOption;

namespace Wellezo.Poker.UI.Profile
{
    [RequireComponent(typeof (UIToggle))]
    public partial class MuteToggle : Behavior
    {
        public string zTrackCounter;

        private UIToggle toggle;
        private bool hasInitialized;
        private string playerZid;

        /// <summary>
        /// Id for the player we're muting
        /// </summary>
        public string zid
        {
            set
            {
                if (value != null)
                {
                    muteOption.MuteParameters =
                        new MuteRequestMuteParameters(MuteCategory.Pirate, value);
                    muteOption.Enabled = muteOption.IsMuted;
                }
                else
                {
                    this.enabled = false;
                }
            }
        }

        private void Awake()
        {
            toggle = GetComponent<UIToggle>();
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
            // The player id is read as a long and turned into its decimal string.
            long longZid = dictionary.GetValue<long>(ProfileStrings.PlayerIdKey);
            zid = longZid.ToString();
        }

        public void OnToggleChanged()
        {
            // The first change notification is skipped, so the toggle's starting value is neither
            // tracked nor written back.
            if (!hasInitialized)
            {
                hasInitialized = true;
                return;
            }

            ZTrackMuteToggle();
            muteOption.Enabled = toggle.value;
        }

        private void ZTrackMuteToggle()
        {
            if (string.IsNullOrEmpty(zTrackCounter))
            {
                return;
            }

            // A checked toggle is reported with the Off genus and an unchecked one with On.
            string genus = toggle.value ? StaticEvents.Lobby.Genus.Off : StaticEvents.Lobby.Genus.On;
            Service.Get<ZTrackTracker>().TrackEvent(zTrackCounter, genus);
        }
    }
}
