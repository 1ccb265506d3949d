/*
 * Places the suggestion label right after the text typed before the caret. It does this by
 * measuring that text up to its last space with the console's font.
 */
using UnityEngine;

/// <summary>
/// Shows the suggestion and help text of the console.
/// </summary>
[AddComponentMenu("Scripts/GConsoleNGUISuggestion")]
public class GConsoleNGUISuggestion : MonoBehaviour {

    public UILabel label;

    public void ShowSuggestion(string s)
    {
        // Null and empty suggestions both take the hide branch.
        if (s!= null && s.Length > 0)
        {
            this.gameObject.SetActive(true);

            Vector3 startPosition = label.transform.localPosition;
            // The base x is half the label width, before the measured prefix width is added below.
            startPosition.x = label.width / 2;

            label.transform.localPosition = startPosition;
            label.text = s;

            GConsoleBox box = GameObject.FindObjectOfType(typeof(GConsoleBox)) as GConsoleBox;
            // Only text before the caret counts, so the label follows the cursor rather than the
            // end of the input.
            string textBeforeCaret = box.textOfInputField.Substring(0, box.caret);

            int lastSpaceIndex = textBeforeCaret.LastIndexOf(" ");
            // For "log WW" with the caret at the end, the prefix is "log", and the label shifts
            // right by its width; with no space the prefix is empty and there is no shift.
            string prefix = lastSpaceIndex >= 0 ? textBeforeCaret.Substring(0, lastSpaceIndex) : "";
            // A GUIStyle with the console's font and size measures the prefix as it is drawn.
            GUIStyle myStyle = new GUIStyle();

            myStyle.font = box.font;
            myStyle.fontSize = box.fontSize;
            label.transform.localPosition = new Vector3(label.transform.localPosition.x + (myStyle.CalcSize(new GUIContent(prefix)).x), label.transform.localPosition.y, label.transform.localPosition.z);
         }
        else
        {
            // Reached when the new suggestion is null or empty; any earlier text is cleared.
            label.text = "";
            label.gameObject.SetActive(false);
        }
     }
}
