using System.Collections.Generic;

namespace Wellezo.Casino.Network
{
	/// <summary>
	/// The EP request of one command with its parameters, as the features that load from a command send it.
	/// </summary>
	public class EPCommandRequest : EPRequest
	{
		public EPCommandRequest(string command, IDictionary<string, object> parameters = null)
			: base(command)
		{
			if (parameters != null)
			{
				foreach (KeyValuePair<string, object> parameter in parameters)
				{
					this.AddParameter(parameter.Key, parameter.Value);
				}
			}
		}
	}
}
