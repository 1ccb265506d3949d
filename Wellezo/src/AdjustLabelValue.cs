/*
 * Button behaviour that holds an int value, a step of 250 by default, and the NGUI label showing
 * the value, and responds to NGUI's OnPress.
 */
using UnityEngine;
using Wellezo.Casino.Utility;

public class AdjustLabelValue : MonoBehaviour
{
    public UILabel ButtonLabel;
    public int ButtonValue;
    public int IncrementAmount = 250;

    // Use this for initialization
    void Start()
    {
    }

    public void OnPress(bool isPressed)
    {
    }
}
