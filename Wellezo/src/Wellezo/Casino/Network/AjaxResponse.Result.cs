using System.Collections.Generic;

namespace Wellezo.Casino.Network
{
	public partial class AjaxResponse
	{
		/// <summary>
		/// The answer's values as a plain dictionary; null for a failed answer.
		/// </summary>
		public object result
		{
			get { return (Dictionary<string, object>)responseData; }
		}
	}
}
