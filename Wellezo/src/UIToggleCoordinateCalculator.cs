using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Command that processes UIToggles specifically [Unity UIToggle NGUI] (useful for keeping track of the value, and the group the toggle belong).
/// </summary>
public class UIToggleCoordinateCalculator : NGUICoordinateCalculator
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "UIToggleCoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_UITOGGLE_FILTER = 0;

    public UIToggleCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public UIToggleCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_UITOGGLE_FILTER);
    }

    /// <summary>
    /// Adds metadata specific for the object UIToggle.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            metadataHolder["NGUI_value"] = toggle.value;
        }
    }
}
