using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Network
{
	public partial class AjaxResponse
	{
		private const string DataKey = "data";

		/// <summary>
		/// The action's own answer, without the envelope (success, code, message): the response's "data" object.
		/// </summary>
		public object GetData()
		{
			return this.responseData == null ? null : this.responseData.GetObject<CheckableDictionary>(DataKey);
		}
	}
}
