/*
 * Parses one friend's entry from the friend-list reply, whose fields use one-letter keys, into
 * read-only name, gender, network ids and flags. Picture URLs are read only when the mobile-user
 * key "j" is present; otherwise all five are empty strings. FriendListFeature builds one of these
 * per friend.
 */
namespace Wellezo.Casino.FriendManagement
{
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    public class BaseFriendListData
    {
        public const string InternalId = "BaseFriendData";
        private const string FirstNameKey = "1";
        private const string LastNameKey = "2";
        private const string IsAppUserKey = "3";
        private const string SexKey = "4";
        private const string UidNumberKey = "5";
        private const string IsWellezoInstalledKey = "f";
        private const string LastWellezoLoginKey = "g";
        private const string SnidKey = "i";
        private const string IsMobileUserKey = "j";
        private const string FemaleSexKey = "F";
        //Profile pic URLs
        private const string SmallProfilePictureUrlKey = "pic_small";
        private const string ProfilePictureUrlKey = "pic";
        private const string SquareProfilePictureUrlKey = "pic_square";
        private const string LargeProfilePictureUrlKey = "pic_large";
        private const string NormalProfilePictureUrlKey = "pic_normal";
        //Fields
        public readonly string firstName;
        public readonly string lastName;
        public readonly Snid Snid;
        public readonly Uid Uid;
        public readonly bool IsFemale;

        public readonly bool IsWellezoInstalled;

        public readonly bool IsMobileUser;

        //Profile Picture URLS
        public string smallProfilePictureUrl;
        /// <summary>
        /// Unlike the readonly fields above, the URLs are plain fields that can be changed after
        /// construction.
        /// </summary>
        public string largeProfilePictureUrl;
        public string squareProfilePictureUrl;
        public string normalProfilePictureUrl;
        public string profilePictureUrl;

        public BaseFriendListData(CheckableDictionary dict)
        {
            // Missing names become empty strings, which FriendContainer.fullName trims away.
            firstName = dict.GetChecked<string>(FirstNameKey, string.Empty);
            lastName = dict.GetChecked<string>(LastNameKey, string.Empty);

            // Female only for exactly "F"; "f", "M" or a missing value all give false.
            IsFemale = dict.GetChecked<string>(SexKey, string.Empty) == FemaleSexKey;


            string snidValue = dict.GetChecked<string>(SnidKey, string.Empty);

            // An empty or missing snid leaves Snid unassigned.
            if (!string.IsNullOrEmpty(snidValue))
            {
                Snid = new Snid(snidValue);
            }

            // A missing uid gives a Uid built from 0.
            Uid = new Uid(dict.GetChecked<uint>(UidNumberKey, 0));

            // Any nonzero number counts as installed.
            IsWellezoInstalled = dict.GetChecked<uint>(IsWellezoInstalledKey, 0) != 0;

            // The "j" key gates the whole picture block: without it, IsMobileUser stays false and
            // every URL is empty. Example: {"j": 0, "pic": "x"} gives IsMobileUser false yet
            // profilePictureUrl "x".
            if (dict.ContainsKey(IsMobileUserKey))
            {
                IsMobileUser = dict.GetChecked<uint>(IsMobileUserKey, 0) != 0;

                smallProfilePictureUrl = dict.GetChecked<string>(SmallProfilePictureUrlKey, string.Empty);
                largeProfilePictureUrl = dict.GetChecked<string>(LargeProfilePictureUrlKey, string.Empty);
                squareProfilePictureUrl = dict.GetChecked<string>(SquareProfilePictureUrlKey, string.Empty);
                normalProfilePictureUrl = dict.GetChecked<string>(NormalProfilePictureUrlKey, string.Empty);
                profilePictureUrl = dict.GetChecked<string>(ProfilePictureUrlKey, string.Empty);
            }
            else
            {
                smallProfilePictureUrl = string.Empty;
                largeProfilePictureUrl = string.Empty;
                squareProfilePictureUrl = string.Empty;
                normalProfilePictureUrl = string.Empty;
                profilePictureUrl = string.Empty;
            }
        }
    }
}
