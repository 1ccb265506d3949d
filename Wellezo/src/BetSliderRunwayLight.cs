/*
 * A plain C# class, not a MonoBehaviour, that wraps one background runway dot: its GameObject,
 * UISprite, index and world depth. Alpha and position are write-only setters, and UpdateDepth
 * works from the stored depth. BetSlider keeps an array of these in MyLights.
 */
using System;
using UnityEngine;

/**
 * Background runway dots.
 */
public class BetSliderRunwayLight
{
    /** Sprite */
    private UISprite MySprite;

    /** World depth */
    private int MyDepth;

    /** Game object */
    private GameObject MyGameObject;

    /** Mem var */
    public int MyIndex;

    /** Mem var */
    private float myAlpha;

    /// <summary>
    /// Initializes a new instance of the <see cref="BetSliderRunwayLight"/> class.
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="depth">Depth.</param>
    /// <param name="gameobject">Gameobject.</param>
    /// <param name="sprite">Sprite.</param>
    public BetSliderRunwayLight(int index, int depth, GameObject gameobject, UISprite sprite)
    {
    }

    /// <summary>
    /// Sets my alpha.
    /// </summary>
    /// <value>My alpha.</value>
    public float MyAlpha
    {
        // No getter, so callers cannot read the alpha back through this property.
        set
        {
        }
    }

    /// <summary>
    /// Sets my position.
    /// </summary>
    /// <value>My position.</value>
	public Vector3 MyPosition
    {
        // Takes a full Vector3, so x, y and z are always set together.
        set
        {
        }
    }

    /// <summary>
    /// Updates the depth.
    /// </summary>
    public void UpdateDepth()
    {
    }
}
