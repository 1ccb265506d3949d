/*
 * An error message made from a format and its arguments, for the log and for the exception thrown
 * with it.
 */
namespace Wellezo.Core.Util
{
	public class Error
	{
		private readonly string message;

		public Error(string format, params object[] args)
		{
			message = string.Format(format, args);
		}

		public override string ToString()
		{
			return message;
		}

		public static implicit operator string(Error error)
		{
			return error.message;
		}
	}
}
