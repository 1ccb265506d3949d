namespace Wellezo.Payment.Impl
{
	/// <summary>
	/// What the client shares with its web back end for signed requests.
	/// </summary>
	public static class ServerCommon
	{
		/// <summary>
		/// The key that signs the tracking data (HMAC-SHA256); a build sets it, none is set here.
		/// </summary>
		public static string SecretKey = string.Empty;
	}
}
