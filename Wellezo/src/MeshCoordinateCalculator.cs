using UnityEngine;


/// <summary>
/// Command that processes mesh renderers (which meshes are being rendered).
/// </summary>
public class MeshCoordinateCalculator : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "MeshCoordinateCalculator";
    
    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_MESH_FILTER = 0;

    public MeshCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public MeshCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_MESH_FILTER);
    }
}
