namespace Wellezo.Casino.Platform.Zoom.Packets.Response
{
	/// <summary>
	/// A message from the Zoom server: '%'-separated fields, the command key first. A command with no
	/// packet class of its own arrives as this base, so its handlers still get it by key.
	/// </summary>
	public class ZoomResponsePacket : IZoomPacket
	{
		public const string Action = "zoomRes";

		public string commandKey { get; internal set; }

		public string actionKey
		{
			get { return Action; }
		}

		/// <summary>
		/// Reads what the [SPath] members don't; data holds the message's '%'-separated fields.
		/// </summary>
		protected internal virtual void ParseData(string[] data)
		{
		}

		/// <summary>
		/// The ','-separated values of one field, or none when the field is missing.
		/// </summary>
		protected static string[] SubFields(string[] data, int index)
		{
			return index < data.Length && data[index].Length > 0 ? data[index].Split(',') : new string[0];
		}

		protected static string SubField(string[] values, int index)
		{
			return index < values.Length ? values[index] : string.Empty;
		}

		protected static long SubFieldAsLong(string[] values, int index)
		{
			long value;
			return long.TryParse(SubField(values, index), out value) ? value : 0;
		}
	}
}
