using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// Command that processes UISliders specifically [Unity Slider NGUI] (useful for keeping track of the value, min and max)
/// </summary>
public class UISliderCoordinateCalculator : NGUICoordinateCalculator
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "UISliderCoordinateCalculator";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_UISLIDER_FILTER = 0;

    public UISliderCoordinateCalculator(CoordinatesCalculator context) : base(context)
    {
    }

    public UISliderCoordinateCalculator(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_UISLIDER_FILTER);
    }

    /// <summary>
    /// Adds metadata specific for the object UISlider.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
        UISlider slider = go.GetComponent<UISlider>();
        if (slider != null)
        {
            metadataHolder["NGUI_value"] = slider.value;
        }
    }
}
