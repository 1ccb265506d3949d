/*
 * Application root holding the current User, the app name, levers, experiments, the feature
 * registry, the crash reporter factory and an alert, with a static instance field and a static Release.
 * userChanged passes both the old and the new user, so a listener can detach from one and attach
 * to the other. Init and SetupDefaultLevers are virtual, so a subclass app can extend setup.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Config;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino
{
	public partial class CasinoApp
	{
		public delegate void UserChangedHandler(User oldUser, User newUser);

		public delegate void UserInstanceEvent(User user);

		private const string EstablishedUserTypeKey = "lastLoggedInAs";

		/// <summary>
		/// Lever key for prefabs, under the same feature.UnifiedClient prefix as FacebookUser's
		/// permissions lever.
		/// </summary>
		public const string ScreenIndependentPrefabsKey = "feature.UnifiedClient.PrefabsToLoad";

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

		private readonly EventManager internalEventManager = new EventManager();

		private CrashReporterFactory internalCrashReporters;

		private readonly Alert internalAlert = new Alert();

		public event UserChangedHandler userChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.userChangedHandler = (UserChangedHandler)Delegate.Combine(this.userChangedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.userChangedHandler = (UserChangedHandler)Delegate.Remove(this.userChangedHandler, value);
			}
		}

		public static CasinoApp Instance
		{
			get
			{
				return internalInstance;
			}
		}

		/// <summary>
		/// Drops the shared instance and destroys the object that holds its registries.
		/// </summary>
		public static void Release()
		{
			if (internalInstance != null)
			{
				if (internalInstance.internalFeatures != null)
				{
					UnityEngine.Object.Destroy(internalInstance.internalFeatures.gameObject);
				}
				internalInstance = null;
			}
		}

		public string name
		{
			get
			{
				return this.internalName;
			}
			private set
			{
				this.internalName = value;
			}
		}

		public Alert alert
		{
			get
			{
				return this.internalAlert;
			}
		}

		public Configuration levers
		{
			get
			{
				return this.internalLevers;
			}
			private set
			{
				this.internalLevers = value;
			}
		}

		public Experiments experiments
		{
			get
			{
				return this.internalExperiments;
			}
			private set
			{
				this.internalExperiments = value;
			}
		}

		public EventManager EventManager
		{
			get
			{
				return this.internalEventManager;
			}
		}

		public FeatureRegistry features
		{
			get
			{
				return this.internalFeatures;
			}
			private set
			{
				this.internalFeatures = value;
			}
		}

		public CrashReporterFactory crashReporters
		{
			get
			{
				return this.internalCrashReporters;
			}
			private set
			{
				this.internalCrashReporters = value;
			}
		}

		/// <summary>
		/// Setting a new user raises userChanged with the old and the new one.
		/// </summary>
		public User user
		{
			get
			{
				return this.internalUser;
			}
			private set
			{
				User oldUser = this.internalUser;
				this.internalUser = value;
				if (this.userChangedHandler != null)
				{
					this.userChangedHandler(oldUser, value);
				}
			}
		}

		public CasinoApp() : this(null)
		{
		}

		public CasinoApp(string name)
		{
			internalInstance = this;
			this.name = name;
			this.Init();
		}

		/// <summary>
		/// T must be User or derive from it; with no new() constraint, the type argument may also
		/// be abstract: then only a user of the type established by an earlier start is made.
		/// </summary>
		public void SetupUserInstance<T>() where T : User
		{
			Type userType = Type.GetType(LocalStorage.instance.GetString(EstablishedUserTypeKey, string.Empty));
			if (userType == null || !typeof(T).IsAssignableFrom(userType))
			{
				userType = typeof(T);
			}
			if (userType.IsAbstract)
			{
				return;
			}
			this.user = (User)Activator.CreateInstance(userType);
			LocalStorage.instance.SetString(EstablishedUserTypeKey, userType.FullName);
		}

		public void UnsetEstablishedUserType()
		{
			LocalStorage.instance.DeleteKey(EstablishedUserTypeKey);
		}

		/// <summary>
		/// Makes the levers, the experiments and the two registries, with the dispatcher that runs the
		/// main thread's scheduled work (on one object that outlives scene loads), then sets the default levers.
		/// </summary>
		protected virtual void Init()
		{
			this.levers = new Configuration();
			this.experiments = new Experiments();
			GameObject registries = new GameObject("CasinoApp");
			UnityEngine.Object.DontDestroyOnLoad(registries);
			this.features = registries.AddComponent<FeatureRegistry>();
			this.crashReporters = registries.AddComponent<CrashReporterFactory>();
			registries.AddComponent<Wellezo.Casino.Unity.Dispatcher.DispatcherBehavior>();
			Service.Set<CasinoApp>(this);
			Service.Set(new Wellezo.Casino.Unity.EventDispatcher());
			Service.Set(new Wellezo.Casino.Unity.UnityPrefabLoader());
			Service.Set<Wellezo.Casino.Unity.ILockManager>(new Wellezo.Casino.Unity.LockManager());
			Service.Set<Wellezo.Poker.Social.ISocialEnvironmentProduct>(new Wellezo.Poker.Social.SocialEnvironmentProduct());
			Service.Set(new Wellezo.Casino.Analytics.ZTrackTracker());
			Service.Set(new Wellezo.Casino.Unity.BuildIdentifier());
			Service.Set(new Wellezo.Casino.Platform.FacebookManager());
			Service.Set(new Wellezo.Casino.Platform.ExternalLinking());
			Service.Set(new Wellezo.Casino.Platform.SocialServiceInterface());
			Service.Set(new Wellezo.Casino.Platform.NewXPManager());
			this.SetupDefaultLevers();
		}

		/// <summary>
		/// Declares the app's levers with no value until the server sends them.
		/// </summary>
		public virtual void SetupDefaultLevers()
		{
			this.levers.Set(FallbackAppsKey);
			this.levers.Set(ScreenIndependentPrefabsKey);
		}
	}
}
