namespace Wellezo.Casino
{
	/// <summary>
	/// One ZTrack event as the features describe it, from the broadest name to the narrowest; CasinoApp.Trackit
	/// counts it.
	/// </summary>
	public class ZTrackAction
	{
		public string kingdom;
		public string phylum;
		public string family;
		public string genus;
		public string species;
		public ZTrackSigData[] sigDatas;
	}

	public class ZTrackSigData
	{
	}
}
