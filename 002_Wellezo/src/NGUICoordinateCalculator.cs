using UnityEngine;

/// <summary>
/// Command that processes NGUI widgets (UILabels, UIButtons).
/// </summary>
/// <remarks>
/// As NGUI UIWidgets are actually simple Unity Transforms that have a specific script attached (ex. UILabel has the UILabel.cs script), 
/// we have to call here to get the additional information about the NGUI transforms.
/// </remarks>
public class NGUICoordinateCalculator : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME;

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_NGUI_FILTER = 0;
}
