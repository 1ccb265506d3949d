using UnityEngine;


/// <summary>
/// Command that processes basic unity transforms.
/// </summary>
public class NodeCoordinateCalculator : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "NodeCoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_NON_GRAPHICAL_FILTER = 0;

    public NodeCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public NodeCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_NON_GRAPHICAL_FILTER);
    }

    /// <summary>
    /// Every node is at least a non graphical one; the graphical commands after this one say otherwise.
    /// </summary>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        metadataHolder["coordenate_type"] = "non_graphical";
    }
}
