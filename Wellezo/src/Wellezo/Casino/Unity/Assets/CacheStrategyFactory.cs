using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Cache strategy factory. Class responsible for creating cacheStrategies used by the DiskCache to delete existing cachedFiles.
	/// A couple default cache strategies are provided and the manager will look at the list of registered strategies to find what cached
	/// files to remove while applying that strategy.
	///
	/// @see DiskCache
	/// @see DefaultCacheStrategy
	/// @see ExpiringCacheStrategy
	/// </summary>
	public class CacheStrategyFactory : ClassRegistry<ICacheStrategy, CacheStrategyAttribute>
	{
		// cached types
		private readonly Dictionary<string, Type> cacheStrategyTypes = new Dictionary<string, Type>();

		/// <summary>
		/// Initializes a new instance of the <see cref="CacheStrategyFactory"/> class.
		/// </summary>
		public CacheStrategyFactory() : base()
		{
		}

		protected override void Init()
		{
			// Add cache strategies from our base class.
			// Derived classes will be added via the AddClass method
			// and first preference is given to any explicity registered types
			RegisterAssembly(typeof(ExpiringCacheStrategy).Assembly);
			base.Init();
		}

		protected override void AddClass(Type type, CacheStrategyAttribute attribute)
		{
			base.AddClass(type, attribute);
			this.cacheStrategyTypes[attribute.name] = type;
		}

		/// <summary>
		/// A new strategy of the type registered under the name, made from its parameters; null for an unknown name.
		/// </summary>
		public ICacheStrategy CreateCacheStrategy(string name, Wellezo.Casino.Utility.CheckableDictionary parameters)
		{
			Type type;
			return this.cacheStrategyTypes.TryGetValue(name, out type) ? (ICacheStrategy)Activator.CreateInstance(type, parameters) : null;
		}
	}
}
