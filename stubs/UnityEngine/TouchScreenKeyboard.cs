// Stand-in for UnityEngine.TouchScreenKeyboard: the device's on-screen keyboard. There is no device
// keyboard here: an opened one holds the text it was opened with and whether it shows.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		/// <summary>Whether the input field above the keyboard is hidden.</summary>
		public static bool hideInput;

		public string text;
		public bool active;

		public static TouchScreenKeyboard Open(string text)
		{
			return new TouchScreenKeyboard { text = text, active = true };
		}
	}
}
