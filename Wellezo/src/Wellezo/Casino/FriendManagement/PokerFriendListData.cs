/*
 * Reads a friend's poker stats from the same one-letter-key dictionary as BaseFriendListData;
 * FriendListFeature builds one only when key "6" is nonzero.
 */
namespace Wellezo.Casino.FriendManagement
{
    using System;
    using Wellezo.Casino.Utility;

    public class PokerFriendListData
    {
        public readonly UInt64 xp          = 0;
        public readonly UInt32 level       = 0;
        public readonly UInt64 chips       = 0;
        public readonly UInt64 gold        = 0;
        public readonly bool isBuddy    = false; 
        public readonly bool canPrivateChat = false;
        private const string InternalId = "PokerFriendData"; 

        private const string LastPokerLoginKey = "7";
        private const string PokerChipsKey = "8";
        private const string PokerGoldKey = "9";
        private const string PokerLevelKey = "a";
        private const string PokerXpKey = "b";
        private const string IsPokerBuddyKey = "e";
        private const string CanPrivateChatKey = "k";

        public PokerFriendListData( CheckableDictionary dict )
        {
            // The numbers arrive as strings. TryParse leaves 0 for text it cannot read, so "abc"
            // or "-5" give 0 in these unsigned fields.
            UInt64.TryParse(dict.GetChecked<string>(PokerChipsKey, "0"), out chips);
            UInt64.TryParse(dict.GetChecked<string>(PokerGoldKey, "0"), out gold);
            UInt32.TryParse(dict.GetChecked<string>(PokerLevelKey, "0"), out level);
            UInt64.TryParse(dict.GetChecked<string>(PokerXpKey, "0"), out xp);

            // A buddy only for the exact string "1"; private chat for any nonzero number.
            isBuddy = dict.GetChecked<string>(IsPokerBuddyKey, string.Empty) == "1";
            canPrivateChat = dict.GetChecked<uint>(CanPrivateChatKey, 0) != 0;
        }
    }
}
