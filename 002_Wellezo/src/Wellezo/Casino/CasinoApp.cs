/*
 * Application root holding the current User, the app name, levers, experiments, the feature
 * registry and the crash reporter factory, with a static instance field and a static Release.
 * userChanged passes both the old and the new user, so a listener can detach from one and attach
 * to the other. Init and SetupDefaultLevers are virtual, so a subclass app can extend setup.
 */
using System.Runtime.CompilerServices;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino
{
	public class CasinoApp
	{
		public delegate void UserChangedHandler(User oldUser, User newUser);

		public delegate void UserInstanceEvent(User user);

		private const string EstablishedUserTypeKey = "lastLoggedInAs";

		/// <summary>
		/// Lever key for prefabs, under the same feature.UnifiedClient prefix as FacebookUser's
		/// permissions lever.
		/// </summary>
		private const string ScreenIndependentPrefabsKey = "feature.UnifiedClient.PrefabsToLoad";

		public const string FallbackAppsKey = "client.fallbackApps";

		public const string UserCreatedBreadCrumb = "User Set";

		/// <summary>
		/// Static, so one instance is shared across the process, and the static Release can reach
		/// it.
		/// </summary>
		private static CasinoApp internalInstance;

		private User internalUser;

		private UserChangedHandler userChangedHandler;

		private string internalName;

		private Configuration internalLevers;

		private Experiments internalExperiments;

		private FeatureRegistry internalFeatures;

		private CrashReporterFactory internalCrashReporters;

		public event UserChangedHandler userChanged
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

		public static void Release()
		{
		}

		public string name
		{
			private set
			{
			}
		}

		public Configuration levers
		{
			private set
			{
			}
		}

		public Experiments experiments
		{
			private set
			{
			}
		}

		public FeatureRegistry features
		{
			private set
			{
			}
		}

		public CrashReporterFactory crashReporters
		{
			private set
			{
			}
		}

		public User user
		{
			private set
			{
			}
		}

		public CasinoApp()
		{
		}

		public CasinoApp(string name)
		{
		}

		/// <summary>
		/// T must be User or derive from it; with no new() constraint, the type argument may also
		/// be abstract.
		/// </summary>
		public void SetupUserInstance<T>() where T : User
		{
		}

		public void UnsetEstablishedUserType()
		{
		}

		protected virtual void Init()
		{
		}

		public virtual void SetupDefaultLevers()
		{
		}
	}
}
