namespace Wellezo.Casino.Unity.HTTP
{
	/// <summary>
	/// The answer to a <see cref="Request"/>: the HTTP status and the body.
	/// </summary>
	public class Response
	{
		public int status;
		public byte[] bytes;

		public Response(int status, byte[] bytes)
		{
			this.status = status;
			this.bytes = bytes;
		}
	}
}
