namespace Wellezo.Casino.Platform.SmartFox.Packets
{
	/// <summary>
	/// The server's answers the table's views register for by name.
	/// </summary>
	public static class ResponseCommands
	{
		/// <summary>
		/// The user is in the table's room: the table's join came back.
		/// </summary>
		public const string SitInCommand = Response.JoinOk.Command;
	}
}
