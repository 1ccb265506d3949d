using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Default file cache strategy. Keeps files to the size specified in the cacheStrategyParameter parameters.
	/// 
	/// @see DiskCache
	/// @see AssetManifestCacheStrategy
	/// </summary>
	[CacheStrategyAttribute("Default")]
	public class DefaultCacheStrategy : AssetManifestCacheStrategy
	{
		public const string Name = "Default";
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultCacheStrategy"/> class.
		/// </summary>
		/// <param name="config">Checkable dictionary of parameters used to specify the cacheStrategy.</param>
		public DefaultCacheStrategy(CheckableDictionary config) : base(config)
		{
		}
	}
}
