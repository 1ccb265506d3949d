/*
 * The poker app's user data: the profile fields read from the login answer, and every other
 * field of that answer looked up by name through the typed getters.
 */
using Wellezo.Casino.Auth;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Auth
{
    [UserData(AppName)]
    public class PokerUserData : UserData
    {
        public const string AppName = "Poker";
        public const string LevelKey = "level";

        private CheckableDictionary properties = new CheckableDictionary();

        public override void InitFromGuestDictionary(CheckableDictionary dataSet)
        {
            this.properties = dataSet;
            this.snid = new Snid(dataSet.GetValueOrDefault<string>(SnidKey, null));
            this.uid = new Uid(dataSet.GetValueOrDefault<uint>(UidKey, 0));
            this.zLiveId = new ZLiveId(dataSet.GetValueOrDefault<string>(ZidKey, null));
            this.firstName = dataSet.GetValueOrDefault<string>(FirstNameKey, null);
            this.lastName = dataSet.GetValueOrDefault<string>(LastNameKey, null);
            this.sex = dataSet.GetValueOrDefault<string>(SexKey, null);
            this.isAppUser = dataSet.GetValueOrDefault<bool>(isAppUserKey, false);
            this.picSquare = dataSet.GetValueOrDefault<string>(picSquareKey, null);
            this.picBig = dataSet.GetValueOrDefault<string>(picBigKey, null);
            this.picture = dataSet.GetValueOrDefault<string>(pictureKey, null);
        }

        /// <summary>
        /// The profile keys are the same for both sources.
        /// </summary>
        public override void InitFBUserFromDictionary(CheckableDictionary dataSet)
        {
            this.InitFromGuestDictionary(dataSet);
        }

        /// <summary>
        /// A field of the login answer that holds a dictionary (a feature's state); null when there is none.
        /// </summary>
        public CheckableDictionary GetDictionaryProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<CheckableDictionary>(propertyName, null);
        }

        public override int GetIntProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<int>(propertyName, 0);
        }

        public override uint GetUnsignedIntProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<uint>(propertyName, 0);
        }

        /// <summary>A new value from the server (the level after a level-up), told to the uint change listeners.</summary>
        public void SetUnsignedIntProperty(string propertyName, uint value)
        {
            uint old = this.GetUnsignedIntProperty(propertyName);
            this.properties[propertyName] = value;
            this.OnPlayerUnsignedIntInfoChanged(propertyName, old, value);
        }

        public override long GetLongProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<long>(propertyName, 0);
        }

        public override ulong GetUnsignedLongProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<ulong>(propertyName, 0);
        }

        public override bool GetBoolProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<bool>(propertyName, false);
        }

        public override string GetStringProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<string>(propertyName, null);
        }

        public override float GetFloatProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<float>(propertyName, 0);
        }

        public override double GetDoubleProperty(string propertyName)
        {
            return this.properties.GetValueOrDefault<double>(propertyName, 0);
        }
    }
}
