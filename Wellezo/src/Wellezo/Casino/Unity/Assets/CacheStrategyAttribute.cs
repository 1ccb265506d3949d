using System;

namespace Wellezo.Casino.Unity.Assets
{
    [AttributeUsage(AttributeTargets.Class)]
	/// <summary>
	/// Cache strategy attribute. Specifies the caching mechanism to use for a file in the Disk cache.
	/// A default attribute must be implemented in any cache strategy. The default attribute specifies the maximum
	/// size of the disk cache. There are 5 default cache strategies provided with this schema. "AssetManifest", "Expiring", "Default" are used
	/// internally by the disk cache. "DynamicBundles", "StaticBundles" are used internally by the asset manager.
	///
	/// <param name="name">
	/// The name of the caching strategy specified in the <see cref="CacheStrategyAttribute"/>
	/// </param>
	/// </summary>
	public class CacheStrategyAttribute : Attribute
	{
		public string name
		{
			private set;
			get;
		}

		public CacheStrategyAttribute(string name)
		{
			this.name = name;
		}
	}
}
