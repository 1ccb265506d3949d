namespace Wellezo.Casino.Platform.SmartFox.Packets.Definitions
{
	/// <summary>
	/// The error code a SmartFox response carries; Ok when the server answered the request.
	/// </summary>
	public enum SmartFoxErrorCode
	{
		Ok = 0,
		Failed = 1
	}
}
