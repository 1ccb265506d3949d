/*
 * Holds a UIButton and a target state, with an NGUI press handler.
 */
namespace Wellezo.Casino.Unity.UI
{
	public class ButtonEnable : Behavior
	{
		public UIButton button;

		public bool state;

		private void OnPress(bool isDown)
		{
		}
	}
}
