using System.Collections.Generic;
using Wellezo.Casino.Auth;

namespace Wellezo.Poker
{
    /// <summary>
    /// The user's own player on this device: the chat lines shown to it and its chat macro state.
    /// </summary>
    public static class MyPlayer
    {
        /// <summary>
        /// The chat lines shown, oldest first, as name and message (an empty name for a dealer line).
        /// </summary>
        public static readonly List<KeyValuePair<string, string>> ChatMessages = new List<KeyValuePair<string, string>>();

        public static bool UsingMacros { get; set; }

        /// <summary>
        /// The synchronized time (TimerCore) of the last chat line allowed out while using macros.
        /// </summary>
        public static long LastMacroTime { get; set; }

        public static string CachedAvatarID { get; set; }

        /// <summary>
        /// The user logged in; null before a login.
        /// </summary>
        public static UserData LoginUser
        {
            get { return UserData.current; }
        }

        /// <summary>
        /// The avatar the user chose; the chat reads it as the cached avatar id.
        /// </summary>
        public static int AvatarID
        {
            get
            {
                int avatarId;
                return int.TryParse(CachedAvatarID, out avatarId) ? avatarId : 0;
            }
            set { CachedAvatarID = value.ToString(); }
        }

        public static int CustomAvatarID { get; set; }

        public static void AddChatMessage(string name, string message)
        {
            ChatMessages.Add(new KeyValuePair<string, string>(name, message));
        }
    }
}
