using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Command that processes box colliders. This object will not be sent to the server, as it serves only as a metadata transporter to the mesh calculator.
/// </summary>
public class BoxColliderCoordinateCalculator : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "BoxColliderCoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_BOX_COLLIDER_FILTER = 0;

    public BoxColliderCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public BoxColliderCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_BOX_COLLIDER_FILTER);
    }

    /// <summary>
    /// Adds the MetaData for BoxCollider object. 
    /// </summary>
    /// <remarks>
    /// Will try to add the world directly to children nodes. There's no reason to use relative world without a MeshRenderer.
    /// </remarks>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        if (go.GetComponent<BoxCollider>() != null)
        {
            List<Dictionary<string, object>> meshInfo = new List<Dictionary<string, object>>();
            meshInfo.Add(new Dictionary<string, object> { { "particulate_system", go.GetComponent<ParticleSystem>() != null } });
            metadataHolder["mesh_info"] = meshInfo;
        }
    }
}
