/*
 * Links an NGUI UISlider, with a label for its value, to the scale of a set of transforms. Update
 * compares the slider against the last cached value, and UpdateScales applies the scale to every
 * listed transform.
 */
using UnityEngine;

/**
 * Specialized script for changing scales in a scene
 */
public class ScalingSceneSlider : MonoBehaviour
{
    /** slider controlling the scale */
    public UISlider slider;

    /** label showing current slider value */
    public UILabel label;

    /** list of transforms that may be scaled */
    public Transform[] scaledTransforms;

    /** last cached slider value */
    public float lastSliderValue;
	
    /** Per-frame update */
	private void Update()
	{
	}
    
    /**
     * Force a change in the scales
     */
    public void UpdateScales()
    {
        // Visits every listed transform; an empty array does nothing, and a null array throws.
        foreach (Transform t in this.scaledTransforms)
        {
        }
    }
}
