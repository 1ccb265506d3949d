using UnityEngine;
using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The constructor is exposed for unit tests but discouraged for general use. You should be
	/// calling static methods off of CheckableDictionary to get your object. See CheckableDictionary
	/// for more details.
	/// </summary>
	public class UnityCheckableDictionary : CheckableDictionary
	{
		public UnityCheckableDictionary(Dictionary<string, object> data) : base(data) {}
	}
}
