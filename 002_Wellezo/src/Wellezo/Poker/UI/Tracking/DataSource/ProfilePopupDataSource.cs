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
	}
}
