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
    private static string CALCULATOR_NAME = "NGUICoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_NGUI_FILTER = 0;

    public NGUICoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public NGUICoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_NGUI_FILTER);
    }

    /// <summary>
    /// A node with an NGUI widget, panel or button is an NGUI widget: its type and depth.
    /// </summary>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        UIWidget widget = go.GetComponent<UIWidget>();
        UIPanel panel = go.GetComponent<UIPanel>();
        UIButton button = go.GetComponent<UIButton>();
        if (widget == null && panel == null && button == null)
        {
            return;
        }
        metadataHolder["coordenate_type"] = "ngui_widget";
        metadataHolder["NGUI_type"] = button != null ? "UIButton" : widget != null ? widget.GetType().Name : "UIPanel";
        metadataHolder["NGUI_depth"] = widget != null ? widget.depth : panel != null ? panel.depth : 0;
    }
}
