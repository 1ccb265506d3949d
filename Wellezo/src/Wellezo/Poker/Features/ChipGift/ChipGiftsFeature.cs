/*
 * Tracks a player's chip gifts through server requests and reports the results as events. Each
 * action builds one request and sends it with a success handler and a failure handler. On success,
 * the handler reads the response payload and raises the matching event. GetChipGifts stores the
 * raw gift list in receivedGifts and rebuilds FriendList and ChipGifts from it. SendAllChipGifts
 * later reads the same list to find the senders. loadingGiftIds holds the gifts whose accept is
 * still waiting for an answer: ids are added when the request is sent and removed or cleared when
 * it is answered.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Network;
using Wellezo.Casino.Payments;
using Wellezo.Poker.Player;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Requests.ChipGifts;

namespace Wellezo.Poker.Features.ChipGift {
    /// <summary>
    /// Carries the same string as the Name constant.
    /// </summary>
    [CasinoFeature("ChipGifts")]
    public class ChipGiftsFeature : InstantFeature {

        /// <summary>
        /// Passed as the feature name to FeatureReady when GetChipGifts is answered.
        /// </summary>
        public const string Name = "ChipGifts";

        //Constants
        private const string EventIdKey = "event_id";

        /// <summary>
        /// Key of the list of friend ids in a send answer; ChipGiftsSent receives this list, not
        /// the zids that were passed in.
        /// </summary>
        private const string FriendIdsKey = "fids";

        /// <summary>
        /// Used twice: for the chips awarded in an accept answer and for each gift's chip amount in
        /// the gift list.
        /// </summary>
        private const string ChipsKey = "chips";

        /// <summary>
        /// Key of the message text in an accept answer, passed on with ChipGiftAccepted.
        /// </summary>
        private const string MessageKey = "message";

        /// <summary>
        /// Key of the gift list in the GetChipGifts answer.
        /// </summary>
        private const string GiftsKey = "gifts";

        /// <summary>
        /// Key of a gift's sender id, read by both SendAllChipGifts and ReadGifts.
        /// </summary>
        private const string SenderZidKey = "zid";

        /// <summary>
        /// Ids of gifts whose accept request is still waiting for an answer; SetGiftAsLoading keeps
        /// each id in the list at most once.
        /// </summary>
        private List<string> loadingGiftIds = new List<string>();

        /// <summary>
        /// Null until the first successful GetChipGifts; after that it is never null, because a
        /// missing list is replaced by an empty one.
        /// </summary>
        private CheckableList receivedGifts;

        /// <summary>
        /// Whether the gifts waiting for the user have been loaded (GetChipGifts).
        /// </summary>
        public ChipGiftsFeatureStatus Status { get; private set; }

        /// <summary>
        /// Raised when GetChipGifts is answered; successful when the gifts loaded.
        /// </summary>
        public event FeatureInitializedHandler FeatureReady;

        /// <summary>
        /// The friends who sent the gifts waiting for the user: zid, first name and picture.
        /// </summary>
        public List<CheckableDictionary> FriendList { get; private set; }

        /// <summary>
        /// The gifts waiting for the user: the gift id, its chips as quantity and, when a friend sent it,
        /// the friend's zid and first name in its properties.
        /// </summary>
        public List<PurchaseableItem> ChipGifts { get; private set; }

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

        /// <summary>
        /// A second call with the same id adds nothing; Contains is a linear search over the ids
        /// already loading.
        /// </summary>
        public void SetGiftAsLoading(string giftId)
        {
            if (!this.loadingGiftIds.Contains(giftId))
            {
                this.loadingGiftIds.Add(giftId);
            }
        }


        /// <summary>
        /// The player pressed accept on the gift giftId: raises ChipGiftAcceptPressed.
        /// </summary>
        public void PressChipGiftAccept(string giftId)
        {
            // The null check avoids a NullReferenceException when nothing has subscribed.
            if (this.ChipGiftAcceptPressed != null)
            {
                this.ChipGiftAcceptPressed(giftId);
            }
        }

        /// <summary>
        /// The answer is handled asynchronously: on success ChipGiftsSent is raised, and a failure
        /// is only logged.
        /// </summary>
        public void SendChipGifts(string[] zids)
        {
            new ChipGiftsSendRequest(zids).Send(null, this.HandleChipGiftsSendRequestSuccess, this.HandleChipGiftsSendRequestFailure);
        }

        /// <summary>
        /// Sends a one-element array through the same path as SendChipGifts.
        /// </summary>
        public void SendChipGift(string zid)
        {
            this.SendChipGifts(new string[] { zid });
        }


        /// <summary>
        /// Only logs the error code; no event is raised, so ChipGiftsSent listeners hear nothing
        /// about the failure.
        /// </summary>
        private void HandleChipGiftsSendRequestFailure(EPResponse response)
        {
            Wellezo.Core.Util.Log.Warning(ChannelName, "Sending chip gifts failed: {0}", response.errorCode);
        }

        private void HandleChipGiftsSendRequestSuccess(EPResponse response)
        {
            if (this.ChipGiftsSent != null)
            {
                // If the fids key is missing, ToStrings turns the null list into an empty array.
                this.ChipGiftsSent(ToStrings(response.payload.GetValueOrDefault<CheckableList>(FriendIdsKey)));
            }
        }

        public void AcceptChipGift(string giftId)
        {
            // Uses the feature's own handlers, so loadingGiftIds is updated and ChipGiftAccepted
            // is raised.
            this.AcceptChipGift(giftId, this.HandleChipGiftAcceptRequestSuccess, this.HandleChipGiftAcceptRequestFailure);
        }

        /// <summary>
        /// Caller-supplied handlers replace the feature's own, so loadingGiftIds is left as it is
        /// and no event is raised unless the caller passes the answer to AcceptChipGiftCallback.
        /// </summary>
        public void AcceptChipGift(string giftId, EPResponseHandler onSuccess, EPResponseHandler onFailure)
        {
            this.SetGiftAsLoading(giftId);
            new ChipGiftsAcceptRequest(giftId).Send(null, onSuccess, onFailure);
        }

        /// <summary>
        /// Takes the answer to an accepted gift: a refusal goes to onFailure, else ChipGiftAccepted is raised.
        /// </summary>
        public void AcceptChipGiftCallback(EPResponse response, EPResponseHandler onFailure)
        {
            // Any nonzero errorCode counts as a refusal, even when the answer arrived through the
            // success path.
            if (response.errorCode != 0)
            {
                // The loading ids are cleared before onFailure runs; onFailure must not be null
                // here.
                this.HandleChipGiftAcceptRequestFailure(response);
                onFailure(response);
                return;
            }
            this.HandleChipGiftAcceptRequestSuccess(response);
        }

        private void HandleChipGiftAcceptRequestFailure(EPResponse response)
        {
            // Clears every loading id, not just the failed one, because the failure answer is not
            // read for a gift id.
            this.loadingGiftIds.Clear();
        }

        private void HandleChipGiftAcceptRequestSuccess(EPResponse response)
        {
            // The answer's event_id names the accepted gift; if it is missing, the id is null and
            // Remove finds nothing to remove.
            string eventId = response.payload.GetValueOrDefault<string>(EventIdKey);
            this.loadingGiftIds.Remove(eventId);
            if (this.ChipGiftAccepted != null)
            {
                // If the chips key is missing, chipsAwarded is 0.
                this.ChipGiftAccepted(response.payload.GetValueOrDefault<long>(ChipsKey), eventId, response.payload.GetValueOrDefault<string>(MessageKey));
            }
        }

        /// <summary>
        /// Marks every id as loading, then sends all of them in one request; an empty array still
        /// sends a request.
        /// </summary>
        public void AcceptAllChipGifts(string[] chipGifts)
        {
            foreach (string giftId in chipGifts)
            {
                this.SetGiftAsLoading(giftId);
            }
            new ChipGiftsAcceptAllRequest(chipGifts).Send(null, this.HandleAcceptAllChipGiftsRequestSuccess, this.HandleAcceptAllChipGiftsRequestFailure);
        }

        private void HandleAcceptAllChipGiftsRequestFailure(EPResponse response)
        {
            // One answer covers the whole batch, so the whole list is cleared.
            this.loadingGiftIds.Clear();
        }

        private void HandleAcceptAllChipGiftsRequestSuccess(EPResponse response)
        {
            // Cleared before the event, so listeners already see no gift as loading.
            this.loadingGiftIds.Clear();
            if (this.AllChipGiftsAccepted != null)
            {
                // Listeners receive the raw payload unparsed.
                this.AllChipGiftsAccepted(response.payload);
            }
        }

        /// <summary>
        /// Sends a gift back to each distinct sender of the gifts received. Before GetChipGifts
        /// succeeds, receivedGifts is null, the loop does not run and a request with an empty array
        /// is sent. Example: gifts from zids 5, 5 and 7 give ["5", "7"].
        /// </summary>
        public void SendAllChipGifts()
        {
            List<string> zids = new List<string>();
            for (int i = 0; this.receivedGifts != null && i < this.receivedGifts.Count; i++)
            {
                CheckableDictionary gift;
                // Entries that are not dictionaries or have no zid are skipped; duplicates are
                // caught with a linear Contains, so the order of the first appearance is kept.
                if (CheckableDictionary.TryConvert(this.receivedGifts[i], out gift) && gift.ContainsKey(SenderZidKey) && !zids.Contains(gift.GetValueOrDefault<string>(SenderZidKey)))
                {
                    zids.Add(gift.GetValueOrDefault<string>(SenderZidKey));
                }
            }
            new ChipGiftsSendRequest(zids.ToArray()).Send(null, this.HandleSendAllChipGiftsRequestSuccess, this.HandleSendAllChipGiftsRequestFailure);
        }

        private void HandleSendAllChipGiftsRequestFailure(EPResponse response)
        {
            // Reuses the send-failure logging; AllChipGiftsSent is not raised on failure.
            this.HandleChipGiftsSendRequestFailure(response);
        }

        private void HandleSendAllChipGiftsRequestSuccess(EPResponse response)
        {
            if (this.AllChipGiftsSent != null)
            {
                this.AllChipGiftsSent(response.payload);
            }
        }

        public void IgnoreChipGift(string giftId)
        {
            // On success, ChipGiftIgnored gets the event_id from the answer, which may be null if
            // the key is missing.
            new ChipGiftsIgnoreRequest(giftId).Send(null, this.HandleChipGiftIgnoreRequestSuccess, this.HandleChipGiftIgnoreRequestFailure);
        }

        private void HandleChipGiftIgnoreRequestFailure(EPResponse response)
        {
            Wellezo.Core.Util.Log.Warning(ChannelName, "Ignoring a chip gift failed: {0}", response.errorCode);
        }

        private void HandleChipGiftIgnoreRequestSuccess(EPResponse response)
        {
            if (this.ChipGiftIgnored != null)
            {
                this.ChipGiftIgnored(response.payload.GetValueOrDefault<string>(EventIdKey));
            }
        }

        public void GetChipGifts()
        {
            // Status stays Loading until this request is answered.
            new ChipGiftsGetRequest().Send(null, this.HandleChipGiftsGetRequestSuccess, this.HandleChipGiftsGetRequestFailure);
        }

        private void HandleChipGiftsGetRequestFailure(EPResponse response)
        {
            Wellezo.Core.Util.Log.Warning(ChannelName, "Getting chip gifts failed: {0}", response.errorCode);
            // FriendList and ChipGifts keep their previous values, which are null if no load has
            // ever succeeded.
            this.Status = ChipGiftsFeatureStatus.Failed;
            if (this.FeatureReady != null)
            {
                this.FeatureReady(this, Name, false);
            }
        }

        private void HandleChipGiftsGetRequestSuccess(EPResponse response)
        {
            // A missing gifts key gives an empty list, so ReadGifts and SendAllChipGifts loop zero
            // times instead of failing.
            this.receivedGifts = response.payload.GetValueOrDefault<CheckableList>(GiftsKey) ?? new CheckableList(new List<object>());
            // Runs before FeatureReady so that listeners already find FriendList and ChipGifts
            // built.
            this.ReadGifts();
            this.Status = ChipGiftsFeatureStatus.Ready;
            if (this.FeatureReady != null)
            {
                this.FeatureReady(this, Name, true);
            }
            if (this.ChipGiftsReceived != null)
            {
                // Listeners receive the raw list, not the parsed ChipGifts.
                this.ChipGiftsReceived(this.receivedGifts);
            }
        }

        /// <summary>
        /// Rebuilds both public lists from scratch from receivedGifts, so each load replaces the
        /// earlier results.
        /// </summary>
        private void ReadGifts()
        {
            // If the friend list feature is absent, the as-cast yields null: no sender data is
            // added, but every gift still becomes an item.
            FriendListFeature friends = CasinoApp.Instance.features.GetFeature(FriendListFeature.Name) as FriendListFeature;
            this.FriendList = new List<CheckableDictionary>();
            this.ChipGifts = new List<PurchaseableItem>();
            for (int i = 0; i < this.receivedGifts.Count; i++)
            {
                CheckableDictionary gift;
                // An entry that cannot be read as a dictionary adds nothing to either list.
                if (!CheckableDictionary.TryConvert(this.receivedGifts[i], out gift))
                {
                    continue;
                }
                string senderZid = gift.GetValueOrDefault<string>(SenderZidKey);
                FriendContainer friend = friends != null && senderZid != null ? friends.GetFriend(senderZid) : null;
                Dictionary<string, object> properties = new Dictionary<string, object>();
                // Only gifts from known friends with base data get a zid and first name. There is
                // one FriendList entry per gift, so a friend who sent two gifts appears twice.
                if (friend != null && friend.baseFriendData != null)
                {
                    // int.Parse throws if the zid is not a decimal number within int range.
                    properties[ChipGiftConstants.DictionaryKeysChipGiftZidKey] = int.Parse(senderZid);
                    properties[ChipGiftConstants.DictionaryKeysChipGiftFirstNameKey] = friend.baseFriendData.firstName;
                    // The copy keeps pictureUrl in the FriendList entry only, out of the gift's
                    // properties.
                    Dictionary<string, object> sender = new Dictionary<string, object>(properties);
                    sender["pictureUrl"] = friend.baseFriendData.smallProfilePictureUrl;
                    this.FriendList.Add(new CheckableDictionary(sender));
                }
                Dictionary<string, object> item = new Dictionary<string, object>();
                // A missing giftId gives a null id, and missing chips give a quantity of 0.
                item["id"] = gift.GetValueOrDefault<string>("giftId");
                item["quantity"] = gift.GetValueOrDefault<long>(ChipsKey);
                item["properties"] = properties;
                this.ChipGifts.Add(new PurchaseableItem(item));
            }
        }

        /// <summary>
        /// A null list gives an empty array. Each element goes through Convert.ToString, so a null
        /// element becomes an empty string; for example [12, "34"] gives ["12", "34"].
        /// </summary>
        private static string[] ToStrings(CheckableList list)
        {
            string[] strings = new string[list == null ? 0 : list.Count];
            for (int i = 0; i < strings.Length; i++)
            {
                strings[i] = System.Convert.ToString(list[i]);
            }
            return strings;
        }

        /// <summary>
        /// Loading is the default value 0, so Status reads Loading before any answer arrives.
        /// </summary>
        public enum ChipGiftsFeatureStatus
        {
            Loading,
            Ready,
            Failed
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
