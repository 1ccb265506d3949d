using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupStatTracker
	{
		private void SetExplicitFailure(int failureType, string reason)
		{
			ZQosTracker.Instance.SetExplicitFailure(new ExplicitFailureModel(failureType, reason));
		}
	}
}
