using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Network
{
	public partial class AjaxResponse
	{
		private const string DataKey = "data";

		private object typedData;

		/// <summary>
		/// The answer as the feature reads it: the form its validation made of it, else the "data" object.
		/// </summary>
		public object Data
		{
			get { return this.typedData ?? this.GetData(); }
			set { this.typedData = value; }
		}

		/// <summary>
		/// The action's own answer, without the envelope (success, code, message): the response's "data" object.
		/// </summary>
		public object GetData()
		{
			return this.responseData == null ? null : this.responseData.GetObject<CheckableDictionary>(DataKey);
		}
	}
}
