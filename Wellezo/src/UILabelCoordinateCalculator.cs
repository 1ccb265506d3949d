using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Command that processes UILabels specifically [Unity Label NGUI] (useful for keeping track of the message being sent and the font being used)
/// </summary>
public class UILabelCoordinateCalculator : NGUICoordinateCalculator
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "UILabelCoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_UILABEL_FILTER = 0;

    public UILabelCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public UILabelCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_UILABEL_FILTER);
    }

    /// <summary>
    /// Adds metadata specific for the object UILabel.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            metadataHolder["NGUI_label_message"] = label.text;
        }
    }
}
