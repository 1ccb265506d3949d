using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Network
{
	/// <summary>
	/// Sends one Ajax action with its parameters and hands its answer to the caller's handlers.
	/// </summary>
	public static class RequestHandler
	{
		public delegate void AjaxSucceededHandler(AjaxResponse response);

		public delegate void AjaxFailedHandler(AjaxResponse response);

		public static void MakeAjaxRequest(string action, CheckableDictionary parameters, AjaxSucceededHandler onSuccess, AjaxFailedHandler onFailure)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				values[parameter.Key] = parameter.Value;
			}
			new AjaxActionRequest(action, values).Send(null, response => onSuccess(response), response => onFailure(response));
		}
	}
}
