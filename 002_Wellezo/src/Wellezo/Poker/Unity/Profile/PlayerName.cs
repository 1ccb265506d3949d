using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.Unity.Profile
{
    [UnityEngine.RequireComponent(typeof(UIInput))]
    public class PlayerName : Behavior
    {
        public string zTrackCounter = "invalid_name";
        public UnityEngine.GameObject visibleButton;
        public UnityEngine.BoxCollider buttonCollider;
        
        private UIInput uiInput;
        private string previousName;

        public PlayerName()
        {
        }

        public void Awake()
        {
        }

        private void OnPress(bool isDown)
        {
        }

        public void Submit()
        {
        }

        private void HandleGuestSettingRequestFailure(EPResponse response)
        {
        }

        private void HandleGuestSettingRequestSuccess(EPResponse response)
        {
        }

        public void TrackSubmit()
        {
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        public void setEditEnabled(bool enabled)
        {
        }
    }
}
