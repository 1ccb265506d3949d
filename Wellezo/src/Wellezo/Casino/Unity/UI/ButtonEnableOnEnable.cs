/*
 * Holds a UIButton and a target state, with a hook Unity calls on each enable.
 */
namespace Wellezo.Casino.Unity.UI
{
	public class ButtonEnableOnEnable : Behavior
	{
		public UIButton button;

		public bool state;

		private void OnEnable()
		{
		}
	}
}
