using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Structure for an asset bundle request
	/// </summary>
	public class AssetBundleRequestData
	{
		public CasinoAssetBundle casinoAssetBundle;
		public string requestedAssetName;

		public AssetBundleRequestData(CasinoAssetBundle bundle, string assetName)
		{
			casinoAssetBundle = bundle;
			requestedAssetName = assetName;
		}
	}
}
