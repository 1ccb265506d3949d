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
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;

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

		public bool areCachedCredentialsValid
		{
			set
			{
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
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		public event EndpointCallStarted endPointCallStarted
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

		public event LoginCompletedHandler loginCompleted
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

		public event LoginFailedHandler loginFailed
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

		public event LogoutHandler logout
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

		public event LoginCancelledHandler loginCancelled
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

		public abstract void LogIn();

		public abstract string GetUserTypeForZTrack();

		/// <summary>
		/// Reports its outcome to the caller as a bool.
		/// </summary>
		public abstract bool Restore();

		public User()
		{
		}

		public void Dispose()
		{
		}

		protected virtual void DoDispose(bool isDisposing)
		{
		}

		protected virtual void LogOutSocialNetwork()
		{
		}

		public virtual void LogOut(User.LogoutReason reason)
		{
		}

		protected virtual void ClearSavedCredentials()
		{
		}

		protected void NotifyLoginStarted()
		{
		}

		protected void NotifyEndpointCallStarted()
		{
		}

		protected void NotifyLoginCompleted()
		{
		}

		/// <summary>
		/// Takes the error code and result dictionary, the same values
		/// FacebookUser.HandleUserLoginFailed receives along with the user.
		/// </summary>
		protected void NotifyLoginFailed(int errorCode, CheckableDictionary result)
		{
		}

		protected void NotifyLogout(User.LogoutReason reason)
		{
		}

		protected void NotifyLoginCancelled()
		{
		}

		protected void InstantiateUserData()
		{
		}

		protected void StartPerfTimer(string markerName)
		{
		}

		protected void EndPerfTimer(string markerName)
		{
		}

		/// <summary>
		/// Private; takes the marker name together with its ManualMarker.
		/// </summary>
		private void LogScreenLoad(string markerName, ManualMarker manualMarker)
		{
		}
	}
}
