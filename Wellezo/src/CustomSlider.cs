/*
 * Links a BetSlider to chip and bet labels and a height, and sets it up in Start.
 */
using UnityEngine;

public class CustomSlider: MonoBehaviour
{   
    //object references
    public BetSlider sliderController;
    public UILabel ChipsLabel;
    public UILabel BetLabel;  

    //how hight is the slider
    public float MyHeight;    
    
    /// <summary>
    /// Entry point
    /// </summary>
    private void Start()
    {
    }    
}
