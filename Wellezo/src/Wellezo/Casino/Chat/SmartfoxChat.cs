/*
 * Chat over the Smartfox connection. After Init reads the comma-separated mute list from local
 * storage, it registers a "QuickChat" response handler on the active Smartfox session and moves
 * that handler whenever the connection manager reports a new session. Outgoing text is
 * entity-escaped by FormatMessage and sent as a SendChat packet. Incoming packets become
 * MessageReceivedEventArgs labelled moderator, private or public, and pass the mute filter before
 * subscribers hear them. Dealer text and separators skip the filter.
 */
namespace Wellezo.Casino.Chat
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Wellezo.Casino.Config;
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Platform;
    using Wellezo.Casino.Platform.SmartFox;
    using Wellezo.Casino.Session;
    using Wellezo.Casino.Smartfox;
    using Wellezo.Core.Util;

    [CasinoFeatureAttribute(SmartfoxChat.Name, 0)]
    [CasinoFeatureAttribute(SmartfoxChat.Name, 2)]
    [CasinoFeatureAttribute(SmartfoxChat.Name, 1)]
    public partial class SmartfoxChat : Chat
    {
        /// <summary>
        /// Characters that FormatMessage escapes, each paired with the entity below it: ampersand
        /// with &amp;amp;, less-than with &amp;lt;, and so on.
        /// </summary>
        private const char DisplayAmpersand = '&';
        private const char DisplayLessThan = '<';
        private const char DisplayGreaterThan = '>';
        private const char DisplayQuote = '"';
        private const char DisplayApostrophe = '\'';

        private const string SmartfoxAmpersand = "&amp;";
        private const string SmartfoxLessThan = "&lt;";
        private const string SmartfoxGreaterThan = "&gt;";
        private const string SmartfoxQuote = "&quot;";
        private const string SmartfoxApostrophe = "&apos;";

        private const char SmartfoxStartCharacter = '&';
        private const char SmartfoxEndCharacter = ';';
        private const char UnknownDisplayCharacter = '?';

        private const char ModeratorMessagePrefix = '>';

        /// <summary>
        /// IsMessageValid refuses a private message whose recipientUserId is this value, and it is
        /// also what the two-argument ChatMessage constructor leaves in recipientUserId.
        /// </summary>
        private const int InvalidPrivateMessageRecipientId = 0;
        /// <summary>
        /// SmartfoxPacketHandler labels packets from any room other than this id as moderator
        /// messages.
        /// </summary>
        private const int LobbyRoomId = 1;

        /// <summary>
        /// Local storage key under which SaveMutedUsers writes the mute list and Init reads it
        /// back.
        /// </summary>
        private const string LocalStorageMutedUsersKey = "SmartfoxChat_MutedUsers";

        private const string MacrosKey = "macros";

        /// <summary>
        /// English text and localization token for each admin notice; {0} and {1} are string.Format
        /// placeholders.
        /// </summary>
        private static readonly AdminMessage[] AdminMessages = new AdminMessage[]
        {
            new AdminMessage("You have used the maximum of 3 chat macros, Please update one to use a new Macro.", "defaultLocId_127"),
            new AdminMessage("Your chat message has been truncated due to its length of {0}", "LocId_ChatMessageHasBeenTruncated"),
            new AdminMessage("You have been muted by an admin.", "LocId_YouHaveBeenMuted"),
            new AdminMessage("{0} has been muted by an admin.", "LocId_WasMuted"),
            new AdminMessage("{0} has been muted by an admin until {1}.", "LocId_WasMutedUntilTime"),
            new AdminMessage("{0} has been un-muted by an admin.", "LocId_HasBeenUnMuted"),
            new AdminMessage("{0} is already muted.", "LocId_AlreadyMuted"),
            new AdminMessage("An admin has ended your current session.", "LocId_BootedFromCardRoom"),
            new AdminMessage("You have been banned by an admin until {0}.", "LocId_YouHaveBeenBannedByAdmin"),
            new AdminMessage("{0} has been banned by an admin until {1}.", "LocId_WasBannedByAdminUntilTime"),
            new AdminMessage("{0} has been unbanned by an admin.", "LocId_WasUnbannedByAdmin")
        };

        private struct AdminMessage
        {
            public string englishMessage;
            public string localizationToken;

            public AdminMessage(string englishMessage, string localizationToken)
            {
                this.englishMessage = englishMessage;
                this.localizationToken = localizationToken;
            }
        }

        #region Feature

        /// <summary>
        /// The three attributes above the class register it under this name as variants 0, 1 and 2,
        /// so FeatureRegistry's variant lookup yields this class whichever of them the experiments
        /// pick. GetFeatureName reads the first attribute, and all three give this name.
        /// </summary>
        public const string Name = "UnifiedChat";

        #endregion

        private const string DealerChatSeperator = " ";

        /// <summary>
        /// Maps each entity from FormatMessage's set back to its display character; it is filled in
        /// Init.
        /// </summary>
        private Dictionary<string, char> smartfoxToDisplay;

        /// <summary>
        /// Muted users, persisted in local storage.
        /// </summary>
        private HashSet<string> mutedUsers;

        /// <summary>
        /// List of macros that users can quickly call using //[number]. Limited by length and number of characters/
        /// </summary>
        public List<string> chatMacros;

        public SmartfoxChat()
        {
        }

        /// <summary>
        /// Called when the feature is initialized.
        /// </summary>
        protected override void Init()
        {
            this.smartfoxToDisplay = new Dictionary<string, char>();
            this.smartfoxToDisplay[SmartfoxAmpersand] = DisplayAmpersand;
            this.smartfoxToDisplay[SmartfoxLessThan] = DisplayLessThan;
            this.smartfoxToDisplay[SmartfoxGreaterThan] = DisplayGreaterThan;
            this.smartfoxToDisplay[SmartfoxQuote] = DisplayQuote;
            this.smartfoxToDisplay[SmartfoxApostrophe] = DisplayApostrophe;

            this.mutedUsers = new HashSet<string>();

            // An absent key yields an empty string, which splits into no entries, so the set
            // starts empty.
            string mutedUsersString = LocalStorage.instance.GetString(LocalStorageMutedUsersKey, string.Empty);
            // SaveMutedUsers writes each entry with a trailing comma; RemoveEmptyEntries drops the
            // empty piece after it, so "12,34," gives 12 and 34.
            string[] mutedUsersArray = mutedUsersString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string mutedUser in mutedUsersArray)
            {
                this.mutedUsers.Add(mutedUser);
            }

            // Chat fetches no settings over Ajax: it is ready once the mute list is read.
            this.HandleSuccess(null);
        }

        /// <summary>
        /// Chat sends no Ajax request (Init does not call the base's).
        /// </summary>
        protected override AjaxRequest GetRequest()
        {
            return null;
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return true;
        }

        /// <summary>
        /// A message needs text, and a private one a recipient.
        /// </summary>
        protected override bool IsMessageValid(ChatMessage message)
        {
            // Examples: text "   " fails after Trim; a Private message built with
            // ChatMessage(type, text) keeps recipientUserId 0 and fails; Public, Moderator, Dealer
            // and Admin messages pass with any non-blank text, whatever their recipient.
            return message != null && message.text != null && message.text.Trim().Length > 0
                && (message.type != ChatMessage.MessageType.Private || message.recipientUserId != InvalidPrivateMessageRecipientId);
        }

        /// <summary>
        /// Replaces the characters that Smartfox escapes with their Smartfox entities.
        /// </summary>
        protected override ChatMessage FormatMessage(ChatMessage message)
        {
            // The ampersand goes first, so that the entities' own ampersands stay.
            StringBuilder text = new StringBuilder(message.text);
            // Example: "a<b & c" becomes "a&lt;b &amp; c"; if the ampersand were replaced after
            // the less-than, the result would be "a&amp;lt;b &amp; c".
            text.Replace(DisplayAmpersand.ToString(), SmartfoxAmpersand);
            text.Replace(DisplayLessThan.ToString(), SmartfoxLessThan);
            text.Replace(DisplayGreaterThan.ToString(), SmartfoxGreaterThan);
            text.Replace(DisplayQuote.ToString(), SmartfoxQuote);
            text.Replace(DisplayApostrophe.ToString(), SmartfoxApostrophe);

            // A new message is returned with type and recipient copied, so the caller's message
            // keeps its unescaped text.
            return new ChatMessage(message.type, message.recipientUserId, text.ToString());
        }

        /// <summary>
        /// Perform any logout operations.
        /// </summary>
        /// <param name="isDisposing"></param>
        protected override void Dispose(bool isDisposing)
        {
            // Undoes what HandleSuccess set up: the session-change subscription and the handler on
            // the session that is active now.
            SmartfoxConnectionManager.Instance.newActiveSession -= this.NewSmartfoxSession;
            this.RemoveHandlersFromSmartfoxSession(SmartfoxConnectionManager.Instance.activeSession);
        }

        /// <summary>
        /// Do not override, use HandleRawResponse or HandleFailure.
        /// </summary>
        /// <param name="response"></param>
        protected override void HandleFailure(AjaxResponse response)
        {
            this.FinishInitialization(false);
        }

        /// <summary>
        /// Do not override, use HandleRawResponse or HandleSuccess.
        /// </summary>
        /// <param name="response"></param>
        protected override void HandleSuccess(AjaxResponse response)
        {
            // Always need to subscribe for when the smartfox session
            // is created on the fly.
            SmartfoxConnectionManager.Instance.newActiveSession += this.NewSmartfoxSession;
            // AddHandlersToSmartfoxSession skips a null active session; the subscription above
            // then attaches the handler when a session appears.
            this.AddHandlersToSmartfoxSession(SmartfoxConnectionManager.Instance.activeSession);

            // Reports success even when no session exists yet.
            this.FinishInitialization(true);
        }

        private void SaveMutedUsers()
        {
            // Writes every id followed by a comma in the set's enumeration order, so {12, 34}
            // gives "12,34," and an empty set gives an empty string.
            string combinedMutedUsers = string.Empty;

            foreach (string mutedUser in this.mutedUsers)
            {
                combinedMutedUsers += mutedUser + ",";
            }

            LocalStorage.instance.SetString(LocalStorageMutedUsersKey, combinedMutedUsers);
        }

        protected override void TransmitMessage(ChatMessage message)
        {
            // Slot 0 carries the text and slot 1 the recipient id of a private message; slot 1
            // stays null for the other types.
            string[] messageContents = new string[2];

            // Fill in information based on the type of chat.
            switch (message.type)
            {
                case ChatMessage.MessageType.Moderator:

                    // Moderator text goes out with '>' in front, so "hi" is sent as ">hi". The
                    // text is already escaped, so a '>' the user typed travels as "&gt;" and
                    // cannot be mistaken for the prefix.
                    messageContents[0] = ModeratorMessagePrefix + message.text;

                    break;

                case ChatMessage.MessageType.Public:

                    messageContents[0] = message.text;
                    break;

                case ChatMessage.MessageType.Private:

                    messageContents[0] = message.text;
                    // The recipient travels as its decimal string.
                    messageContents[1] = message.recipientUserId.ToString();
                    break;
            }

            SmartfoxConnectionManager.Instance.SendMessage(new SendChat(messageContents));
        }

        private void NewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            // Either argument may be null; both helpers skip a null session.
            this.RemoveHandlersFromSmartfoxSession(oldSession);
            this.AddHandlersToSmartfoxSession(newSession);
        }

        private void AddHandlersToSmartfoxSession(SmartfoxSession session)
        {
            if (session != null)
            {
                session.AddResponseHandler("QuickChat", this.SmartfoxPacketHandler);
            }
        }

        private void RemoveHandlersFromSmartfoxSession(SmartfoxSession session)
        {
            if (session != null)
            {
                session.RemoveResponseHandler("QuickChat", this.SmartfoxPacketHandler);
            }
        }

        private void SmartfoxPacketHandler(string commandKey, ISmartFoxPacket smartfoxPacket)
        {
            // The cast throws InvalidCastException if a "QuickChat" packet is not a
            // QuickChatMessage.
            QuickChatMessage packet = (QuickChatMessage)smartfoxPacket;
            MessageReceivedEventArgs eventArgs = new MessageReceivedEventArgs();
            eventArgs.message = (string)packet.Values[0];
            // Routing: a room other than the lobby (id 1) gives Moderator; the lobby with
            // Values[1] set gives Private, with the sender taken from Values[1]; the lobby without
            // it gives Public, with the sender from packet.SenderId and a seat looked up at the
            // table. Moderator messages keep senderId 0.
            if(LobbyRoomId != packet.RoomId)
            {
                eventArgs.messageType= ChatMessage.MessageType.Moderator;
            }    
            else
            {
                //private or from bot
                if(null != packet.Values[1])
                {
                    eventArgs.messageType = ChatMessage.MessageType.Private;
                    // Values[1] must hold a boxed int; the cast throws for any other type.
                    eventArgs.senderId = (int)packet.Values[1];
                }
                else
                {
                    //Table or bot channel
                    eventArgs.messageType = ChatMessage.MessageType.Public;
                    eventArgs.senderId = packet.SenderId;
                    // Only public messages get a seat; the others keep -1.
                    eventArgs.seat = SeatOf(packet.SenderId);
                }
            }
            // Goes through the mute filter, unlike AddDealerChatSeperator.
            this.MessageReceived(eventArgs);
        }

        /// <summary>
        /// The seat of the table's player with the chat id, counted from 1 as the table screen's seats are; -1
        /// when no table has such a player.
        /// </summary>
        private static int SeatOf(int chatId)
        {
            // A missing table feature, or one without a state machine, gives -1 rather than an
            // exception.
            Wellezo.Poker.Table.PokerTableFeature table = Service.IsSet<Wellezo.Poker.Table.PokerTableFeature>() ? Service.Get<Wellezo.Poker.Table.PokerTableFeature>() : null;
            Wellezo.Poker.Player.PlayerData sender = table != null && table.tableStateMachine != null ? table.tableStateMachine.table.GetPlayerByChatId(chatId) : null;
            // Example: seatNumber 0 is reported as seat 1.
            return sender != null ? sender.seatNumber + 1 : -1;
        }

        /// <summary>
        /// Show a message from a dealer.
        /// This message must already be localized.
        /// </summary>
        public void ShowDealerMessage(String message)
        {
            // Raises dealerMessageReceived, not messageReceived, and passes no mute filter.
            this.BroadcastDealerMessageReceived(message);
        }

        /// <summary>
        /// Add a spacer to hide the default chat message.
        /// </summary>
        public void AddDealerChatSeperator()
        {
            MessageReceivedEventArgs eventArgs = new MessageReceivedEventArgs();
            eventArgs.message = DealerChatSeperator;
            eventArgs.messageType = ChatMessage.MessageType.Dealer;

            // Broadcast directly, so the mute list never hides it.
            this.BroadcastMessageReceived(eventArgs);
        }

        public void MessageReceived(MessageReceivedEventArgs eventArgs)
        {
            // Only Public messages can be hidden: the sender's numeric id, as a decimal string, is
            // looked up in the muted set. Example: with "12" muted, public text from sender 12 is
            // dropped, while a Private or Moderator message from 12 still gets through.
            if (!this.mutedUsers.Contains(eventArgs.senderId.ToString()) || eventArgs.messageType != ChatMessage.MessageType.Public)
            {
                this.BroadcastMessageReceived(eventArgs);
            }
        }

        public void MuteUser(string obfuscatedUid)
        {
            // Adding an id already present writes nothing to storage.
            if (!this.mutedUsers.Contains(obfuscatedUid))
            {
                this.mutedUsers.Add(obfuscatedUid);
                this.SaveMutedUsers();
            }
        }

        public bool IsUserMuted(string obfuscatedUid)
        {
            return this.mutedUsers.Contains(obfuscatedUid);
        }

        public void UnmuteUser(string obfuscatedUid)
        {
            // Removing an absent id writes nothing to storage.
            if (this.mutedUsers.Contains(obfuscatedUid))
            {
                this.mutedUsers.Remove(obfuscatedUid);
                this.SaveMutedUsers();
            }
        }
    }
}
