namespace Wellezo.Casino.Unity.Assets
{
	public partial class CasinoAssetBundle
	{
		/// <summary>
		/// Bundles order by their load priority.
		/// </summary>
		public int CompareTo(object other)
		{
			CasinoAssetBundle otherBundle = other as CasinoAssetBundle;
			return otherBundle == null ? 1 : this.priority.CompareTo(otherBundle.priority);
		}
	}
}
