// Stand-in for the GConsole plug-in's console box: the input line the user types in, with its caret
// and the font it is drawn with. Nothing is drawn here; it holds the values the game reads.
using UnityEngine;

public class GConsoleBox : MonoBehaviour
{
	public string textOfInputField = "";
	public int caret;
	public Font font;
	public int fontSize;
}
