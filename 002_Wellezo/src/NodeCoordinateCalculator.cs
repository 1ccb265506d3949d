using UnityEngine;


/// <summary>
/// Command that processes basic unity transforms.
/// </summary>
public class NodeCoordinateCalculator : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME;

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_NON_GRAPHICAL_FILTER = 0;
}
