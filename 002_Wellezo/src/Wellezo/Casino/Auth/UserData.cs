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
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerBoolInfoChangedHandler BoolInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerIntInfoChangedHandler IntInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerUnsignedIntInfoChangedHandler UnsignedIntInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerLongInfoChangedHandler LongInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerUnsignedLongInfoChangedHandler UnsignedLongInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerFloatInfoChangedHandler FloatInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event PlayerDoubleInfoChangedHandler DoubleInfoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public Snid snid
		{
			set
			{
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

		public ZLiveId zLiveId
		{
			set
			{
			}
		}

		public string firstName
		{
			set
			{
			}
		}

		public string lastName
		{
			set
			{
			}
		}

		public string sex
		{
			set
			{
			}
		}

		/// <summary>
		/// isInstall has no key constant above, unlike isAppUser.
		/// </summary>
		public bool isInstall
		{
			set
			{
			}
		}

		public bool isAppUser
		{
			set
			{
			}
		}

		public string picSquare
		{
			set
			{
			}
		}

		public string picBig
		{
			set
			{
			}
		}

		public string picture
		{
			set
			{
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
		}

		protected void OnPlayerBoolInfoChanged(string propertyName, bool oldValue, bool newValue)
		{
		}

		protected void OnPlayerIntInfoChanged(string propertyName, int oldValue, int newValue)
		{
		}

		protected void OnPlayerUnsignedIntInfoChanged(string propertyName, uint oldValue, uint newValue)
		{
		}

		/// <summary>
		/// The long and ulong helpers are separate, so a value above long.MaxValue
		/// (9223372036854775807) can only be reported through the unsigned one.
		/// </summary>
		protected void OnPlayerLongInfoChanged(string propertyName, long oldValue, long newValue)
		{
		}

		protected void OnPlayerUnsignedLongInfoChanged(string propertyName, ulong oldValue, ulong newValue)
		{
		}

		protected void OnPlayerFloatInfoChanged(string propertyName, float oldValue, float newValue)
		{
		}

		protected void OnPlayerDoubleInfoChanged(string propertyName, double oldValue, double newValue)
		{
		}

		public void Dispose()
		{
		}

		protected virtual void DoDispose(bool isDiposing)
		{
		}
	}
}
