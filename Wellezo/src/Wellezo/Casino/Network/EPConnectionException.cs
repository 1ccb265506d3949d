using System;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Network
{
	/// <summary>
	/// A failed web back-end call raised as an error, with the response and the level it is logged at.
	/// </summary>
	public class EPConnectionException : Exception
	{
		public readonly AjaxResponse response;
		public readonly Logger.Level level;

		public EPConnectionException(AjaxResponse response, Logger.Level level)
			: base(string.Format("{0} failed with code {1}: {2}", response.action, response.code, response.message))
		{
			this.response = response;
			this.level = level;
		}
	}
}
