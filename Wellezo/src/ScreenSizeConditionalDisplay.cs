/*
 * Holds four screen height and width bounds as public fields, with no logic.
 */
using UnityEngine;

public class ScreenSizeConditionalDisplay : MonoBehaviour
{
	public double maxScreenHeightInches;
	public double minScreenHeightInches;
	public double maxScreenWidthInches;
	public double minScreenWidthInches;
}
