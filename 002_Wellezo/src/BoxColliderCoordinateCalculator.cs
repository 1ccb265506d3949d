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
    private static string CALCULATOR_NAME;

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_BOX_COLLIDER_FILTER = 0;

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
    }
}
