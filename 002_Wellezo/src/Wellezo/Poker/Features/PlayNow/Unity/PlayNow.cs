using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.TableList;

namespace Wellezo.Poker.Features.PlayNow.Unity
{
	[CasinoFeature(Name)]
	public class PlayNow : InstantFeature
	{
		public const string Name = "PlayNow";
		private const int SmallestMinBuyin = 20;

		public void DataRetrieved(TableListFeature tableListFeature)
		{
		}

		private void SaveVariant()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}
	}
}
