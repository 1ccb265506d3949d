namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	/// <summary>
	/// How a SearchFilter searches one key: whether the match is case sensitive, and whether a row that lacks the key
	/// is kept (added to the results) anyway.
	/// </summary>
	public class SearchInferenceData
	{
		public string TargetKey;
		public bool CaseSensitive;
		public bool AddIfDoesnExist;
	}
}
