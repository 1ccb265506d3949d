/*
 * Forwards NGUI press, hover and drag input on one control to a BetSlider. Direction says whether
 * the control is the slide handle, the up button or the down button.
 */
using UnityEngine;
using Wellezo.Casino.Utility;

public class IncrementButton : MonoBehaviour
{
    /// <summary>
    /// Directions for up and down buttons and sliding
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Explicit values make slide equal 0, which is default(Direction) and the value a new
        /// component starts with.
        /// </summary>
        slide = 0,
        up = 1,
        down = 2
    }

    //References
    public BetSlider sliderController;
    public Direction direction;
    
    //UI OnPress, OnHover, and OnDrag handlers
    private void OnPress(bool isPressed) {}    
    private void OnHover(bool isOver) {}    
    private void OnDrag(Vector2 delta) { }
}
