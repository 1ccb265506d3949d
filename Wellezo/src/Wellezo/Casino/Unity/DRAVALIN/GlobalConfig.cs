namespace Wellezo.Casino.Unity.DRAVALIN
{
	/// <summary>
	/// The settings the DRAVALIN setup reads: the app's DRAVALIN ids, the build's test flags, and the root URL of
	/// the active server (the web back end the DAPI calls go to).
	/// </summary>
	public class GlobalConfig
	{
		public static readonly GlobalConfig current = new GlobalConfig();

		public string DRAVALINId;
		public string DRAVALINSkuid;
		public string DRAVALINProdUrl;
		public bool isAppDeveloperTest;
		public bool isQA;
		public bool isTheUG;

		public string RootUrl
		{
			get { return ServerConfig.activeServer != null ? ServerConfig.activeServer.baseUrl : null; }
		}
	}
}
