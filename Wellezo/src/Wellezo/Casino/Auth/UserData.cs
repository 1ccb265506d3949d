/*
 * Abstract store of a player's profile: identity (snid, uid, zLiveId), names, sex, install and
 * app-user flags, and three picture values. It also offers typed lookup of other properties by
 * name. Change notice is split into eight events, one per value type (string, bool, int, uint,
 * long, ulong, float, double). Each event pairs with a protected OnPlayer...Changed method taking
 * the property name and the old and new values. Subclasses fill the data from a guest or a
 * Facebook dictionary and implement the eight typed getters.
 */
using System;
using System.Runtime.CompilerServices;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Auth
{
	public abstract class UserData : IDisposable
	{
		/// <summary>The logged-in user's data, or null.</summary>
		public static UserData current
		{
			get { return CasinoApp.Instance != null && CasinoApp.Instance.user != null ? CasinoApp.Instance.user.userData : null; }
		}

		/// <summary>
		/// Dictionary keys for the profile fields; snid, uid and the picture names reappear as
		/// properties below.
		/// </summary>
		public const string SnidKey = "snid";

		public const string UidKey = "uid";

		public const string ZidKey = "zid";

		public const string FirstNameKey = "first_name";

		public const string LastNameKey = "last_name";

		public const string NameKey = "name";

		public const string SexKey = "sex";

		public const string isAppUserKey = "is_app_user";

		public const string picSquareKey = "pic_square";

		public const string picBigKey = "pic_big";

		public const string pictureKey = "picture";

		public const string createdKey = "created";

		private string internalFirstName;

		private string internalLastName;

		private string internalSex;

		private bool internalIsInstall;

		private bool internalIsAppUser;

		private string internalPicSquare;

		private string internalPicBig;

		private string internalPicture;

		/// <summary>
		/// One private handler per value type, so subclasses cannot reach them and go through the
		/// matching protected method.
		/// </summary>
		private PlayerStringInfoChangedHandler stringInfoChangedHandler;

		private PlayerBoolInfoChangedHandler boolInfoChangedHandler;

		private PlayerIntInfoChangedHandler intInfoChangedHandler;

		private PlayerUnsignedIntInfoChangedHandler unsignedIntInfoChangedHandler;

		private PlayerLongInfoChangedHandler longInfoChangedHandler;

		private PlayerUnsignedLongInfoChangedHandler unsignedLongInfoChangedHandler;

		private PlayerFloatInfoChangedHandler floatInfoChangedHandler;

		private PlayerDoubleInfoChangedHandler doubleInfoChangedHandler;

		/// <summary>
		/// Snid, Uid and ZLiveId are held as their own types rather than plain strings or numbers.
		/// </summary>
		private Snid internalSnid;

		private Uid internalUid;

		private ZLiveId internalZLiveId;

		/// <summary>
		/// Synchronized accessors lock on this UserData instance, so all eight events run add and
		/// remove one call at a time per object.
		/// </summary>
		public event PlayerStringInfoChangedHandler StringInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.stringInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.stringInfoChangedHandler -= value;
			}
		}

		public event PlayerBoolInfoChangedHandler BoolInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.boolInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.boolInfoChangedHandler -= value;
			}
		}

		public event PlayerIntInfoChangedHandler IntInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.intInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.intInfoChangedHandler -= value;
			}
		}

		public event PlayerUnsignedIntInfoChangedHandler UnsignedIntInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.unsignedIntInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.unsignedIntInfoChangedHandler -= value;
			}
		}

		public event PlayerLongInfoChangedHandler LongInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.longInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.longInfoChangedHandler -= value;
			}
		}

		public event PlayerUnsignedLongInfoChangedHandler UnsignedLongInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.unsignedLongInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.unsignedLongInfoChangedHandler -= value;
			}
		}

		public event PlayerFloatInfoChangedHandler FloatInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.floatInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.floatInfoChangedHandler -= value;
			}
		}

		public event PlayerDoubleInfoChangedHandler DoubleInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.doubleInfoChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.doubleInfoChangedHandler -= value;
			}
		}

		public Snid snid
		{
			get
			{
				return this.internalSnid;
			}
			set
			{
				this.internalSnid = value;
			}
		}

		public Uid uid
		{
			get
			{
				return this.internalUid;
			}
			set
			{
				this.internalUid = value;
			}
		}

		/// <summary>
		/// The data of the app's current user, if one is set.
		/// </summary>
		public static UserData Instance
		{
			get
			{
				User user = CasinoApp.Instance == null ? null : CasinoApp.Instance.user;
				return user == null ? null : user.userData;
			}
		}

		/// <summary>
		/// The zLiveId as the text the servers name the user by.
		/// </summary>
		public string zid
		{
			get
			{
				return this.internalZLiveId == null ? null : this.internalZLiveId.stringValue;
			}
		}

		/// <summary>
		/// What the lobby knows of the user's place, as JSON (see Wellezo.Casino.LobbyInfo).
		/// </summary>
		public string LobbyInfo { get; set; }

		/// <summary>
		/// The user's game-server session, or null.
		/// </summary>
		public Wellezo.Casino.Smartfox.SmartfoxSession ActiveSession
		{
			get { return Wellezo.Casino.Smartfox.SmartfoxConnectionManager.Instance.activeSession; }
		}

		/// <summary>
		/// The name the user logs in under: its zid.
		/// </summary>
		public string Username
		{
			get
			{
				return this.zid;
			}
		}

		public ZLiveId zLiveId
		{
			get
			{
				return this.internalZLiveId;
			}
			set
			{
				this.internalZLiveId = value;
			}
		}

		public string firstName
		{
			get
			{
				return this.internalFirstName;
			}
			set
			{
				string oldValue = this.internalFirstName;
				this.internalFirstName = value;
				this.OnPlayerStringInfoChanged(FirstNameKey, oldValue, value);
			}
		}

		public string lastName
		{
			get
			{
				return this.internalLastName;
			}
			set
			{
				string oldValue = this.internalLastName;
				this.internalLastName = value;
				this.OnPlayerStringInfoChanged(LastNameKey, oldValue, value);
			}
		}

		public string sex
		{
			get
			{
				return this.internalSex;
			}
			set
			{
				string oldValue = this.internalSex;
				this.internalSex = value;
				this.OnPlayerStringInfoChanged(SexKey, oldValue, value);
			}
		}

		/// <summary>
		/// isInstall has no key constant above, unlike isAppUser.
		/// </summary>
		public bool isInstall
		{
			get
			{
				return this.internalIsInstall;
			}
			set
			{
				this.internalIsInstall = value;
			}
		}

		public bool isAppUser
		{
			get
			{
				return this.internalIsAppUser;
			}
			set
			{
				bool oldValue = this.internalIsAppUser;
				this.internalIsAppUser = value;
				this.OnPlayerBoolInfoChanged(isAppUserKey, oldValue, value);
			}
		}

		public string picSquare
		{
			get
			{
				return this.internalPicSquare;
			}
			set
			{
				string oldValue = this.internalPicSquare;
				this.internalPicSquare = value;
				this.OnPlayerStringInfoChanged(picSquareKey, oldValue, value);
			}
		}

		public string picBig
		{
			get
			{
				return this.internalPicBig;
			}
			set
			{
				string oldValue = this.internalPicBig;
				this.internalPicBig = value;
				this.OnPlayerStringInfoChanged(picBigKey, oldValue, value);
			}
		}

		public string picture
		{
			get
			{
				return this.internalPicture;
			}
			set
			{
				string oldValue = this.internalPicture;
				this.internalPicture = value;
				this.OnPlayerStringInfoChanged(pictureKey, oldValue, value);
			}
		}

		/// <summary>
		/// Both take a CheckableDictionary, so each subclass decides which keys it reads for each
		/// source.
		/// </summary>
		public abstract void InitFromGuestDictionary(CheckableDictionary dataSet);

		public abstract void InitFBUserFromDictionary(CheckableDictionary dataSet);

		/// <summary>
		/// Eight typed getters keyed by property name. The return types differ, so a caller must
		/// pick the getter that matches the stored value's type.
		/// </summary>
		public abstract int GetIntProperty(string propertyName);

		public abstract uint GetUnsignedIntProperty(string propertyName);

		public abstract long GetLongProperty(string propertyName);

		public abstract ulong GetUnsignedLongProperty(string propertyName);

		public abstract bool GetBoolProperty(string propertyName);

		public abstract string GetStringProperty(string propertyName);

		public abstract float GetFloatProperty(string propertyName);

		public abstract double GetDoubleProperty(string propertyName);

		protected UserData()
		{
		}

		/// <summary>
		/// Each helper carries the old value beside the new one, so a listener can compare them,
		/// for example old 100 and new 250 for an int property.
		/// </summary>
		protected void OnPlayerStringInfoChanged(string propertyName, string oldValue, string newValue)
		{
			if (this.stringInfoChangedHandler != null)
			{
				this.stringInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		protected void OnPlayerBoolInfoChanged(string propertyName, bool oldValue, bool newValue)
		{
			if (this.boolInfoChangedHandler != null)
			{
				this.boolInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		protected void OnPlayerIntInfoChanged(string propertyName, int oldValue, int newValue)
		{
			if (this.intInfoChangedHandler != null)
			{
				this.intInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		protected void OnPlayerUnsignedIntInfoChanged(string propertyName, uint oldValue, uint newValue)
		{
			if (this.unsignedIntInfoChangedHandler != null)
			{
				this.unsignedIntInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		/// <summary>
		/// The long and ulong helpers are separate, so a value above long.MaxValue
		/// (9223372036854775807) can only be reported through the unsigned one.
		/// </summary>
		protected void OnPlayerLongInfoChanged(string propertyName, long oldValue, long newValue)
		{
			if (this.longInfoChangedHandler != null)
			{
				this.longInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		protected void OnPlayerUnsignedLongInfoChanged(string propertyName, ulong oldValue, ulong newValue)
		{
			if (this.unsignedLongInfoChangedHandler != null)
			{
				this.unsignedLongInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		protected void OnPlayerFloatInfoChanged(string propertyName, float oldValue, float newValue)
		{
			if (this.floatInfoChangedHandler != null)
			{
				this.floatInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		protected void OnPlayerDoubleInfoChanged(string propertyName, double oldValue, double newValue)
		{
			if (this.doubleInfoChangedHandler != null)
			{
				this.doubleInfoChangedHandler(this, propertyName, oldValue, newValue);
			}
		}

		public void Dispose()
		{
			this.DoDispose(true);
		}

		/// <summary>
		/// Drops every listener, so a disposed user's data tells no one of changes.
		/// </summary>
		protected virtual void DoDispose(bool isDiposing)
		{
			if (isDiposing)
			{
				this.stringInfoChangedHandler = null;
				this.boolInfoChangedHandler = null;
				this.intInfoChangedHandler = null;
				this.unsignedIntInfoChangedHandler = null;
				this.longInfoChangedHandler = null;
				this.unsignedLongInfoChangedHandler = null;
				this.floatInfoChangedHandler = null;
				this.doubleInfoChangedHandler = null;
			}
		}
	}
}
