/*
 * Holds a UIButton and a target state, with a Start hook Unity calls once.
 */
namespace Wellezo.Casino.Unity.UI
{
	public class ButtonEnableOnStart : Behavior
	{
		public UIButton button;

		public bool state;

		private void Start()
		{
		}
	}
}
