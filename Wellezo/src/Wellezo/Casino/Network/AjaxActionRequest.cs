using System.Collections.Generic;

namespace Wellezo.Casino.Network
{
	/// <summary>
	/// The Ajax request of one action with its parameters, as the features that load from an action send it.
	/// </summary>
	public class AjaxActionRequest : AjaxRequest
	{
		public AjaxActionRequest(string action, IDictionary<string, object> parameters = null)
			: base(action)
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
