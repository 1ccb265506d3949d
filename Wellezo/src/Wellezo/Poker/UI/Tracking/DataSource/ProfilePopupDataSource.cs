using System.Collections.Generic;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.UI.StatTracking;

namespace Wellezo.Poker.UI.Tracking.DataSource
{
	public class ProfilePopupDataSource : DataSourceProvider
	{	
		private static Dictionary<string, int> imageUploadErrorCodes = new Dictionary<string, int>(); // map of image upload error name to error code

		/// <summary>
		/// The error code of the image upload error of that name; empty for a name it doesn't know.
		/// </summary>
		public override string GetValueAsString(string propertyName)
		{
			int errorCode;
			return imageUploadErrorCodes.TryGetValue(propertyName, out errorCode) ? errorCode.ToString() : string.Empty;
		}
	}
}
