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
    private static string CALCULATOR_NAME = "UISpriteCoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_UISPRITE_FILTER = 0;

    public UISpriteCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public UISpriteCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_UISPRITE_FILTER);
    }

    /// <summary>
    /// Adds metadata specific for the object UISprite.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            metadataHolder["NGUI_sprite_name"] = sprite.spriteName;
            metadataHolder["NGUI_atlas_name"] = sprite.atlas != null ? sprite.atlas.name : null;
        }
    }
}
