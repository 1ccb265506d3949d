using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Poker.Player;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.ChipGift {
    [CasinoFeature("ChipGifts")]
    public class ChipGiftsFeature : InstantFeature {

        public const string Name = "ChipGifts";

        //Constants
        private const string EventIdKey = "event_id";

        private const string FriendIdsKey = "fids";

        private const string ChipsKey = "chips";

        private const string MessageKey = "message";

        private List<string> loadingGiftIds;

        //Events
        public event ChipGiftsSentHandler ChipGiftsSent;

        //Events
        public event ChipGiftAcceptedHandler ChipGiftAccepted;

        //Events
        public event AllChipGiftsAcceptedHandler AllChipGiftsAccepted;

        //Events
        public event AllChipGiftsSentHandler AllChipGiftsSent;

        //Events
        public event ChipGiftIgnoredHandler ChipGiftIgnored;

        //Events
        public event ChipGiftsReceivedHandler ChipGiftsReceived;

        //Events
        public event ChipGiftAcceptPressedHandler ChipGiftAcceptPressed;

        public void SetGiftAsLoading(string giftId)
        {
        }


        public void SendChipGifts(string[] zids)
        {
        }

        public void SendChipGift(string zid)
        {
        }


        private void HandleChipGiftsSendRequestFailure(EPResponse response)
        {
        }

        private void HandleChipGiftsSendRequestSuccess(EPResponse response)
        {
        }

        public void AcceptChipGift(string giftId)
        {
        }

        private void HandleChipGiftAcceptRequestFailure(EPResponse response)
        {
        }

        private void HandleChipGiftAcceptRequestSuccess(EPResponse response)
        {
        }

        public void AcceptAllChipGifts(string[] chipGifts)
        {
        }

        private void HandleAcceptAllChipGiftsRequestFailure(EPResponse response)
        {
        }

        private void HandleAcceptAllChipGiftsRequestSuccess(EPResponse response)
        {
        }

        public void SendAllChipGifts()
        {
        }

        private void HandleSendAllChipGiftsRequestFailure(EPResponse response)
        {
        }

        private void HandleSendAllChipGiftsRequestSuccess(EPResponse response)
        {
        }

        public void IgnoreChipGift(string giftId)
        {
        }

        private void HandleChipGiftIgnoreRequestFailure(EPResponse response)
        {
        }

        private void HandleChipGiftIgnoreRequestSuccess(EPResponse response)
        {
        }

        public void GetChipGifts()
        {
        }

        private void HandleChipGiftsGetRequestFailure(EPResponse response)
        {
        }

        private void HandleChipGiftsGetRequestSuccess(EPResponse response)
        {
        }

        //Events
        public delegate void ChipGiftsSentHandler(string[] zids);

        //Events
        public delegate void ChipGiftAcceptedHandler(long chipsAwarded, string eventId, string message);

        //Events
        public delegate void AllChipGiftsAcceptedHandler(CheckableDictionary result);

        //Events
        public delegate void AllChipGiftsSentHandler(CheckableDictionary result);

        //Events
        public delegate void ChipGiftIgnoredHandler(string chipGiftEventId);

        //Events
        public delegate void ChipGiftsReceivedHandler(CheckableList result);

        //Events
        public delegate void ChipGiftAcceptPressedHandler(string giftId);
    }
}
