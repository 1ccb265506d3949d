/*
 * Abstract base for every login type. It holds user data, four AuthCredential slots, an in-flight
 * auth request and per-name performance markers, and it exposes login, logout and endpoint events.
 * Subclasses implement LogIn, Restore and GetUserTypeForZTrack, and they may override logout,
 * social-network logout, saved-credential clearing and DoDispose. The handler fields are private,
 * so subclasses report progress through the protected Notify methods, one per event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Wellezo.Casino.Config;
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Auth
{
	public abstract class User : IDisposable
	{
		public enum LogoutReason
		{
			Error,
			UserRequested,
			Upgrade,
			PermissionRefreshFlow
		}

		/// <summary>
		/// The kind of login a user is, as the router tells its login failures apart.
		/// </summary>
		public enum UserType
		{
			Unknown,
			Guest,
			SecureGuest,
			Fb
		}

		private const string ValidStoredCredentialsKey = "areStoredCredentialsValid";

		/// <summary>
		/// A plain object field for locking, protected so subclasses share the same one.
		/// </summary>
		protected object AuthLock;

		public UserData userData;

		public AuthCredential signedRequest;

		public AuthCredential accessToken;

		public AuthCredential dapiExpiry;

		public AuthCredential dapiSession;

		protected bool internalIsLoggedIn;

		public bool isLoggedIn
		{
			get { return this.internalIsLoggedIn; }
		}

		/// <summary>
		/// Protected so each subclass can hold its current auth request here.
		/// </summary>
		protected EPRequest inFlightAuthRequest;

		/// <summary>
		/// Readonly, so it can be assigned only in a field initializer or a constructor.
		/// </summary>
		private readonly string NotifyLoginCompletedKey;

		/// <summary>
		/// Keyed by marker name; StartPerfTimer and EndPerfTimer take that same string.
		/// </summary>
		private Dictionary<string, ManualMarker> perfMarkers;

		private LoginStartedHandler loginStartedHandler;

		private EndpointCallStarted endPointCallStartedHandler;

		private LoginCompletedHandler loginCompletedHandler;

		private LoginFailedHandler loginFailedHandler;

		private LogoutHandler logoutHandler;

		private LoginCancelledHandler loginCancelledHandler;

		private bool internalUsingStoredCredentials;

		private long internalSessionCount;

		private bool internalIsDisposed;

		/// <summary>
		/// Kept in local storage, so that the next start knows whether the stored credentials may log in.
		/// </summary>
		public bool areCachedCredentialsValid
		{
			get
			{
				return LocalStorage.instance.GetBool(ValidStoredCredentialsKey, false);
			}
			set
			{
				LocalStorage.instance.SetBool(ValidStoredCredentialsKey, value);
			}
		}

		/// <summary>
		/// Each login type names its own kind.
		/// </summary>
		public virtual User.UserType type
		{
			get
			{
				return User.UserType.Unknown;
			}
		}

		public bool usingStoredCredentials
		{
			get
			{
				return this.internalUsingStoredCredentials;
			}
			protected set
			{
				this.internalUsingStoredCredentials = value;
			}
		}

		public long sessionCount
		{
			get
			{
				return this.internalSessionCount;
			}
			private set
			{
				this.internalSessionCount = value;
			}
		}

		protected bool isDisposed
		{
			get
			{
				return this.internalIsDisposed;
			}
			private set
			{
				this.internalIsDisposed = value;
			}
		}

		/// <summary>
		/// Synchronized accessors lock on this user, so adding and removing handlers on the same
		/// user from several threads runs one call at a time, for all six events.
		/// </summary>
		public event LoginStartedHandler loginStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.loginStartedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.loginStartedHandler -= value;
			}
		}

		public event EndpointCallStarted endPointCallStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.endPointCallStartedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.endPointCallStartedHandler -= value;
			}
		}

		public event LoginCompletedHandler loginCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.loginCompletedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.loginCompletedHandler -= value;
			}
		}

		public event LoginFailedHandler loginFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.loginFailedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.loginFailedHandler -= value;
			}
		}

		public event LogoutHandler logout
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.logoutHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.logoutHandler -= value;
			}
		}

		public event LoginCancelledHandler loginCancelled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.loginCancelledHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.loginCancelledHandler -= value;
			}
		}

		/// <summary>
		/// Raised for every user that logs out, for listeners that hold no user.
		/// </summary>
		public static event LogoutHandler LoggedOut;

		public abstract void LogIn();

		public abstract string GetUserTypeForZTrack();

		/// <summary>
		/// Reports its outcome to the caller as a bool.
		/// </summary>
		public abstract bool Restore();

		public User()
		{
			this.AuthLock = new object();
			this.perfMarkers = new Dictionary<string, ManualMarker>();
			this.NotifyLoginCompletedKey = this.GetType().Name + ".NotifyLoginCompleted";
		}

		public void Dispose()
		{
			if (!this.isDisposed)
			{
				this.DoDispose(true);
				this.isDisposed = true;
			}
		}

		protected virtual void DoDispose(bool isDisposing)
		{
			if (isDisposing && this.userData != null)
			{
				this.userData.Dispose();
				this.userData = null;
			}
		}

		protected virtual void LogOutSocialNetwork()
		{
		}

		/// <summary>
		/// Forgets the saved and the held credentials, tells the listeners, then drops the user data.
		/// </summary>
		public virtual void LogOut(User.LogoutReason reason)
		{
			this.LogOutSocialNetwork();
			this.ClearSavedCredentials();
			this.internalIsLoggedIn = false;
			this.usingStoredCredentials = false;
			this.signedRequest = null;
			this.accessToken = null;
			this.dapiExpiry = null;
			this.dapiSession = null;
			this.NotifyLogout(reason);
			if (this.userData != null)
			{
				this.userData.Dispose();
				this.userData = null;
			}
		}

		protected virtual void ClearSavedCredentials()
		{
			this.areCachedCredentialsValid = false;
		}

		protected void NotifyLoginStarted()
		{
			if (this.loginStartedHandler != null)
			{
				this.loginStartedHandler(this);
			}
		}

		protected void NotifyEndpointCallStarted()
		{
			if (this.endPointCallStartedHandler != null)
			{
				this.endPointCallStartedHandler(this);
			}
		}

		/// <summary>
		/// A completed login counts a session and marks the stored credentials as good for the next start.
		/// </summary>
		protected void NotifyLoginCompleted()
		{
			this.internalIsLoggedIn = true;
			this.sessionCount++;
			this.areCachedCredentialsValid = true;
			this.StartPerfTimer(this.NotifyLoginCompletedKey);
			if (this.loginCompletedHandler != null)
			{
				this.loginCompletedHandler(this);
			}
			this.EndPerfTimer(this.NotifyLoginCompletedKey);
		}

		/// <summary>
		/// Takes the error code and result dictionary, the same values
		/// FacebookUser.HandleUserLoginFailed receives along with the user.
		/// </summary>
		protected void NotifyLoginFailed(int errorCode, CheckableDictionary result)
		{
			this.internalIsLoggedIn = false;
			if (this.loginFailedHandler != null)
			{
				this.loginFailedHandler(this, errorCode, result);
			}
		}

		protected void NotifyLogout(User.LogoutReason reason)
		{
			if (this.logoutHandler != null)
			{
				this.logoutHandler(this, reason);
			}
			if (User.LoggedOut != null)
			{
				User.LoggedOut(this, reason);
			}
		}

		protected void NotifyLoginCancelled()
		{
			if (this.loginCancelledHandler != null)
			{
				this.loginCancelledHandler(this);
			}
		}

		/// <summary>
		/// Makes the user data of the class tagged with UserDataAttribute for this app (any tagged
		/// class when the app has no name).
		/// </summary>
		protected void InstantiateUserData()
		{
			string appName = CasinoApp.Instance == null ? null : CasinoApp.Instance.name;
			foreach (Type type in typeof(UserData).Assembly.GetTypes())
			{
				if (type.IsAbstract || !typeof(UserData).IsAssignableFrom(type))
				{
					continue;
				}
				foreach (UserDataAttribute attribute in type.GetCustomAttributes(typeof(UserDataAttribute), false))
				{
					if (appName == null || attribute.appName == appName)
					{
						this.userData = (UserData)Activator.CreateInstance(type, true);
						return;
					}
				}
			}
		}

		protected void StartPerfTimer(string markerName)
		{
			this.perfMarkers[markerName] = ManualMarker.Create(markerName);
		}

		protected void EndPerfTimer(string markerName)
		{
			ManualMarker manualMarker;
			if (this.perfMarkers.TryGetValue(markerName, out manualMarker))
			{
				this.perfMarkers.Remove(markerName);
				manualMarker.End(markerName);
				this.LogScreenLoad(markerName, manualMarker);
			}
		}

		/// <summary>
		/// Private; takes the marker name together with its ManualMarker.
		/// </summary>
		private void LogScreenLoad(string markerName, ManualMarker manualMarker)
		{
			Log.Verbose(LogUtil.ChannelMessage(markerName, "{0} ms", manualMarker.MarkerData.ellapsedMilliseconds));
		}
	}

	public static class UserTypeExtensions
	{
		public static bool IsSecureGuestUser(this User.UserType type)
		{
			return type == User.UserType.SecureGuest;
		}
	}
}
