using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Command that processes UISprites specifically [Unity Sprite NGUI] (useful for keeping track of the name of the sprite and the atlas)
/// </summary>
/// <remarks>
/// It will complement the mesh information retrieved from MeshCoordinateCalculator.
/// </remarks>
public class UISpriteCoordinateCalculator : NGUICoordinateCalculator
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME;

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_UISPRITE_FILTER = 0;

    /// <summary>
    /// Adds metadata specific for the object UISprite.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
    }
}
